/*
 * Handles the analyzer page's move between network selections and the start of live scanning or
 * file replay, plus a startup page that defers work to a one-shot timer. ApplyNetworkSelection
 * saves the selected network's hash and the current scan mode into settings, unhooks the result
 * and status handlers, stops monitoring and empties the grid. DetachNetworkHandlers also
 * unsubscribes item events and passes null to SetViewState. After a network task completes,
 * OnNetworkTaskCompleted initializes the view state and queues OnDispatcherReady on the UI
 * dispatcher, which reinstalls the grid filter and tries to attach callbacks. StartAnalysis
 * restores the saved scan mode and either replays a file or folder or scans, falling back to
 * scanning when the replay source cannot be used.
 */
using Syncfusion.UI.Xaml.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WinFi;
using WinFi.helper;
using WinFi.Shared.MVVM;

namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// The hash goes to SelectedNetworkHash in live modes and to SelectedSessionNetworkHash in
        /// Replay, so a replay selection does not overwrite the live one; with no context or no
        /// network, both are reset to 0.
        /// </summary>
        void ApplyNetworkSelection()
        {
            WifiScanPage.RefreshViewModel();

            RuntimeContext context = WinFiApp.GetRuntimeContext();

            bool isNetNotNull = context != null && context.Network != null;
            if (isNetNotNull)
                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != WinFi.helper.AnalyzerMode.Replay)
                    WinFiApp.GetSettingsHost().GetSettings().Prefetcher.SelectedNetworkHash = WinFiApp.GetRuntimeContext().Network.HashCode;
                else WinFiApp.GetSettingsHost().GetSettings().Prefetcher.SelectedSessionNetworkHash = WinFiApp.GetRuntimeContext().Network.HashCode;
            else
            {
                WinFiApp.GetSettingsHost().GetSettings().Prefetcher.SelectedNetworkHash = 0;
                WinFiApp.GetSettingsHost().GetSettings().Prefetcher.SelectedSessionNetworkHash = 0;
            }
            // Handlers are removed only when a current session exists; StopMonitoring is called in
            // either case.
            bool hasSession = WinFiApp.GetViewState()?.Current != null; if (hasSession)
            {
                WinFiApp.GetViewState().RemoveItemsChanged(OnResultsUpdated);
                WinFiApp.GetViewState().RemoveStateChanged(OnScanStatusChanged);
            }
            WinFiApp.GetViewState().StopMonitoring();

            // The current scan mode is copied into the prefetcher settings and written to the
            // settings file, so StartAnalysis can restore it later.
            WinFiApp.GetSettingsHost().GetSettings().Prefetcher.AnalyzerMode = WinFiApp.GetSettingsHost().GetSettings().Scan.Mode;
            WinFiApp.GetSettingsHost().WriteSettingsFile();

            // Clearing the data and removing the filter leaves the grid empty and unfiltered until
            // OnDispatcherReady or StartAnalysis sets MatchesFilter again.
            DataSource.ClearAll();
            DataGrid.View.Filter = null;
        }
        void DetachNetworkHandlers()
        {
            bool hasSession = WinFiApp.GetViewState()?.Current != null;
            if (hasSession)
            {
                WinFiApp.GetViewState().RemoveItemsChanged(OnResultsUpdated);
                WinFiApp.GetViewState().RemoveStateChanged(OnScanStatusChanged);
                WinFiApp.GetViewState().UnsubscribeItemEvents();
            }

            WinFiApp.SetViewState(null);
        }
        /// <summary>
        /// The grid and control work is posted to the application dispatcher at Background
        /// priority, so it runs on the UI thread after pending higher-priority work, not in this
        /// continuation.
        /// </summary>
        void OnNetworkTaskCompleted(Task t)
        {
            WinFiApp.GetViewState().Initialize();
            WinFiApp.GetViewState().RemoveStaleSshConfigs();

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, () => OnDispatcherReady());
        }
        void OnDispatcherReady()
        {
            // The view can be null before the grid has built it, so the filter is set only when a
            // view exists.
            bool hasView = DataGrid.View != null; if (hasView)
                DataGrid.View.Filter = MatchesFilter;

            // TryAttachCallbacks(true) picks the path: if it fails, the scanning status is shown;
            // if it succeeds, the page is unpaused, events are disabled and the filters are reset.
            var isAttached = TryAttachCallbacks(true);
            if (!isAttached)
            {
                ShowScanningStatus();
            }
            else
            {
                IsPaused = false; EventsEnabled = false;
                ResetFilters();
            }
        }
        /// <summary>
        /// The order matters: services are activated and the status text is reset, the saved mode
        /// is restored, scanning is marked paused, and the network watcher is restarted before
        /// callbacks are attached.
        /// </summary>
        void StartAnalysis()
        {
            SetServicesActive(true);

            statusBars.Radios = StringTable.aca(1626849267);
            statusBars.AnalyzerStatusBar.Frame_Count = StringTable.aca(1626849267);
            statusBars.AnalyzerStatusBar.Session_Scan = StringTable.aca(1626849267);
            statusBars.AnalyzerStatusBar.Session_Length = StringTable.aca(1626842558);
            statusBars.AnalyzerStatusBar.ScanCount_Visibility = false;

            // Restores the mode that ApplyNetworkSelection saved, so the branch below follows the
            // mode that was active when the selection was applied.
            WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.AnalyzerMode;

            WinFiApp.ScanPaused = true;
            bool hasView = DataGrid.View != null; if (hasView)
                DataGrid.View.Filter = MatchesFilter;

            WinFiApp.GetViewState().RestartNetworkWatcher();

            MainWindow2.GetCurrent().RootGrid.Visibility = Visibility.Hidden;

            // If attaching fails, only the scanning status is shown, and neither replay nor
            // scanning is started.
            var isAttached = this.TryAttachCallbacks(false);
            if (!isAttached)
            {
                ShowScanningStatus();
            }
            else
            {
                // Replay falls back to Scanning, with a band selection update and StartScan, in
                // these cases: the file name is empty; it has one of the four recognised endings
                // but the file is missing; it contains the log folder without such an ending; or
                // it is not an existing directory.
                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Replay)
                {
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.FileName != string.Empty)
                    {
                        // Four suffix checks, each against a StringTable string, select the file
                        // branch; any other name is treated as a possible directory path.
                        if (WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.aca(1626863020))
                        || WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.aca(1626851640))
                        || WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.aca(1626851636))
                        || WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.EndsWith(StringTable.aca(1626851586)))
                        {
                            bool isExist = System.IO.File.Exists(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName);
                            if (isExist)
                            {
                                // After replay starts, the tab named by a StringTable entry is
                                // selected and the buttons are set with SetButtonStates(false).
                                StartReplay(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName);

                                MainWindow2.GetCurrent().MainTabs.GetPartnerControl().SelectTabByName(StringTable.aca(1626863490));

                                SetButtonStates(false);
                            }
                            else
                            {
                                WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = WinFi.helper.AnalyzerMode.Scanning;

                                QueueBandSelectionUpdate(); StartScan();
                            }
                        }
                        else
                        {
                            // A name that contains the log folder path but has no recognised
                            // ending is never replayed, even if it is a directory; it goes
                            // straight to Scanning.
                            if (!WinFiApp.GetSettingsHost().GetSettings().Scan.FileName.Contains(WinFiApp.GetLogFolder()))
                            {
                                // check if the entered filename is a a path
                                bool isExist = System.IO.Directory.Exists(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName);
                                if (isExist)
                                {
                                    StartReplay(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName);

                                    MainWindow2.GetCurrent().MainTabs.GetPartnerControl().SelectTabByName(StringTable.aca(1626863490));

                                    SetButtonStates(false);
                                }
                                else
                                {
                                    WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = WinFi.helper.AnalyzerMode.Scanning;

                                    QueueBandSelectionUpdate(); StartScan();
                                }
                            }
                            else
                            {
                                WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = WinFi.helper.AnalyzerMode.Scanning;

                                QueueBandSelectionUpdate(); StartScan();
                            }
                        }
                    }
                    else
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = WinFi.helper.AnalyzerMode.Scanning;

                        QueueBandSelectionUpdate(); StartScan();
                    }

                    // Panel visibility is refreshed after both replay and fallback, so it matches
                    // whichever mode was just chosen.
                    UpdatePanelVisibility();
                }
                else if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Scanning)
                {
                    WinFiApp.GetViewState().RestartNetworkWatcher();

                    // A new timer is created each time this branch runs and fires every 50 ms;
                    // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI
                    // thread.
                    RefreshTimer = new System.Timers.Timer();
                    RefreshTimer.Interval = 50;
                    RefreshTimer.Elapsed += new ElapsedEventHandler(OnScanTimerElapsed);
                    RefreshTimer.Start();
                }
            }
        }
        /// <summary>
        /// Returns the page to an empty state: counters, the last-seen map, the grid data and the
        /// runtime network are cleared, services are turned off and item events are resubscribed,
        /// and then band selection and panels are refreshed.
        /// </summary>
        void ResetAnalysis()
        {
            statusBars.Radios = StringTable.aca(1626849267);
            statusBars.AnalyzerStatusBar.Frame_Count = StringTable.aca(1626849267);
            statusBars.AnalyzerStatusBar.Session_Scan = StringTable.aca(1626849267);

            FrameCount = 0;
            LastSeenTimes = new System.Collections.Generic.Dictionary<int, DateTime>();

            DataSource.ClearAll();

            SetServicesActive(false);

            WinFiApp.GetRuntimeContext().Network = null;
            WinFiApp.GetViewState().SubscribeItemEvents();

            QueueBandSelectionUpdate(); UpdatePanelVisibility();
        }
    }

    public sealed partial class StartupPage : System.Windows.Controls.Page
    {
        /// <summary>
        /// Sets Language from the current thread's culture, so WPF formatting in bindings follows
        /// the user's locale instead of the default en-US.
        /// </summary>
        public StartupPage()
        {
            InitializeComponent();

            this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            Loaded += new RoutedEventHandler(OnStartupPageLoaded);
        }

        static string logSource = StringTable.aca(1626796464);
        /// <summary>
        /// Because IsStartupDone is static, startup work runs only on a load where it is still
        /// false, across all page instances; it becomes true only after RunStartupTasks returns
        /// without throwing.
        /// </summary>
        static public bool IsStartupDone = false;
        static DispatcherTimer startupTimer = new DispatcherTimer();

        private void OnStartupPageLoaded(object sender, RoutedEventArgs e)
        {
            bool isFirstLoad = !IsStartupDone;
            if (isFirstLoad)
            {
                try
				{
					WinFiApp tool = (WinFiApp)Application.Current;
					tool.ReloadThemeDictionary();

					// A 50 ms DispatcherTimer delays the startup work until after the Loaded
					// handler returns, and its tick still runs on the UI thread.
					startupTimer.Interval = new TimeSpan(0, 0, 0, 0, 50);
					startupTimer.Tick += new EventHandler(OnStartupTimerTick);
					startupTimer.Start();
				}
				catch (Exception ex)
                {
                    // Exceptions from the theme reload or the timer setup are logged with
                    // logSource and the caller name instead of propagating.
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// The timer is stopped first so the tick runs once; if RunStartupTasks throws,
        /// IsStartupDone stays false and the exception is logged.
        /// </summary>
        private void OnStartupTimerTick(object sender, object e)
        {
            try
            {
                startupTimer.Stop();
                RunStartupTasks();

                IsStartupDone = true;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        void RunStartupTasks()
        {
            try
            {
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        static public void Preload()
        {

        }
    }
}
