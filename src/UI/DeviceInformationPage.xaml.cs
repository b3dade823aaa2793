/*
 * Shows the parts of one Wi-Fi scan result or captured frame as an expandable tree in a Syncfusion
 * SfTreeGrid. All state is static: one shared view model, the cached tree grid and view grid, and
 * a string of expanded node IDs. This lets other code call RefreshFromNetwork or ReloadNetwork to
 * push the runtime context's WiFi_Model into the page. UpdateNetwork builds the top-level nodes
 * when the list is empty and otherwise refreshes the existing nodes in place, then reapplies the
 * view filter. The NodeExpanded and NodeCollapsed handlers record which nodes are expanded, and
 * RestoreExpandState reapplies that record after rows change. isReady gates the user handlers and
 * is switched off while the code itself expands or collapses rows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Syncfusion.UI.Xaml.TreeGrid;
using WinFi;
using WinFi.Shared.PCAP;
using WinFi.Shared.PCAP.Elements;
using WinFi.helper;

namespace Spectrum.Views
{
	/// <summary>
	/// Interaction logic for DeviceInformationPage.xaml
	/// </summary>
	public sealed partial class WifiScanPage : Page
	{
		/// <summary>
		/// Last constructed page; UpdateThemeLabels reaches the page's controls through it from
		/// static code.
		/// </summary>
		private static WifiScanPage instance;
		/// <summary>
		/// Set in InitializeTree. While it is null, static updates skip filtering and expand-state
		/// restoring.
		/// </summary>
		private static SfTreeGrid treeGrid;
		/// <summary>
		/// Cached in the constructor. IsPanelVisible returns false while it is null.
		/// </summary>
		private static Grid viewGrid;
		private static string pageName = StringTable.Get(1626797860);
		/// <summary>
		/// False until InitializeTree has run. RestoreExpandState also clears it while it walks the
		/// tree, so that expand and collapse events raised by that walk are not recorded.
		/// </summary>
		private static bool isReady = false;
		/// <summary>
		/// When true, the next UpdateNetwork runs even if the panel is off screen. UpdateNetwork
		/// resets it to false at the end of every call.
		/// </summary>
		private static bool forceRefresh = true;
		private static NetworkListViewModel viewModel = new NetworkListViewModel();
		/// <summary>
		/// Expanded node IDs, each followed by a semicolon. For example, after the user expands the
		/// nodes with IDs 5 and 12 it holds "5;12;".
		/// </summary>
		private static string expandedIds = string.Empty;

		/// <summary>
		/// Builds the page and registers it as the static instance. The tree is initialized at once
		/// when the prefetcher setting is on, otherwise on the first Loaded event.
		/// </summary>
		public WifiScanPage()
		{
			InitializeComponent();
			// Uses the current thread culture for this page's language, so bound values are
			// formatted in that culture.
			Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
			// isReady is reset because the static tree state belongs to the previous instance
			// until InitializeTree runs for this one.
			instance = this; isReady = false;
			CacheViewGrid();
			// Activation levels 0 and 1 both give a right margin of 90; any other level gives 135.
			if(LicenseActivator.ActivationLevel2() == 0)
			{
				MainGrid.Margin = new Thickness(10, 1, 90, 0);
			}
			else if(LicenseActivator.ActivationLevel2() == 1)
			{
				MainGrid.Margin = new Thickness(10, 1, 90, 0);
			}
			else
			{
				MainGrid.Margin = new Thickness(10, 1, 135, 0);
			}
			bool useprefetcher = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher;
			if (useprefetcher)
			{
				LoadPage(); // Xaml layout init
			}
			else
			{
				Loaded += Page_Loaded;
			}
			// Registers this page for application reset requests.
			WinFiApp.AddResetRequested(new WinFiApp.ResetHandler(OnResetRequested));
		}
		/// <summary>
		/// _isEnabled becomes forceRefresh, so passing true refreshes the tree even when the panel
		/// is hidden. A null network empties the tree. The theme labels are updated on every call,
		/// whether or not the tree was refreshed.
		/// </summary>
		public static void RefreshFromNetwork(bool _isEnabled)
		{
			try
			{
				forceRefresh = _isEnabled;
				if (WinFiApp.GetRuntimeContext().Network is not null)
				{
					if (IsPanelVisible() || forceRefresh)
						UpdateNetwork(WinFiApp.GetRuntimeContext().Network);
				}
				else
					viewModel.List.Clear();
				UpdateThemeLabels();
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Same as RefreshFromNetwork, except that it refreshes only while the panel is on screen.
		/// It leaves forceRefresh and the theme labels untouched.
		/// </summary>
		public static void ReloadNetwork()
		{
			try
			{
				if (WinFiApp.GetRuntimeContext().Network is not null)
				{
					if (IsPanelVisible())
						UpdateNetwork(WinFiApp.GetRuntimeContext().Network);
				}
				else
					viewModel.List.Clear();
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		private void Page_Loaded(object sender, RoutedEventArgs e)
		{
			LoadPage();
		}
		/// <summary>
		/// Reloads the theme dictionary on every call. The tree is wired only once per instance
		/// because isReady guards it.
		/// </summary>
		private void LoadPage()
		{
			try
			{
				WinFiApp app = (WinFiApp)Application.Current;

				app.ReloadThemeDictionary();
				if (!isReady)
				{
					InitializeTree();
					isReady = true;
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		private void OnResetRequested()
		{
			Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
			{

			}));
		}
		/// <summary>
		/// Caches the tree grid and binds the view grid to the shared view model. It hooks the
		/// expand and collapse events and routes view-model filter changes to ApplyFilter. The
		/// first fill happens with forceRefresh off, so it only builds nodes if the panel is
		/// already visible.
		/// </summary>
		private void InitializeTree()
		{
			try
			{
				treeGrid = WifiTree;
				ViewGrid.DataContext = viewModel;
				WifiTree.NodeExpanded += this.WifiTree_NodeExpanded;
				WifiTree.NodeCollapsed += this.WifiTree_NodeCollapsed;
				viewModel.FilterChanged = ApplyFilter;
				RefreshFromNetwork(false);
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Chooses between three cases. A null model clears the list, an empty list is built from
		/// scratch, and a populated list is updated in place. After that the filter predicate is
		/// reassigned and re-run on the grid view.
		/// </summary>
		private static void UpdateNetwork(WiFi_Model _wm)
		{
			try
			{
				if (IsPanelVisible() || forceRefresh)
				{
					if (_wm is null)
						viewModel.List.Clear();
					else if (viewModel.List.Count == 0)
						BuildNodes(_wm);
					else
						UpdateNodes(_wm);
					if (treeGrid != null)
					{
						if (treeGrid.View != null)
						{
							treeGrid.View.Filter = viewModel.MatchesFilter;
							treeGrid.View.RefreshFilter();
						}
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
			// This sits outside the try, so the force flag is consumed even when the update
			// throws.
			forceRefresh = false;
		}
		/// <summary>
		/// Appends the top-level rows in this order: BSS entry, radio tap header, beacon frame
		/// header, then the tagged-parameters node. The tagged-parameters node is added even when
		/// the command check fails. Nothing is added while the panel is hidden, so a forced build
		/// on a hidden page leaves the list empty and the next visible update builds it.
		/// </summary>
		private static void BuildNodes(WiFi_Model _wm)
		{
			try
			{
				if (IsPanelVisible())
				{
					// A model with a BSSEntry comes from a scan; the else branch handles a model
					// that already carries a captured packet.
					bool supported = WinFiApp.IsSupportedCommand(StringTable.Get(1626863222));
					if (supported)
					{
						if (_wm.BSSEntry is not null)
						{
							if (WinFiApp.GetSettingsHost().GetSettings().PCAPSupport.BSSEntry)
							{
								if (_wm.BSSEntry is not null)
								{
									viewModel.List.Add(new TreeNodeViewModel()
									{
										ID = ElementTreeBuilder.Value003,
										Name = StringTable.Get(1626797855),
										Length = 0,
										Details = StringTable.Get(1626797927),
										Children = ElementTreeBuilder.BuildBssDetails(_wm),
										IENumberVisibility = false,
										LengthVisibility = false
									});
								}
							}
							// A scan entry gets a generated packet whose radio tap header is
							// filled from the BSS entry, RSSI, noise, link quality and host
							// timestamp. An existing packet is kept as is.
							if (_wm.Packet is null)
							{
								_wm.Packet = new();
								_wm.Packet.radio_tap_header = new();
								_wm.Packet.radio_tap_header.fake_RadioTapHeader(_wm.BSSEntry, _wm.RSSI, _wm.Noise, _wm.LinkQuality, _wm.HostTimeStampValue);
							}
							string details = string.Empty;
							// BuildRadioTapDetails writes the parent row's summary text into
							// details through the ref argument while returning the child rows.
							var children = ElementTreeBuilder.BuildRadioTapDetails(_wm, ref details);
							viewModel.List.Add(new TreeNodeViewModel()
							{
								ID = ElementTreeBuilder.BaseId,
								Name = StringTable.Get(1626797890),
								Length = _wm.Packet.radio_tap_header.data.Length,
								Details = details,
								Children = children,
								IENumberVisibility = false,
								LengthVisibility = true
							});
							// The beacon row is added only if a beacon header already exists. For
							// a scan entry, UpdateBeaconNode creates the header later but never
							// adds this row.
							if (_wm.Packet.beacon_frame_header != null)
							{
								string details_1 = string.Empty;
								var children_1 = ElementTreeBuilder.BuildBeaconNodes(_wm, ref details_1);
								viewModel.List.Add(new TreeNodeViewModel()
								{
									ID = ElementTreeBuilder.Value036,
									Name = StringTable.Get(1626797995),
									Length = (_wm.Packet.beacon_frame_header.bytes.Length),
									Details = details_1,
									Children = children_1,
									IENumberVisibility = false,
									LengthVisibility = true
								});
							}

						}

						else
						{
							// Here _wm.Packet is dereferenced directly, so a model without a
							// BSSEntry is expected to carry a packet. A null packet ends in the
							// catch and is logged.
							if (_wm.Packet.radio_tap_header != null)
							{
								var details = string.Empty;
								var children = ElementTreeBuilder.BuildRadioTapDetails(_wm, ref details);
								viewModel.List.Add(new TreeNodeViewModel()
								{
									ID = ElementTreeBuilder.BaseId,
									Name = StringTable.Get(1626797890),
									Length = _wm.Packet.radio_tap_header.data.Length,
									Details = details,
									Children = children,
									IENumberVisibility = false,
									LengthVisibility = true
								});
							}
							if (_wm.Packet.beacon_frame_header != null)
							{
								var details = string.Empty;
								var children = ElementTreeBuilder.BuildBeaconNodes(_wm, ref details);
								viewModel.List.Add(new TreeNodeViewModel()
								{
									ID = ElementTreeBuilder.Value036,
									Name = StringTable.Get(1626797995),
									Length = _wm.Packet.beacon_frame_header.bytes.Length,
									Details = details,
									Children = children,
									IENumberVisibility = false,
									LengthVisibility = true
								});
							}
						}
					}
					// The tagged-parameters node always comes last. RestoreExpandState then
					// reapplies the recorded expansion to the new rows.
					viewModel.List.Add(ElementTreeBuilder.BuildTaggedParametersNode(_wm));
					RestoreExpandState();
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Refreshes the existing rows in this order: tagged parameters, radio tap, beacon, BSS
		/// entry. Each helper catches its own exceptions, so one failing section does not stop the
		/// rest.
		/// </summary>
		private static void UpdateNodes(WiFi_Model _wm)
		{
			try
			{
				UpdateTaggedParametersNode(_wm);
				UpdateRadioTapNode(_wm);
				UpdateBeaconNode(_wm);
				UpdateBssEntryNode(_wm);
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Delegates profile import to the analyzer page, once the tree is ready.
		/// </summary>
		private void ImportButton_Click(object sender, RoutedEventArgs e)
		{
			if (isReady)
			{
				try
				{
					AnalyzerPage.Instance.ImportProfiles();
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		/// <summary>
		/// Stores the search text in the view model and force-expands every row so that nested
		/// matches can be seen. The clear button is visible only while the box holds text.
		/// </summary>
		private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			if (isReady)
			{
				try
				{
					viewModel.FilterText = SearchBox.Text;
					foreach (var _node in WifiTree.View.Nodes)
					{
						SetNodeExpanded(_node, true);
					}
					ClearButton.Visibility = SearchBox.Text != string.Empty ? Visibility.Visible : Visibility.Hidden;
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		private void ClearButton_Click(object sender, RoutedEventArgs e)
		{
			if (isReady)
			{
				try
				{
					// Emptying the text raises TextChanged, which expands every row.
					// RestoreExpandState runs afterwards, so the final layout follows expandedIds.
					SearchBox.Text = string.Empty;
					expandedIds = StringTable.Get(1626797960);
					RestoreExpandState();
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		/// <summary>
		/// Registered as the view model's FilterChanged callback. It reapplies the MatchesFilter
		/// predicate the same way UpdateNetwork does, but through this instance's WifiTree.
		/// </summary>
		private void ApplyFilter()
		{
			if (WifiTree.View is not null)
			{
				WifiTree.View.Filter = viewModel.MatchesFilter;
				WifiTree.View.RefreshFilter();
			}
		}
		/// <summary>
		/// Keeps the BSS entry row in sync with the current rules. It is shown only at activation
		/// level 2 with the BSSEntry setting on, while BuildNodes checks the setting alone. An
		/// existing row is refreshed in place, otherwise a new one is appended after the rows
		/// already present. When the rules fail, an existing row is removed.
		/// </summary>
		private static void UpdateBssEntryNode(WiFi_Model _wm)
		{
			try
			{
				if (viewModel is not null)
				{
					if (_wm.BSSEntry is not null)
					{
						bool BSSEntry = false;
						if (LicenseActivator.ActivationLevel2() == 2)
							if (WinFiApp.GetSettingsHost().GetSettings().PCAPSupport.BSSEntry)
								BSSEntry = true;
						// Rows are found by ID, so each top-level ID is expected to appear at most
						// once; FirstOrDefault takes the first match.
						var _node = viewModel.List.Where(_ => _.ID == ElementTreeBuilder.Value003).FirstOrDefault();
						if (BSSEntry)
						{
							if (_node != null)
							{
								var children = ElementTreeBuilder.BuildBssDetails(_wm);
								_node.Length = 0;
								_node.Details = StringTable.Get(1626797927);
								_node.Children = children;
							}
							else
							{
								var children = ElementTreeBuilder.BuildBssDetails(_wm);
								viewModel.List.Add(new TreeNodeViewModel()
								{
									ID = ElementTreeBuilder.Value003,
									Name = StringTable.Get(1626797855),
									Length = 0,
									Details = StringTable.Get(1626797927),
									Children = children,
									IENumberVisibility = false,
									LengthVisibility = false
								});
							}
							RestoreExpandState();
						}
						else if(_node != null) {
							viewModel.RemoveItem(_node);
						}
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// For scan entries the radio tap header is regenerated on every call from the current
		/// RSSI, noise and link quality, so the row tracks live values. It is shown only at
		/// activation level 2 and removed otherwise. For captured packets the row is refreshed or
		/// added without the activation check.
		/// </summary>
		private static void UpdateRadioTapNode(WiFi_Model _wm)
		{
			try
			{
				if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863222)))
				{
					if (viewModel is not null)
					{
						if (_wm.BSSEntry is not null)
						{
							if (_wm.Packet == null)
							{
								_wm.Packet = new();
								_wm.Packet.radio_tap_header = new();
							}
							// This runs even when the packet already existed, so it overwrites the
							// header values.
							_wm.Packet.radio_tap_header.fake_RadioTapHeader(_wm.BSSEntry, _wm.RSSI, _wm.Noise, _wm.LinkQuality, _wm.HostTimeStampValue);
							bool BSSEntry = false;
							if (LicenseActivator.ActivationLevel2() == 2)
								BSSEntry = true;
							var _node = viewModel.List.Where(_ => _.ID == ElementTreeBuilder.BaseId).FirstOrDefault();
							if(BSSEntry)
							{
								if (_node != null)
								{
									string details = string.Empty;
									var children = ElementTreeBuilder.BuildRadioTapDetails(_wm, ref details);
									_node.Length = _wm.Packet.radio_tap_header.data.Length;
									_node.Details = details;
									_node.Children = children;
								}
								else
								{
									if (_wm.Packet == null)
									{
										_wm.Packet = new();
										_wm.Packet.radio_tap_header = new();
										_wm.Packet.radio_tap_header.fake_RadioTapHeader(_wm.BSSEntry, _wm.RSSI, _wm.Noise, _wm.LinkQuality, _wm.HostTimeStampValue);
									}
									string details = string.Empty;
									var children = ElementTreeBuilder.BuildRadioTapDetails(_wm, ref details);
									viewModel.List.Add(new TreeNodeViewModel()
									{
										ID = ElementTreeBuilder.BaseId,
										Name = StringTable.Get(1626797890),
										Length = _wm.Packet.radio_tap_header.data.Length,
										Details = details,
										Children = children,
										IENumberVisibility = false,
										LengthVisibility = true
									});
								}
								RestoreExpandState();
							}
							else
							{
								if (_node != null)
									viewModel.RemoveItem(_node);
							}
						}
						else
						{
							// Captured-packet path: an existing row is refreshed, and a new one is
							// added only if the packet has a radio tap header.
							var _node = viewModel.List.Where(_ => _.ID == ElementTreeBuilder.BaseId).FirstOrDefault();
							if (_node != null)
							{
								string details = string.Empty;
								var children = ElementTreeBuilder.BuildRadioTapDetails(_wm, ref details);
								_node.Length = _wm.Packet.radio_tap_header.data.Length;
								_node.Details = details;
								_node.Children = children;
							}
							else
							{
								string details = string.Empty;
								if (_wm.Packet.radio_tap_header != null)
								{
									var children = ElementTreeBuilder.BuildRadioTapDetails(_wm, ref details);
									viewModel.List.Add(new TreeNodeViewModel()
									{
										ID = ElementTreeBuilder.BaseId,
										Name = StringTable.Get(1626797890),
										Length = _wm.Packet.radio_tap_header.data.Length,
										Details = details,
										Children = children,
										IENumberVisibility = false,
										LengthVisibility = true
									});
								}
							}
							RestoreExpandState();
						}
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Refreshes the children of an existing beacon row in place, matched by child ID. Each
		/// Details value comes from building a fresh node from the current header bytes and taking
		/// its Details. The frame-control-bits child also gets its child rows rebuilt. This method
		/// never adds the beacon row itself.
		/// </summary>
		private static void UpdateBeaconNode(WiFi_Model _wm)
		{
			try
			{
				if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863222)))
				{
					if (viewModel is not null)
					{
						if (_wm.BSSEntry is not null && _wm.Packet.beacon_frame_header == null)
						{
							// A scan entry gets a beacon header built from its BSS entry once;
							// later calls reuse it.
							_wm.Packet.beacon_frame_header = new Beacon_Frame_Header(_wm.BSSEntry, 0);
						}
						var _node = viewModel.List.Where(_ => _.ID == ElementTreeBuilder.Value036).FirstOrDefault();
						if (_node != null)
						{
							foreach (var _child in _node.Children)
							{
								if (_child is not null)
								{
									if (_child.ID == ElementTreeBuilder.Value038)
									{
										_child.Details = ElementTreeBuilder.BuildByteNode(_wm.Packet.beacon_frame_header.bytes[0]).Details;
									}
									else if (_child.ID == ElementTreeBuilder.Value045)
									{
										_child.Details = ElementTreeBuilder.FormatFrameControlBits(_wm.Packet.beacon_frame_header.ControlFieldBits);
										_child.Children = ElementTreeBuilder.BuildFrameControlFieldNodes(_wm.Packet.beacon_frame_header.ControlFieldBits);
									}
									if (_child.ID == ElementTreeBuilder.Value039)
									{
										_child.Details = ElementTreeBuilder.BuildFrameControlNode(_wm.Packet.beacon_frame_header.bytes).Details;
									}
									if (_child.ID == ElementTreeBuilder.Value040)
									{
										_child.Details = ElementTreeBuilder.BuildDestinationAddressNode(_wm.Packet.beacon_frame_header.bytes).Details;
									}
									if (_child.ID == ElementTreeBuilder.Value041)
									{
										_child.Details = ElementTreeBuilder.BuildBssidNode(_wm.Packet.beacon_frame_header.bytes).Details;
									}
									if (_child.ID == ElementTreeBuilder.Value042)
									{
										_child.Details = ElementTreeBuilder.BuildSourceAddressNode(_wm.Packet.beacon_frame_header.bytes).Details;
									}
									if (_child.ID == ElementTreeBuilder.Value043)
									{
										_child.Details = ElementTreeBuilder.BuildTransmitterAddressNode(_wm.Packet.beacon_frame_header.bytes).Details;
									}
									if (_child.ID == ElementTreeBuilder.Value044)
									{
										_child.Details = ElementTreeBuilder.BuildAddress3Node(_wm.Packet.beacon_frame_header.bytes).Details;
									}
									if (_child.ID == ElementTreeBuilder.Value046)
									{
										_child.Details = ElementTreeBuilder.BuildSequenceControlNode(_wm.Packet.beacon_frame_header.bytes).Details;
									}
									if (_child.ID == ElementTreeBuilder.Value047)
									{
										_child.Details = ElementTreeBuilder.BuildQosControlNode(_wm.Packet.beacon_frame_header.bytes).Details;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Finds the tagged-parameters row and walks its children. The fixed-fields group gets its
		/// timestamp, beacon period and capability children refreshed. The information-elements
		/// group gets its length, count and child rows rebuilt.
		/// </summary>
		private static void UpdateTaggedParametersNode(WiFi_Model _wm)
		{
			try
			{
				if (viewModel is not null)
				{
					var _node_0 = viewModel.List.Where(_ => _.ID == ElementTreeBuilder.Value080).FirstOrDefault();
					if (_node_0 != null)
					{
						foreach (var _node in _node_0.Children)
						{
							if (_node.ID == ElementTreeBuilder.Value081)
							{
								foreach (var _child in _node.Children)
								{
									if (_child.ID == ElementTreeBuilder.TimestampFieldId)
									{
										_child.Details = ElementTreeBuilder.BuildTimestampNode(_wm).Details;
									}
									else if (_child.ID == ElementTreeBuilder.BeaconPeriodFieldId)
									{
										_child.Details = ElementTreeBuilder.BuildBeaconPeriodNode(_wm).Details;
									}
									else if (_child.ID == ElementTreeBuilder.CapabilityFieldId)
									{
										_child.Details = ElementTreeBuilder.DescribeCapabilities(_wm.CapabilityBits);
										_child.Children = ElementTreeBuilder.BuildCapabilityBitNodes(_wm.CapabilityBits);
									}
								}
							}
							else if (_node.ID == ElementTreeBuilder.Value119 && viewModel is not null) // INFORMATION ELEMENTS (IEs)
							{
								if (_node != null)
								{
									if (_wm.BSSEntry is not null)
									{
										// Length is the raw IE byte count from the BSS entry for
										// scans, or the tagged-parameter bytes for captures.
										_node.Length = _wm.BSSEntry.IEs.Length;
										// For example, with 12 information elements Details
										// becomes "12" followed by the table text.
										_node.Details = _wm.InformationElements.Count().ToString() + StringTable.Get(1626797979);
										_node.Children = ElementTreeBuilder.BuildInformationElementNodes(_wm);
									}
									else
									{
										_node.Length = _wm.Packet.TaggedParameterBytes.Length;
										_node.Details = _wm.InformationElements.Count().ToString() + StringTable.Get(1626797979);
										_node.Children = ElementTreeBuilder.BuildInformationElementNodes(_wm);
									}
								}
								else
								{
									if (_wm.BSSEntry is not null)
									{
										viewModel.List.Add(new TreeNodeViewModel()
										{
											ID = ElementTreeBuilder.Value119,
											Name = StringTable.Get(1626798061),
											Length = _wm.BSSEntry.IEs.Length,
											Details = _wm.InformationElements.Count().ToString() + StringTable.Get(1626797979),
											Children = ElementTreeBuilder.BuildInformationElementNodes(_wm),
											IENumberVisibility = false,
											LengthVisibility = true
										});
									}
									else
									{
										viewModel.List.Add(new TreeNodeViewModel()
										{
											ID = ElementTreeBuilder.Value119,
											Name = StringTable.Get(1626798061),
											Length = _wm.Packet.TaggedParameterBytes.Length,
											Details = _wm.InformationElements.Count().ToString() + StringTable.Get(1626797979),
											Children = ElementTreeBuilder.BuildInformationElementNodes(_wm),
											IENumberVisibility = false,
											LengthVisibility = true
										});
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Walks every root row with force off, so each row follows expandedIds. isReady is false
		/// during the walk so that the expand and collapse handlers do not record these changes. It
		/// is set back to true after the try, even if the walk throws.
		/// </summary>
		private static void RestoreExpandState()
		{
			try
			{
				isReady = false;
				if (treeGrid is not null)
				{
					if (treeGrid.View is not null)
					{
						if (treeGrid.View.Nodes is not null)
						{
							foreach (var _node in treeGrid.View.Nodes)
							{
								SetNodeExpanded(_node, false);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
			isReady = true;
		}
		/// <summary>
		/// Expands the row if its ID plus ";" appears in expandedIds or if _isExpanded is set,
		/// otherwise collapses it. It then recurses into the children whether or not this row ended
		/// up expanded. For example, with expandedIds "5;", the row with ID 5 opens and the row
		/// with ID 7 closes. A negative row index leaves that row as it is.
		/// </summary>
		private static void SetNodeExpanded(TreeNode node, bool _isExpanded)
		{
			try
			{
				TreeNodeViewModel item = (TreeNodeViewModel)node.Item;
				if (item is not null)
				{
					//擋使用者自己的收合動作，和樹狀結構檔收合行為相吻合
					if (expandedIds.Contains(item.ID.ToString() + ";") || _isExpanded)
					{
						int index = TreeGridIndexResolver.ResolveToRowIndex(treeGrid, node);
						if (index >= 0)
							treeGrid.ExpandNode(index);
					}
					else
					{
						int index = TreeGridIndexResolver.ResolveToRowIndex(treeGrid, node);
						if (index >= 0)
							treeGrid.CollapseNode(index);
					}
				}

				if (node.HasChildNodes)
				{
					var child = node.ChildNodes;
					foreach (var subnode in child)
					{
						SetNodeExpanded(subnode, _isExpanded);
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		//展開行為
		private void WifiTree_NodeExpanded(object sender, NodeExpandedEventArgs e)
		{
			// Records the expanded row's ID once, and only while isReady is true, so only
			// expansions made outside RestoreExpandState are stored.
			if (isReady)
			{
				try
				{
					var expandedNode = e.Node;
					if (expandedNode is not null)
					{
						TreeNodeViewModel item = (TreeNodeViewModel)expandedNode.Item;
						if (item is not null)
						{
							if (!expandedIds.Contains(item.ID.ToString() + ";"))
								expandedIds = expandedIds + item.ID.ToString() + ";";
						}
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}
		//收合行為
		private void WifiTree_NodeCollapsed(object sender, NodeCollapsedEventArgs e)
		{
			// Removes the row's ID and its semicolon from expandedIds, under the same isReady gate
			// as the expand handler.
			if (isReady)
			{
				try
				{
					var node = e.Node;
					if (node is not null)
					{
						TreeNodeViewModel item = (TreeNodeViewModel)node.Item;
						if (item is not null)
						{
							expandedIds = expandedIds.Replace(item.ID.ToString() + ";", string.Empty);
						}
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}
		//展開行為
		private void ExpandRow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// The clicked Grid's DataContext is the row's view model, which is resolved to a grid
			// row index. Expanding through the grid lets the NodeExpanded handler record the
			// change.
			if (isReady)
			{
				try
				{
					var _origin = (Grid)sender;
					if (_origin is not null)
					{
						var _item = (TreeNodeViewModel)_origin.DataContext;
						if (_item is not null)
						{
							int index = TreeGridIndexResolver.ResolveToRowIndex(WifiTree, _item);
							if (index >= 0)
								WifiTree.ExpandNode(index);
						}
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}
		//收合行為
		private void CollapseRow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Collapses the row whose item is the clicked Grid's DataContext; the NodeCollapsed
			// handler then drops its ID.
			if (isReady)
			{
				try
				{
					var _origin = (Grid)sender;
					if (_origin is not null)
					{
						var _item = (TreeNodeViewModel)_origin.DataContext;
						if (_item is not null)
						{
							int index = TreeGridIndexResolver.ResolveToRowIndex(WifiTree, _item);
							if (index >= 0)
								WifiTree.CollapseNode(index);
						}
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}
		//展開-收合行為
		private void WifiTree_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Toggles the selected row: collapses it if the node at its index is expanded,
			// otherwise expands it.
			if (isReady)
			{
				try
				{
					if (WifiTree.SelectedItem is not null)
					{
						var _item = (TreeNodeViewModel)WifiTree.SelectedItem;
						if (_item is not null)
						{
							int index = TreeGridIndexResolver.ResolveToRowIndex(WifiTree, _item);
							if (index >= 0)
							{
								var node = TreeGridIndexResolver.GetNodeAtRowIndex(WifiTree, index);
								if (node is not null)
								{
									if (node.IsExpanded)
									{
										WifiTree.CollapseNode(index);
									}
									else
									{
										WifiTree.ExpandNode(index);
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		/// <summary>
		/// Forces every row and all of its descendants open, regardless of expandedIds.
		/// </summary>
		private void ExpandAllButton_Click(object sender, RoutedEventArgs e)
		{
			if (isReady)
			{
				try
				{
					foreach (var _node in WifiTree.View.Nodes)
					{
						SetNodeExpanded(_node, true);
					}
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}
		private void CollapseAllButton_Click(object sender, RoutedEventArgs e)
		{
			if (isReady)
			{
				try
				{
					// Resets the recorded IDs to the table value and reapplies them, the same way
					// the clear button does.
					expandedIds = StringTable.Get(1626797960);
					RestoreExpandState();
				}
				catch (Exception ex)
				{
					WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		private void CacheViewGrid()
		{
			try
			{
				viewGrid = ViewGrid;
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Returns false before the view grid is cached and after any exception; otherwise it asks
		/// ElementVisibility whether the grid is on screen.
		/// </summary>
		public static bool IsPanelVisible()
		{
			try
			{
				if (viewGrid is not null)
				{
					return ElementVisibility.IsOnScreen(viewGrid);
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
			return false;
		}
		/// <summary>
		/// Calls the view model's Clear. UpdateNetwork builds the nodes anew whenever List is
		/// empty.
		/// </summary>
		public static void RefreshViewModel()
		{
			try
			{
				viewModel.Clear();
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Picks one of two resource keys and binds the search box and the three theme labels to it
		/// with SetResourceReference, so their foreground follows later theme dictionary reloads.
		/// </summary>
		private static void UpdateThemeLabels()
		{
			try
			{
				if (instance is not null)
				{
					if (UseDefaultForeground())
					{
						instance.SearchBox.SetResourceReference(Page.ForegroundProperty, StringTable.Get(1626796034));
						instance.ThemeLabelOne.SetResourceReference(Page.ForegroundProperty, StringTable.Get(1626796034));
						instance.ThemeLabelTwo.SetResourceReference(Page.ForegroundProperty, StringTable.Get(1626796034));
						instance.ThemeLabelThree.SetResourceReference(Page.ForegroundProperty, StringTable.Get(1626796034));
					}
					else
					{
						instance.SearchBox.SetResourceReference(Page.ForegroundProperty, StringTable.Get(1626796155));
						instance.ThemeLabelOne.SetResourceReference(Page.ForegroundProperty, StringTable.Get(1626796155));
						instance.ThemeLabelTwo.SetResourceReference(Page.ForegroundProperty, StringTable.Get(1626796155));
						instance.ThemeLabelThree.SetResourceReference(Page.ForegroundProperty, StringTable.Get(1626796155));
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
		}
		/// <summary>
		/// Returns false when any tab in the analyzer page's tab host has the name from the table,
		/// and true when none does or the tab host cannot be reached. An exception is logged and
		/// also gives false.
		/// </summary>
		private static bool UseDefaultForeground()
		{
			try
			{
				if (AnalyzerPage.Instance?.ProgressHost?.GetTabHost()?.Tabs is not null)
				{
					foreach (var tab in AnalyzerPage.Instance.ProgressHost.GetTabHost().Tabs)
					{
						if (tab.Name == StringTable.Get(1626863613))
						{
							return false;
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(pageName, WinFiApp.GetCallerName(), ex);
			}
			return false;
		}
	}
}
