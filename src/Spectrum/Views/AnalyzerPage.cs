/*
 * Loads and saves the analyzer page's filter panel state. Stored profile flags, threshold indexes
 * and expander states are pushed into controls, and user changes are written back into the
 * settings objects held by the settings host. Every profile lookup is keyed by the current display
 * mode, so the active profile decides what each check box and threshold combo shows. Filter edits
 * and resets share one tail: reapply the filter, update the status bar, recompute expander drop
 * state, call SetServicesActive(false) and reselect the current network in the grid. The static
 * EventsEnabled flag is shared by the handlers, and every method catches and logs its own
 * exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WinFi.helper;

namespace Spectrum.Views
{
	public sealed partial class AnalyzerPage : Page
	{
		/// <summary>
		/// Copies the nine stored expander flags from the analyzer filter panel layout settings
		/// onto the expanders. It runs UpdateDragDropState first, so the drop state matches the
		/// current filters before any expander opens or closes. The settings object is fetched
		/// again for each line, so each assignment reads the live settings rather than a cached
		/// copy.
		/// </summary>
		private void LoadExpanderStates()
		{
			try
			{
				this.UpdateDragDropState();
				this.ExpanderUtil.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data;
				this.ExpanderProfiles.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Networks;
				this.ExpanderNetworks.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_SSID;
				this.ExpanderListA.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Vendor;
				this.ExpanderListB.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_802_11;
				this.ChannelExpander.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Channel;
				this.ChannelWidthExpander.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_ChannelWidth;
				this.ExpanderListE.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Security;
				this.AccessPointsExpander.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_AccessPoints;
			}
			catch (Exception ex)
			{
				// The exception is logged and swallowed, so expanders assigned before the failing
				// line keep their new state and the rest keep their old one.
				WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Points the six threshold controls at one metric's data source on ScanState, chosen by i.
		/// 0 is RSSI, 1 is SNR, 2 is Signal and 3 is ChannelUtilization. All six controls always
		/// get the same DataContext, so their bindings read from a single source.
		/// </summary>
		private void ApplySignalMetricSource(int i)
		{
			try
			{
				if (i == 0)
				{
					this.ExcellentStartBox.DataContext = this.ScanState.RSSI;
					this.GoodStartBox.DataContext = this.ScanState.RSSI;
					this.GoodEndBox.DataContext = this.ScanState.RSSI;
					this.ChannelComboA.DataContext = this.ScanState.RSSI;
					this.ChannelComboB.DataContext = this.ScanState.RSSI;
					this.PoorStartBox.DataContext = this.ScanState.RSSI;
				}
				else
				{
					if (i == 1)
					{
						this.ExcellentStartBox.DataContext = this.ScanState.SNR;
						this.GoodStartBox.DataContext = this.ScanState.SNR;
						this.GoodEndBox.DataContext = this.ScanState.SNR;
						this.ChannelComboA.DataContext = this.ScanState.SNR;
						this.ChannelComboB.DataContext = this.ScanState.SNR;
						this.PoorStartBox.DataContext = this.ScanState.SNR;
					}
					else
					{
						if (i == 2)
						{
							this.ExcellentStartBox.DataContext = this.ScanState.Signal;
							this.GoodStartBox.DataContext = this.ScanState.Signal;
							this.GoodEndBox.DataContext = this.ScanState.Signal;
							this.ChannelComboA.DataContext = this.ScanState.Signal;
							this.ChannelComboB.DataContext = this.ScanState.Signal;
							this.PoorStartBox.DataContext = this.ScanState.Signal;
						}
						else
						{
							// Any i outside 0 to 3 matches no branch and leaves every DataContext
							// as it was.
							if (i == 3)
							{
								this.ExcellentStartBox.DataContext = this.ScanState.ChannelUtilization;
								this.GoodStartBox.DataContext = this.ScanState.ChannelUtilization;
								this.GoodEndBox.DataContext = this.ScanState.ChannelUtilization;
								this.ChannelComboA.DataContext = this.ScanState.ChannelUtilization;
								this.ChannelComboB.DataContext = this.ScanState.ChannelUtilization;
								this.PoorStartBox.DataContext = this.ScanState.ChannelUtilization;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Selects the stored threshold entries for metric i in the six threshold combos. The
		/// values are read from the current display mode's profile. Each stored value is used
		/// directly as a SelectedIndex, so it is a list position, not a measured level.
		/// </summary>
		private void LoadThresholdSelections(int i)
		{
			try
			{
				// The boxes are set one after another. If the profile or Thresholds[i] lookup
				// throws, the exception is logged and the remaining boxes keep their previous
				// selection. With EventsEnabled set, each changed selection also raises
				// SelectionChanged, and OnThresholdChanged writes that same index back to the
				// profile.
				this.ExcellentStartBox.SelectedIndex = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[i].Excellent_Start;
				this.GoodStartBox.SelectedIndex = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[i].Good_Start;
				this.GoodEndBox.SelectedIndex = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[i].Good_End;
				this.ChannelComboA.SelectedIndex = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[i].Weak_Start;
				this.ChannelComboB.SelectedIndex = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[i].Weak_End;
				this.PoorStartBox.SelectedIndex = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[i].Poor_Start;
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Rebuilds the filter panel from settings in a fixed order: check boxes first, then the
		/// grid's sort and filter, then expander states. LoadExpanderStates also refreshes drop
		/// state, so it runs last, after the filter data is in place.
		/// </summary>
		private void RefreshFilterControls()
		{
			try
			{
				this.LoadNetworkFilterChecks();
				this.ApplyGridSortAndFilter();
				this.LoadExpanderStates();
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Copies all twenty boolean filter flags from the current display mode's profile into
		/// their check boxes. The first four hold the network kind flags. The next sixteen are four
		/// quality levels each for RSSI, SNR, Signal and ChannelUtilization. Each bool is wrapped
		/// in bool?, so no box is ever left indeterminate.
		/// </summary>
		private void LoadNetworkFilterChecks()
		{
			try
			{
				// Setting IsChecked raises the box's checked or unchecked event when the value
				// changes. Callers that must not echo these writes back through
				// OnFilterCheckChanged clear EventsEnabled first, as ResetFilters2 and
				// ClearFilterFor do.
				this.Band24Check.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks);
				this.Band5Check.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks);
				this.Band6Check.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks);
				this.BandOtherCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks);
				this.ExcellentRssiCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI);
				this.GoodRssiCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI);
				this.HiddenCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI);
				this.PoorRssiCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI);
				this.ExcellentRssiCheck2.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR);
				this.GoodRssiCheck2.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR);
				this.WeakRssiCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR);
				this.PoorRssiCheck2.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR);
				this.ExcellentSignalCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal);
				this.GoodSignalCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal);
				this.WeakSignalCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal);
				this.PoorSignalCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal);
				this.ExcellentChannelUtilizationCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization);
				this.GoodChannelUtilizationCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization);
				this.WeakChannelUtilizationCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization);
				this.PoorChannelUtilizationCheck.IsChecked = new bool?(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_ChannelUtilization);
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Saves an expander's open state into the analyzer filter panel layout settings, picked by
		/// the expander's Name. It stores expander.IsExpanded rather than assuming true, so the
		/// stored value is right whichever event invokes it. It does nothing while EventsEnabled is
		/// false.
		/// </summary>
		private void OnExpanderExpanded(object sender, RoutedEventArgs e)
		{
			if (AnalyzerPage.EventsEnabled)
			{
				try
				{
					// A sender that is not an Expander throws InvalidCastException here, which is
					// logged below. A null sender passes the cast and is stopped by the null
					// check.
					Expander expander = (Expander)sender;
					if (expander != null)
					{
						// The nine names map one to one onto the nine settings that
						// LoadExpanderStates reads. An unknown name changes nothing.
						if (expander.Name == "gdr")
						{
							WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data = expander.IsExpanded;
						}
						else
						{
							if (expander.Name == "gds")
							{
								WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Networks = expander.IsExpanded;
							}
							else
							{
								if (expander.Name == "gdx")
								{
									WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_SSID = expander.IsExpanded;
								}
								else
								{
									if (expander.Name == "gdz")
									{
										WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Vendor = expander.IsExpanded;
									}
									else
									{
										if (expander.Name == "geb")
										{
											WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_802_11 = expander.IsExpanded;
										}
										else
										{
											if (expander.Name == "ged")
											{
												WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Channel = expander.IsExpanded;
											}
											else
											{
												if (expander.Name == "gef")
												{
													WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_ChannelWidth = expander.IsExpanded;
												}
												else
												{
													if (expander.Name == "geh")
													{
														WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Security = expander.IsExpanded;
													}
													else
													{
														if (expander.Name == "gej")
														{
															WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_AccessPoints = expander.IsExpanded;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		/// <summary>
		/// Marks an expander as a drop target exactly when its filter is narrowing the list. For a
		/// string filter, that means the string is not empty. It then refreshes the drop hint from
		/// the new state.
		/// </summary>
		private void UpdateDragDropState()
		{
			try
			{
				// The network kind expander counts as filtered unless all four network kind flags
				// are true. For example, hiding only secured networks makes the conjunction false,
				// so AllowDrop becomes true.
				this.ExpanderProfiles.AllowDrop = !(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks);
				// A null filter string is not equal to string.Empty, so it would also count as an
				// active filter.
				this.ExpanderNetworks.AllowDrop = (AnalyzerPage.SsidFilter != string.Empty);
				this.ExpanderListA.AllowDrop = (AnalyzerPage.VendorFilter != string.Empty);
				this.ExpanderListB.AllowDrop = (AnalyzerPage.Ieee80211Filter != string.Empty);
				this.ChannelExpander.AllowDrop = (AnalyzerPage.ChannelFilter != string.Empty);
				this.ChannelWidthExpander.AllowDrop = (AnalyzerPage.ChannelWidthFilter != string.Empty);
				this.ExpanderListE.AllowDrop = (AnalyzerPage.SecurityFilter != string.Empty);
				this.AccessPointsExpander.AllowDrop = (AnalyzerPage.AccessPointFilter != string.Empty);
				// The outer expander is a drop target when any of the eight inner filters is
				// active. It reuses the network kind result already computed above.
				this.ExpanderUtil.AllowDrop = (this.ExpanderProfiles.AllowDrop || AnalyzerPage.SsidFilter != string.Empty || AnalyzerPage.VendorFilter != string.Empty || AnalyzerPage.Ieee80211Filter != string.Empty || AnalyzerPage.ChannelFilter != string.Empty || AnalyzerPage.ChannelWidthFilter != string.Empty || AnalyzerPage.SecurityFilter != string.Empty || AnalyzerPage.AccessPointFilter != string.Empty);
				this.UpdateDropHint();
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Clears every network kind and string filter in one pass, then brings the list, status
		/// bar, drop state, check boxes and list selections back in line. It acts only if
		/// EventsEnabled is true on entry, so a reset that arrives while another update holds the
		/// flag is skipped.
		/// </summary>
		private void ResetFilters2()
		{
			if (AnalyzerPage.EventsEnabled)
			{
				try
				{
					// Events stay off for the whole reset. The check box writes in
					// LoadNetworkFilterChecks are then ignored by OnFilterCheckChanged, and
					// handlers that check the flag ignore the SelectedIndex writes too.
					AnalyzerPage.EventsEnabled = false;
					// Setting all four network kind flags to true means no network kind is
					// excluded. That is also the state UpdateDragDropState reads as "not
					// filtered".
					WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks = true;
					WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks = true;
					WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks = true;
					WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks = true;
					AnalyzerPage.SsidFilter = string.Empty;
					AnalyzerPage.VendorFilter = string.Empty;
					AnalyzerPage.Ieee80211Filter = string.Empty;
					AnalyzerPage.ChannelFilter = string.Empty;
					AnalyzerPage.ChannelWidthFilter = string.Empty;
					AnalyzerPage.SecurityFilter = string.Empty;
					AnalyzerPage.AccessPointFilter = string.Empty;
					// The filter is reapplied only after every flag and string is cleared, so it
					// runs once against the final state rather than once per field.
					this.ApplyFilter(false);
					UpdateStatusBar2();
					this.UpdateDragDropState();
					// The check boxes are reloaded after the profile flags change, so they show
					// the reset values. Only the four network kind flags change here, and the
					// sixteen quality flags keep their stored values.
					this.LoadNetworkFilterChecks();
					// Setting SelectedIndex to -1 leaves each filter list with no selection,
					// matching the empty filter strings above.
					this.NetworkListA.SelectedIndex = -1;
					this.NetworkListB.SelectedIndex = -1;
					this.Ieee80211List.SelectedIndex = -1;
					this.ChannelList.SelectedIndex = -1;
					this.ChannelWidthList.SelectedIndex = -1;
					this.NetworkListF.SelectedIndex = -1;
					this.AccessPointsList.SelectedIndex = -1;
					SetServicesActive(false);
					// After the list is rebuilt, the grid selection is set back to the current
					// network when there is one. If there is none, the grid's selection is left as
					// it is.
					if (WinFiApp.GetRuntimeContext().Network != null)
					{
						AnalyzerPage.DataGrid.SelectedItem = WinFiApp.GetRuntimeContext().Network;
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
				}
			}
			// This line sits outside the try block, so the flag is turned back on even after an
			// exception was logged. It also sets the flag to true when the method skipped its work
			// because the flag was already false.
			AnalyzerPage.EventsEnabled = true;
		}

		/// <summary>
		/// Clears the single filter named by s, which uses the same names as the expanders, then
		/// reapplies the filter and refreshes status, drop state and selection. It follows the same
		/// EventsEnabled pattern as ResetFilters2.
		/// </summary>
		private void ClearFilterFor(string s)
		{
			if (AnalyzerPage.EventsEnabled)
			{
				try
				{
					AnalyzerPage.EventsEnabled = false;
					// For the network kind group, all four flags are set to true and the check
					// boxes are reloaded. The string filters reset to empty and their list
					// selection is cleared. Any other name, including the outer expander's, clears
					// nothing but still reaches the refresh steps below.
					if (s == "gds")
					{
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks = true;
						this.LoadNetworkFilterChecks();
					}
					else
					{
						if (s == "gdx")
						{
							AnalyzerPage.SsidFilter = string.Empty;
							this.NetworkListA.SelectedIndex = -1;
						}
						else
						{
							if (s == "gdz")
							{
								AnalyzerPage.VendorFilter = string.Empty;
								this.NetworkListB.SelectedIndex = -1;
							}
							else
							{
								if (s == "geb")
								{
									AnalyzerPage.Ieee80211Filter = string.Empty;
									this.Ieee80211List.SelectedIndex = -1;
								}
								else
								{
									if (s == "ged")
									{
										AnalyzerPage.ChannelFilter = string.Empty;
										this.ChannelList.SelectedIndex = -1;
									}
									else
									{
										if (s == "gef")
										{
											AnalyzerPage.ChannelWidthFilter = string.Empty;
											this.ChannelWidthList.SelectedIndex = -1;
										}
										else
										{
											if (s == "geh")
											{
												AnalyzerPage.SecurityFilter = string.Empty;
												this.NetworkListF.SelectedIndex = -1;
											}
											else
											{
												if (s == "gej")
												{
													AnalyzerPage.AccessPointFilter = string.Empty;
													this.AccessPointsList.SelectedIndex = -1;
												}
											}
										}
									}
								}
							}
						}
					}
					// The refresh runs for every value of s, so even a name that matched no branch
					// reapplies the filter and resets the grid selection.
					this.ApplyFilter(false);
					UpdateStatusBar2();
					this.UpdateDragDropState();
					SetServicesActive(false);
					if (WinFiApp.GetRuntimeContext().Network != null)
					{
						AnalyzerPage.DataGrid.SelectedItem = WinFiApp.GetRuntimeContext().Network;
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
				}
			}
			// As in ResetFilters2, the flag is restored outside the try block, so a logged
			// exception cannot leave events disabled.
			AnalyzerPage.EventsEnabled = true;
		}

		/// <summary>
		/// Stores a threshold combo's new SelectedIndex into the current profile, ignoring the
		/// change while EventsEnabled is false. The combo's Name picks one of six boundary fields.
		/// </summary>
		private void OnThresholdChanged(object sender, SelectionChangedEventArgs e)
		{
			if (AnalyzerPage.EventsEnabled)
			{
				try
				{
					// A null sender passes the cast and is stopped by the check below. Any other
					// non-ComboBox sender throws here, and the exception is logged.
					ComboBox comboBox = (ComboBox)sender;
					if (comboBox != null)
					{
						if (comboBox.Name == "gcl")
						{
							// The Thresholds entry is chosen by BandCombo's current index, so the
							// value lands in whichever threshold set BandCombo shows. If BandCombo
							// has no selection, its index is -1.
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Excellent_Start = comboBox.SelectedIndex;
						}
						else
						{
							if (comboBox.Name == "gco")
							{
								WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Good_Start = comboBox.SelectedIndex;
							}
							else
							{
								if (comboBox.Name == "gcp")
								{
									WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Good_End = comboBox.SelectedIndex;
								}
								else
								{
									if (comboBox.Name == "gcs")
									{
										WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Weak_Start = comboBox.SelectedIndex;
									}
									else
									{
										if (comboBox.Name == "gct")
										{
											WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Weak_End = comboBox.SelectedIndex;
										}
										else
										{
											if (comboBox.Name == "gcw")
											{
												WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Poor_Start = comboBox.SelectedIndex;
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		/// <summary>
		/// Stores one filter check box's state into the current display mode's profile, then
		/// reapplies the filter and refreshes status, drop state, services and selection. It
		/// ignores changes while EventsEnabled is false.
		/// </summary>
		private void OnFilterCheckChanged(object sender, RoutedEventArgs e)
		{
			if (AnalyzerPage.EventsEnabled)
			{
				try
				{
					// The same cast rule applies as in the other handlers: a null sender is
					// skipped, and any other non-CheckBox sender is logged as an exception.
					CheckBox checkBox = (CheckBox)sender;
					if (checkBox != null)
					{
						// These are separate if statements, not an else chain. Every name is
						// compared, but because the names are distinct at most one branch writes.
						// A name that matches none still runs the refresh steps below.
						if (checkBox.Name == "gdt")
						{
							// An indeterminate check box has IsChecked null, and ?? false stores
							// that as false.
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdu")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdv")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdw")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gcy")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gcz")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gda")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdb")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdd")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gde")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdf")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdg")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdi")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdj")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdk")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdl")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdn")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdo")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdp")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization = (checkBox.IsChecked ?? false);
						}
						if (checkBox.Name == "gdq")
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_ChannelUtilization = (checkBox.IsChecked ?? false);
						}
						// Drop state is recomputed through UpdateExpanderDrop before the filter is
						// reapplied. This handler does not clear EventsEnabled, so events raised
						// during these steps still reach handlers that check the flag.
						this.UpdateExpanderDrop();
						this.ApplyFilter(false);
						UpdateStatusBar2();
						SetServicesActive(false);
						// After the change, the grid selection is set back to the current network
						// when one exists.
						if (WinFiApp.GetRuntimeContext().Network != null)
						{
							AnalyzerPage.DataGrid.SelectedItem = WinFiApp.GetRuntimeContext().Network;
						}
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		/// <summary>
		/// Sets the captions on the two threshold rows for metric i. Only i equal to 3,
		/// ChannelUtilization, gets the percentage wording.
		/// </summary>
		private void SetThresholdLabels(int i)
		{
			try
			{
				// For 3, the row captions name channel utilization and the separator reads "% to",
				// marking the range as a percentage.
				if (i == 3)
				{
					this.BandLabel.Text = "Channel Utilization:";
					this.SecondRowLabel.Text = "% to";
					this.SidebarLabelB.Text = "Channel Utilization:";
					this.ChannelLabelB.Text = "% to";
				}
				else
				{
					// Every other index, including 1 and 2, gets the RSSI wording and a plain "to"
					// separator.
					this.BandLabel.Text = "RSSI Range:";
					this.SecondRowLabel.Text = "to";
					this.SidebarLabelB.Text = "RSSI Range:";
					this.ChannelLabelB.Text = "to";
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
			}
		}
	}
}
