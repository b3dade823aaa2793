/*
 * Code-behind for a Wi-Fi scan analyzer page. The constructor binds view models, hides controls
 * for commands the app does not support or for lower license levels, and hooks the page's Loaded
 * event and two app-level callbacks. On load, the page builds its bindings, layout, saved view
 * state, grid and tool windows, sets the Start/Stop buttons from the saved scan mode, and then
 * queues WireUpScanHandlers at background priority. The static EventsEnabled flag controls
 * re-entry: RefreshScanIfActive does its work only while the flag is true, and ResetFilters runs
 * only while it is false and sets it true on success. Splitter handlers set IsResizing during a
 * drag and write the final panel sizes into the layout settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Timers;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using WinFi.helper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using System.Windows.Input;
using System.Security.Cryptography;
using HelixToolkit.Wpf;
using Syncfusion.UI.Xaml.Grid;
using Microsoft.Win32;

namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage: Page, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Source tag passed to every LogMessage and LogException call in this class.
		/// </summary>
		static string logSource = StringTable.Get(1626807058);

		// static
		public static AnalyzerPage Instance;

		/// <summary>
		/// These three statics are filled in ApplyLayout from named XAML elements, so they stay
		/// null until the page has loaded.
		/// </summary>
		private static Grid InfoPanelHost;
		private static Grid InfoPanelLayout;
		private static RowDefinition InfoPanelRow;

		private bool IsRefreshEnabled = true;
		static private bool IsBusy = false;
		/// <summary>
		/// While false, RefreshScanIfActive does nothing. ResetFilters runs only in that state and
		/// sets the flag true as its last step.
		/// </summary>
		public static bool EventsEnabled = false;
		private int LastBandIndex = -1;
		private int LastChannelIndex = -1;
		private int LastSignalIndex = -1;
		private int LastSecurityIndex = -1;
		/// <summary>
		/// True between a splitter DragDelta and the matching DragCompleted, for all three
		/// splitters on the page.
		/// </summary>
		private static bool IsResizing = false;

		private static PanelToggle ModeToggleScan;
		private static PanelToggle FilterToggle;
		private static PanelToggle InfoToggle;
		private static PanelToggle ModeToggleA;
		private static PanelToggle ModeToggleB;

		private static TextBox SearchTextBox;
		private static TextBox FileNameTextBox;

		private static Button StartScanButton;
		private static Button StopScanButton;

		public static bool IsPaused = false;

		private static StatusBarViewModel statusBars = new StatusBarViewModel();

		private TintSettingsViewModel FilterSettings = new TintSettingsViewModel();

		public static PanelToggle FilterToggleOne;
		public static PanelToggle FilterToggleTwo;
		public static PanelToggle FilterToggleThree;
		public static PanelToggle FilterToggleFour;

		public System.Windows.Shapes.Path StatusBarVisiblePath;
		public System.Windows.Shapes.Path StatusBarHiddenPath;

		private static StackPanel ToolbarPanel;

		private static Slider ZoomSlider;
		private static Button ZoomInButton;
		private static Button ZoomOutButton;
		private static Button ResetZoomButton;
		private static Button FitZoomButton;

		private static StackPanel ZoomPanel;

		public static SfDataGrid DataGrid;
		private VisualContainer GridVisualContainer;

		private volatile int activeTouchCount;

		private object syncLock = new object();

		private static bool IsEditingCell = false;
		/// <summary>
		/// Built when the type is first used, from the application data folder, and shared by all
		/// page instances.
		/// </summary>
		private static TimestampLookup AnalyzerCache = new TimestampLookup(WinFiApp.GetDataFolder());

		private int ScanRepeatCount = 1;
		private int RefreshIntervalSeconds = 30;

		public static WiFiScanViewModel DataSource = new WiFiScanViewModel();

		public static int FrameCount = 0;
		public static Dictionary<int, DateTime> LastSeenTimes = new Dictionary<int, DateTime>();
		private Point dragStartPoint;

		private Point dragCurrentPoint;
		
		private Vector dragOffset;

		private int ItemsPerPage = 50;

		private string SearchText = string.Empty;
		private bool IsSearchPending = false;

		private System.Windows.Input.Cursor NormalCursor = null;
		private System.Windows.Input.Cursor ResizeCursor = null;
		private System.Windows.Input.Cursor GrabCursor = null;
		private System.Windows.Input.Cursor BusyCursor = null;

		private ScrollViewer ScrollHost;

		SignalQualityViewModel ScanState = new SignalQualityViewModel();

		private static Grid DetailGrid;

		private static string[] FilterValues;

		/// <summary>
		/// A System.Timers.Timer raises Elapsed on a thread-pool thread unless a synchronizing
		/// object is set.
		/// </summary>
		public static System.Timers.Timer RefreshTimer;

		private static Thickness PanelMargin;

		static private bool IsAutoStart = true;

		private ObservableCollection<GridColumnModel> ColumnItems = new ObservableCollection<GridColumnModel>();

		static private string FilterField = StringTable.Get(1626847156);

		/// <summary>
		/// These text filters are static, so they survive page reconstruction. ResetFilters clears
		/// them together with the profile flags.
		/// </summary>
		public static string SsidFilter = string.Empty;
		public static string VendorFilter = string.Empty;
		public static string Ieee80211Filter = string.Empty;
		public static string ChannelFilter = string.Empty;
		public static string ChannelWidthFilter = string.Empty;
		public static string SecurityFilter = string.Empty;
		public static string AccessPointFilter = string.Empty;

		static private bool IsDirty = false;

		public AnalyzerPage()
		{
			// Must run first, because every later call reads named elements created by the XAML.
			InitializeComponent();

			// Makes XAML bindings format numbers and dates with the current thread's culture
			// instead of the WPF default language.
			Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentCulture.Name);

			Instance = this;

			// Data contexts are set before the visibility rules and event wiring, so the controls
			// are bound before anything else touches them.
			SetDataContexts();
			ApplyVisibilityRules();
			WireEvents();
		}

		public void SetDataContexts()
		{
			ScanSessionGrid.DataContext = DataSource;
			StatusGrid.DataContext = statusBars;
			// Reads back ScanSessionGrid.DataContext, so this line depends on the assignment two
			// lines above having run first.
			ExpanderUtil.DataContext = ScanSessionGrid.DataContext;
			SettingsSection.DataContext = WinFiApp.Session;
			StatusLabel.DataContext = WinFiApp.Report;
		}

		/// <summary>
		/// Each failed command check sets its control group to Hidden, which keeps its layout space
		/// reserved. SettingsGridB and SettingsGridE each have their own check and are also hidden
		/// by the broader block below, so either failing check hides them.
		/// </summary>
		public void ApplyVisibilityRules()
		{
			if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863518)) == false)
            {
				ChannelToggle.Visibility = Visibility.Hidden;
			}

			if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863160)) == false)
            {
				ScanOptionsGrid.Visibility = Visibility.Hidden;
			}

			if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863110)) == false)
            {
				ResultsToggleA.Visibility = Visibility.Hidden;
			}

			if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863175)) == false)
            {
				ExpanderBands.Visibility = Visibility.Hidden;
			}
			
			if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863290)) == false)
            {
				SettingsGridB.Visibility = Visibility.Hidden;
			}

			if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863272)) == false)
            {
				SettingsGridE.Visibility = Visibility.Hidden;
			}

            if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863113)) == false)
            {
                // When this command is unsupported, the display mode is forced to 0 and the record
                // context menu is removed. The band selectors and most settings grids are hidden,
                // and the band border gets a uniform one-pixel edge.
                WinFiApp.SetDisplayMode(0);
                ColumnsGrid.RecordContextMenu = null;
                BandToggleA.Visibility = Visibility.Hidden;
                BandToggleB.Visibility = Visibility.Hidden;
                BandComboBox.Visibility = Visibility.Hidden;
                BandBorder.BorderThickness = new Thickness(1, 1, 1, 1);
                SettingsGridB.Visibility = Visibility.Hidden;
                SettingsGridC.Visibility = Visibility.Hidden;
                SettingsGridD.Visibility = Visibility.Hidden;
                SettingsGridE.Visibility = Visibility.Hidden;
                SettingsGridH.Visibility = Visibility.Hidden;
            }

            // Any activation level other than 2 hides the results context-menu entry and the four
            // band menu items.
            if (LicenseActivator.ActivationLevel2() != 2)
            {
                ResultsContextMenuItem.Visibility = Visibility.Hidden;
                BandItemA.Visibility = Visibility.Hidden;
                BandItemB.Visibility = Visibility.Hidden;
                BandItemC.Visibility = Visibility.Hidden;
                BandItemD.Visibility = Visibility.Hidden;
            }
        }

		public void WireEvents()
		{
			// The remaining setup is deferred to Loaded. App resets route to RefreshScanIfActive,
			// and clear requests route to LoadPendingScan.
			Loaded += OnPageLoaded;
			WinFiApp.AddResetRequested(new WinFiApp.ResetHandler(RefreshScanIfActive));
			WinFiApp.AddClearRequested(new WinFiApp.ClearHandler(LoadPendingScan));
		}

		private void RefreshScanIfActive()
		{
			// The flag is cleared before the two queued updates and set again afterward. Any
			// nested call that arrives in between sees false and returns at once.
			try
			{
                if (EventsEnabled == true)
                {
                    EventsEnabled = false;
                    QueueBandSelectionUpdate();
                    ScheduleDeferredInit();
                    EventsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                // If either call throws, EventsEnabled stays false, and later reset requests are
                // ignored until ResetFilters sets it again.
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
		}

		#region Page visible 
        private void OnPageLoaded(object sender, RoutedEventArgs e)
		{
			WinFiApp.LogMessage(logSource, StringTable.Get(1626807155), StringTable.Get(1626861987));

			try
			{
				// The order matters: the static panel references from ApplyLayout and the restored
				// view state come before filters, the grid and band selection are built on top of
				// them.
				InitializeBindings();
				ApplyLayout();
				RestoreViewState();
				RefreshFilters();
				InitializeGrid();
				UpdateBandSelection();
				InitializeToolWindows();

				// refresh theme
				WinFiApp mainWindow = (WinFiApp)Application.Current;
				
				mainWindow.ReloadThemeDictionary();
				
				// Activation level 0 turns off the HDD archive setting every time the page loads.
				if (LicenseActivator.ActivationLevel2() == 0)
                {
					WinFiApp.GetSettingsHost().GetSettings().Archive.HDD = false;
                }

				// This branch runs only while the main window's root grid is visible. It hides
				// that grid at the end, so later loads skip the branch unless something shows the
				// grid again.
				if (MainWindow2.GetCurrent()?.RootGrid?.Visibility == System.Windows.Visibility.Visible)
				{
                    InfoGrid.Visibility = Visibility.Hidden;

                    // Scanning mode shows Start. Replay resets the scan state and shows Stop.
                    // Stopped also shows Stop.
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Scanning)
                    {
                        ShowButton(StartScanButton);
                        HideButton(StopScanButton);
                    }
                    else if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Replay)
                    {
                        ResetScanState();
                        ShowButton(StopScanButton);
                        HideButton(StartScanButton);
                    }
                    else if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Stopped)
                    {
                        ShowButton(StopScanButton);
                        HideButton(StartScanButton);
                    }

					MainWindow2.GetCurrent().RootGrid.Visibility = Visibility.Hidden;
                }

                // Background priority runs WireUpScanHandlers after the pending layout and render
                // work of this load has been processed.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(WireUpScanHandlers));
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Runs only while EventsEnabled is false. On success it re-enables events, so a second
		/// call does nothing until something clears the flag again.
		/// </summary>
		private void ResetFilters()
		{
			if (EventsEnabled == false)
			{
				try
				{
                    InfoGrid.Visibility = Visibility.Hidden;

                    // Without this command, every band, RSSI, SNR, signal, channel-utilization and
                    // network-kind flag on the active display-mode profile is set back to true.
                    // The text filters are also emptied, so every scan result passes the filter.
                    if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863113)) == false)
					{
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_RSSI = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_RSSI = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_RSSI = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_RSSI = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_Signal = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_Signal = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_ChannelUtilization = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_ChannelUtilization = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_ChannelUtilization = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_ChannelUtilization = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.open_networks = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.secured_networks = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.hidden_networks = true;
						WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.unreachable_networks = true;

						SsidFilter = string.Empty;
						VendorFilter = string.Empty;
						Ieee80211Filter = string.Empty;
						ChannelFilter = string.Empty;
						ChannelWidthFilter = string.Empty;
						SecurityFilter = string.Empty;
						AccessPointFilter = string.Empty;
					}

					QueueDeferredRefresh();
					// The filter is applied before ResolveScanMode, so a replay that falls back to
					// Scanning starts with the reset filters already in place.
					ApplyFilter(true);
					ResolveScanMode();
                    UpdateStatusBar2();

					MainWindow2.GetCurrent().RootGrid.Visibility = Visibility.Hidden;
					InfoGrid.Visibility = Visibility.Hidden;

					RestoreSortingAndGrouping();

					EventsEnabled = true;
				}
				catch (Exception ex)
				{
					MessageBox.Show(StringTable.Get(1626807109) + ex.Message.ToString());
					WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
				}
			}
		}

		/// <summary>
		/// Only Replay mode is checked here. Every other mode just gets the interface state set.
		/// </summary>
		private void ResolveScanMode()
		{
			try
			{
				SetInterfaceState(StringTable.Get(1626807135));

				if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Replay)
				{
					// Replay needs a non-empty file name and activation level 2. Otherwise the
					// mode drops back to Scanning, the panels are updated and a band-selection
					// update is queued.
					if (WinFiApp.GetSettingsHost().GetSettings().Scan.FileName != string.Empty && LicenseActivator.ActivationLevel2() == 2)
					{
						// A name ending in one of these three suffixes is treated as a scan file.
						// For example, an existing file of that kind queues OpenScanFile, and a
						// missing one falls back to Scanning.
						if (WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.Get(1626863020)) == true || WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.Get(1626851640)) == true || WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.Get(1626807213)) == true)
						{
							if (File.Exists(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName) == true)
							{
								Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(OpenScanFile));
							}
							else
							{
								WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = AnalyzerMode.Scanning;
								UpdatePanelVisibility();
								QueueBandSelectionUpdate();
							}
						}
						else
						{
							// Any other name is treated as a directory. It replays through
							// RefreshScanFile only when the path lies outside the log folder and
							// the directory exists. Paths inside the log folder fall back to
							// Scanning.
							if (!WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.Contains(WinFiApp.GetLogFolder()))
							{
								if (Directory.Exists(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName) == true)
								{
									Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(RefreshScanFile));
								}
								else
								{
									WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = AnalyzerMode.Scanning;
									UpdatePanelVisibility();
									QueueBandSelectionUpdate();
								}
							}
							else
							{
								WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = AnalyzerMode.Scanning;
								UpdatePanelVisibility();
								QueueBandSelectionUpdate();
							}
						}
					}
					else
					{
						WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = AnalyzerMode.Scanning;
						UpdatePanelVisibility();
						QueueBandSelectionUpdate();
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		/// <summary>
		/// Returns true only when the view state has at least one item. False covers a null list,
		/// an empty list, or an exception.
		/// </summary>
		private bool TryAttachCallbacks(bool subscribe)
		{
			try
			{
				if (WinFiApp.PrefetchRequested)
				{
					Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(new System.Action(delegate
					{
					})));
				}

				if (WinFiApp.GetViewState().Items != null)
				{
					if (WinFiApp.GetViewState().Items.Count() > 0)
					{
						// Four handlers are attached. Removing an interface runs ResetFilters, and
						// adding one runs RefreshScanIfActive.
						WinFiApp.GetViewState().AddStateChanged(new InterfaceListViewModel.StateChangedHandler(this.OnScanStatusChanged));
						WinFiApp.GetViewState().AddItemsChanged(new InterfaceListViewModel.ItemsChangedHandler(this.OnResultsUpdated));
						WinFiApp.GetViewState().AddGuidRemoved(new InterfaceListViewModel.GuidRemovedHandler(_ => this.ResetFilters()));
						WinFiApp.GetViewState().AddGuidAdded(new InterfaceListViewModel.GuidAddedHandler(_ => this.RefreshScanIfActive()));

						if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Scanning)
						{
							// Item events are subscribed only when the caller asks for it and the
							// saved mode is Scanning. Replay and Stopped modes get the handlers
							// but no item subscription.
							if (subscribe == true)
							{
								WinFiApp.GetViewState().SubscribeItemEvents();
							}
						}

						return (true);
					}
				}
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}

			return (false);
		}
        #endregion

        #region Page layout changed
        private void ApplyLayout()
		{
			try
			{
				// Stores the named grids in statics, so static members can reach the info-panel
				// host, layout and row.
				InfoPanelHost = ResultsGrid;
				InfoPanelLayout = ScanSessionGrid;
				InfoPanelRow = InfoPanelRowDefinition;

				// The StatusBarHidden setting picks which of the two path icons shows and
				// collapses StatusGrid. Collapsed, unlike Hidden, frees its layout space.
				StatusBarVisiblePath.Visibility = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.StatusBarHidden == true ? Visibility.Collapsed : Visibility.Visible;
				StatusBarHiddenPath.Visibility = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.StatusBarHidden == true ? Visibility.Visible : Visibility.Collapsed;
				StatusGrid.Visibility = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.StatusBarHidden == true ? Visibility.Collapsed : Visibility.Visible;

				SearchGrid.Visibility = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.ShowSearchBox == true ? Visibility.Visible : Visibility.Collapsed;

				ApplyFilterSettingsVisibility();
				RefreshActivityIndicator();
				ApplyInfoPanelLayout();
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		private void OnInfoPanelDragDelta(object sender, DragDeltaEventArgs e)
		{
			// Marks a resize in progress. The flag is cleared only by the matching DragCompleted
			// handler.
			IsResizing = true;
		}

		private void OnInfoPanelDragCompleted(object sender, DragCompletedEventArgs e)
		{
			try
			{
				// Saves the row's final pixel height so the layout settings can restore it, then
				// queues a refresh for the new size.
				WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height = InfoPanelRow.ActualHeight;
				QueueDeferredRefresh();
			}
			catch
			{ }

			// Placed after the try block, so IsResizing is cleared even when saving the height
			// throws and the exception is swallowed.
			IsResizing = false;
		}

		private void OnFilterPanelDragDelta(object sender, DragDeltaEventArgs e)
		{
			IsResizing = true;
		}

		private void OnFilterPanelDragCompleted(object sender, DragCompletedEventArgs e)
		{
			try
			{
				// Saves the filter panel's final rendered width in the layout settings.
				WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.width = FilterPanelGrid.ActualWidth;
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}

			// Cleared outside the try block, so a failed save still ends the resize state.
			IsResizing = false;
		}

		private void OnSettingsPanelDragDelta(object sender, DragDeltaEventArgs e)
		{
			IsResizing = true;
		}

		private void OnSettingsPanelDragCompleted(object sender, DragCompletedEventArgs e)
		{
			try
			{
				// The settings-panel width is taken from DetailsGrid's rendered width, not from
				// the splitter itself.
				WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.width = DetailsGrid.ActualWidth;
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}

			IsResizing = false;
		}

		private void OnInfoPanelSizeChanged(object sender, SizeChangedEventArgs e)
		{
			try
			{
				// Every size change of the info panel recomputes the sidebar layout.
				ApplySidebarLayout();
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}

		private void OnLayoutSizeChanged(object sender, SizeChangedEventArgs e)
		{
			try
			{
				// The details layout is applied first, then its width is tracked, then the
				// responsive rules run, so each step sees the result of the one before.
				ApplyDetailsLayout();
				TrackDetailsWidth();
				ApplyResponsiveLayout();
			}
			catch (Exception ex)
			{
				WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
			}
		}
        #endregion
    }
}
