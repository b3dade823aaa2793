using System;
using System.Windows;
using System.Windows.Controls;
using WinFi.helper;

namespace Spectrum.Views
{
	public sealed partial class AnalyzerPage : Page
	{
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
				WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		private void ApplySignalMetricSource(int i)
		{
			try
			{
				bool flag = i == 0;
				if (flag)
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
					bool flag2 = i == 1;
					if (flag2)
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
						bool flag3 = i == 2;
						if (flag3)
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
							bool flag4 = i == 3;
							if (flag4)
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

		private void LoadThresholdSelections(int i)
		{
			try
			{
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

		private void LoadNetworkFilterChecks()
		{
			try
			{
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

		private void OnExpanderExpanded(object sender, RoutedEventArgs e)
		{
			bool flag = AnalyzerPage.EventsEnabled;
			if (flag)
			{
				try
				{
					Expander expander = (Expander)sender;
					bool flag2 = expander != null;
					if (flag2)
					{
						bool flag3 = expander.Name == "gdr";
						if (flag3)
						{
							WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data = expander.IsExpanded;
						}
						else
						{
							bool flag4 = expander.Name == "gds";
							if (flag4)
							{
								WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Networks = expander.IsExpanded;
							}
							else
							{
								bool flag5 = expander.Name == "gdx";
								if (flag5)
								{
									WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_SSID = expander.IsExpanded;
								}
								else
								{
									bool flag6 = expander.Name == "gdz";
									if (flag6)
									{
										WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Vendor = expander.IsExpanded;
									}
									else
									{
										bool flag7 = expander.Name == "geb";
										if (flag7)
										{
											WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_802_11 = expander.IsExpanded;
										}
										else
										{
											bool flag8 = expander.Name == "ged";
											if (flag8)
											{
												WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Channel = expander.IsExpanded;
											}
											else
											{
												bool flag9 = expander.Name == "gef";
												if (flag9)
												{
													WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_ChannelWidth = expander.IsExpanded;
												}
												else
												{
													bool flag10 = expander.Name == "geh";
													if (flag10)
													{
														WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Data_Security = expander.IsExpanded;
													}
													else
													{
														bool flag11 = expander.Name == "gej";
														if (flag11)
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

		private void UpdateDragDropState()
		{
			try
			{
				this.ExpanderProfiles.AllowDrop = !(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks);
				this.ExpanderNetworks.AllowDrop = (AnalyzerPage.SsidFilter != string.Empty);
				this.ExpanderListA.AllowDrop = (AnalyzerPage.VendorFilter != string.Empty);
				this.ExpanderListB.AllowDrop = (AnalyzerPage.Ieee80211Filter != string.Empty);
				this.ChannelExpander.AllowDrop = (AnalyzerPage.ChannelFilter != string.Empty);
				this.ChannelWidthExpander.AllowDrop = (AnalyzerPage.ChannelWidthFilter != string.Empty);
				this.ExpanderListE.AllowDrop = (AnalyzerPage.SecurityFilter != string.Empty);
				this.AccessPointsExpander.AllowDrop = (AnalyzerPage.AccessPointFilter != string.Empty);
				this.ExpanderUtil.AllowDrop = (this.ExpanderProfiles.AllowDrop || AnalyzerPage.SsidFilter != string.Empty || AnalyzerPage.VendorFilter != string.Empty || AnalyzerPage.Ieee80211Filter != string.Empty || AnalyzerPage.ChannelFilter != string.Empty || AnalyzerPage.ChannelWidthFilter != string.Empty || AnalyzerPage.SecurityFilter != string.Empty || AnalyzerPage.AccessPointFilter != string.Empty);
				this.UpdateDropHint();
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		private void ResetFilters2()
		{
			bool flag = AnalyzerPage.EventsEnabled;
			if (flag)
			{
				try
				{
					AnalyzerPage.EventsEnabled = false;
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
					this.ApplyFilter(false);
					UpdateStatusBar2();
					this.UpdateDragDropState();
					this.LoadNetworkFilterChecks();
					this.NetworkListA.SelectedIndex = -1;
					this.NetworkListB.SelectedIndex = -1;
					this.Ieee80211List.SelectedIndex = -1;
					this.ChannelList.SelectedIndex = -1;
					this.ChannelWidthList.SelectedIndex = -1;
					this.NetworkListF.SelectedIndex = -1;
					this.AccessPointsList.SelectedIndex = -1;
					SetServicesActive(false);
					bool flag2 = WinFiApp.GetRuntimeContext().Network != null;
					if (flag2)
					{
						AnalyzerPage.DataGrid.SelectedItem = WinFiApp.GetRuntimeContext().Network;
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
				}
			}
			AnalyzerPage.EventsEnabled = true;
		}

		private void ClearFilterFor(string s)
		{
			bool flag = AnalyzerPage.EventsEnabled;
			if (flag)
			{
				try
				{
					AnalyzerPage.EventsEnabled = false;
					bool flag2 = s == "gds";
					if (flag2)
					{
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks = true;
						this.LoadNetworkFilterChecks();
					}
					else
					{
						bool flag3 = s == "gdx";
						if (flag3)
						{
							AnalyzerPage.SsidFilter = string.Empty;
							this.NetworkListA.SelectedIndex = -1;
						}
						else
						{
							bool flag4 = s == "gdz";
							if (flag4)
							{
								AnalyzerPage.VendorFilter = string.Empty;
								this.NetworkListB.SelectedIndex = -1;
							}
							else
							{
								bool flag5 = s == "geb";
								if (flag5)
								{
									AnalyzerPage.Ieee80211Filter = string.Empty;
									this.Ieee80211List.SelectedIndex = -1;
								}
								else
								{
									bool flag6 = s == "ged";
									if (flag6)
									{
										AnalyzerPage.ChannelFilter = string.Empty;
										this.ChannelList.SelectedIndex = -1;
									}
									else
									{
										bool flag7 = s == "gef";
										if (flag7)
										{
											AnalyzerPage.ChannelWidthFilter = string.Empty;
											this.ChannelWidthList.SelectedIndex = -1;
										}
										else
										{
											bool flag8 = s == "geh";
											if (flag8)
											{
												AnalyzerPage.SecurityFilter = string.Empty;
												this.NetworkListF.SelectedIndex = -1;
											}
											else
											{
												bool flag9 = s == "gej";
												if (flag9)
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
					this.ApplyFilter(false);
					UpdateStatusBar2();
					this.UpdateDragDropState();
					SetServicesActive(false);
					bool flag10 = WinFiApp.GetRuntimeContext().Network != null;
					if (flag10)
					{
						AnalyzerPage.DataGrid.SelectedItem = WinFiApp.GetRuntimeContext().Network;
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(AnalyzerPage.logSource, WinFiApp.GetCallerName(), ex);
				}
			}
			AnalyzerPage.EventsEnabled = true;
		}

		private void OnThresholdChanged(object sender, SelectionChangedEventArgs e)
		{
			bool flag = AnalyzerPage.EventsEnabled;
			if (flag)
			{
				try
				{
					ComboBox comboBox = (ComboBox)sender;
					bool flag2 = comboBox != null;
					if (flag2)
					{
						bool flag3 = comboBox.Name == "gcl";
						if (flag3)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Excellent_Start = comboBox.SelectedIndex;
						}
						else
						{
							bool flag4 = comboBox.Name == "gco";
							if (flag4)
							{
								WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Good_Start = comboBox.SelectedIndex;
							}
							else
							{
								bool flag5 = comboBox.Name == "gcp";
								if (flag5)
								{
									WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Good_End = comboBox.SelectedIndex;
								}
								else
								{
									bool flag6 = comboBox.Name == "gcs";
									if (flag6)
									{
										WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Weak_Start = comboBox.SelectedIndex;
									}
									else
									{
										bool flag7 = comboBox.Name == "gct";
										if (flag7)
										{
											WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[this.BandCombo.SelectedIndex].Weak_End = comboBox.SelectedIndex;
										}
										else
										{
											bool flag8 = comboBox.Name == "gcw";
											if (flag8)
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

		private void OnFilterCheckChanged(object sender, RoutedEventArgs e)
		{
			bool flag = AnalyzerPage.EventsEnabled;
			if (flag)
			{
				try
				{
					CheckBox checkBox = (CheckBox)sender;
					bool flag2 = checkBox != null;
					if (flag2)
					{
						bool flag3 = checkBox.Name == "gdt";
						if (flag3)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks = (checkBox.IsChecked ?? false);
						}
						bool flag4 = checkBox.Name == "gdu";
						if (flag4)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks = (checkBox.IsChecked ?? false);
						}
						bool flag5 = checkBox.Name == "gdv";
						if (flag5)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks = (checkBox.IsChecked ?? false);
						}
						bool flag6 = checkBox.Name == "gdw";
						if (flag6)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks = (checkBox.IsChecked ?? false);
						}
						bool flag7 = checkBox.Name == "gcy";
						if (flag7)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI = (checkBox.IsChecked ?? false);
						}
						bool flag8 = checkBox.Name == "gcz";
						if (flag8)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI = (checkBox.IsChecked ?? false);
						}
						bool flag9 = checkBox.Name == "gda";
						if (flag9)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI = (checkBox.IsChecked ?? false);
						}
						bool flag10 = checkBox.Name == "gdb";
						if (flag10)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI = (checkBox.IsChecked ?? false);
						}
						bool flag11 = checkBox.Name == "gdd";
						if (flag11)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR = (checkBox.IsChecked ?? false);
						}
						bool flag12 = checkBox.Name == "gde";
						if (flag12)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR = (checkBox.IsChecked ?? false);
						}
						bool flag13 = checkBox.Name == "gdf";
						if (flag13)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR = (checkBox.IsChecked ?? false);
						}
						bool flag14 = checkBox.Name == "gdg";
						if (flag14)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR = (checkBox.IsChecked ?? false);
						}
						bool flag15 = checkBox.Name == "gdi";
						if (flag15)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal = (checkBox.IsChecked ?? false);
						}
						bool flag16 = checkBox.Name == "gdj";
						if (flag16)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal = (checkBox.IsChecked ?? false);
						}
						bool flag17 = checkBox.Name == "gdk";
						if (flag17)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal = (checkBox.IsChecked ?? false);
						}
						bool flag18 = checkBox.Name == "gdl";
						if (flag18)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal = (checkBox.IsChecked ?? false);
						}
						bool flag19 = checkBox.Name == "gdn";
						if (flag19)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization = (checkBox.IsChecked ?? false);
						}
						bool flag20 = checkBox.Name == "gdo";
						if (flag20)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization = (checkBox.IsChecked ?? false);
						}
						bool flag21 = checkBox.Name == "gdp";
						if (flag21)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization = (checkBox.IsChecked ?? false);
						}
						bool flag22 = checkBox.Name == "gdq";
						if (flag22)
						{
							WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_ChannelUtilization = (checkBox.IsChecked ?? false);
						}
						this.UpdateExpanderDrop();
						this.ApplyFilter(false);
						UpdateStatusBar2();
						SetServicesActive(false);
						bool flag23 = WinFiApp.GetRuntimeContext().Network != null;
						if (flag23)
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

		private void SetThresholdLabels(int i)
		{
			try
			{
				bool flag = i == 3;
				if (flag)
				{
					this.BandLabel.Text = "Channel Utilization:";
					this.SecondRowLabel.Text = "% to";
					this.SidebarLabelB.Text = "Channel Utilization:";
					this.ChannelLabelB.Text = "% to";
				}
				else
				{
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
