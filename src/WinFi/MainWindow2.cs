/*
 * The application's main window. At construction it restores its size, position and tabs from the
 * saved layout, then copies its own bounds back into that layout whenever it is moved or resized
 * in the normal state. Closing does not destroy it: the handler hides it, records each open
 * window's tab host by title, and then either exits the process or stays resident, depending on
 * Prefetcher.usePrefetcher. A Win32 hook listens for a show-instance message that brings the
 * hidden window back. The static IsReady flag blocks layout tracking until the first Loaded event
 * has measured the DPI scale.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace Spectrum.Views
{
    public sealed partial class MainWindow2 : AcrylicWindow
    {
        /// <summary>
        /// Process-wide pointer to the most recently constructed window. OnTogglePrefetcher uses it
        /// as the owner of its dialog.
        /// </summary>
        private static MainWindow2 current = null;
        /// <summary>
        /// The constructor points this at the instance itself.
        /// </summary>
        private MainWindow2 instanceRef = null;
        public static MainWindow2 GetCurrent() => current;
        public static void SetCurrent(MainWindow2 window) { current = window; }
        public MainWindow2 GetInstanceRef() => instanceRef;
        public void SetInstanceRef(MainWindow2 window) { instanceRef = window; }

        /// <summary>
        /// The order matters. MainTabs gets its saved host window before RestoreTabs loads tabs
        /// from it. The layout is applied before the size and location handlers are attached, so
        /// those first assignments are not written back into the settings.
        /// </summary>
        public MainWindow2()
        {
            InitializeComponent();
            SetInstanceRef(this);
            SetCurrent(this);
            // With force false, the icon appears only if no prefetch start is pending or scanning
            // is paused, and only if the tray command is supported.
            ShowTrayIcon(false);
            MainTabs.SetHostWindow(WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main);
            // Makes bindings and converters format values with the user's current culture instead
            // of the WPF default of en-US.
            Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            RestoreWindowLayout();
            // A first estimate only. OnWindowLoaded replaces it with the composition target's
            // scale once a presentation source exists.
            DpiScale = VisualTreeHelper.GetDpi(this).DpiScaleX;
            RestoreTabs();
            Loaded += new RoutedEventHandler(OnWindowLoaded);
            SizeChanged += new SizeChangedEventHandler(OnWindowSizeChanged);
            LocationChanged += new EventHandler(OnWindowLocationChanged);
            TrayIcon.TrayLeftMouseDown += new RoutedEventHandler(OnTrayLeftMouseDown);
            // ApplyWindowSize may already have added OnSourceInitializedMaximize to this event, so
            // both handlers can run when the HWND is created.
            SourceInitialized += new EventHandler(OnWindowSourceInitialized);
            ApplyTint();
            var app = (WinFiApp)Application.Current;
            app.ReloadThemeDictionary();
            StateChanged += new EventHandler(OnWindowStateChanged);
        }
        /// <summary>
        /// Uses BorderMetrics.ResizeBorder() as the border while maximized and zero border
        /// otherwise. It does nothing until IsReady is set.
        /// </summary>
        private void OnWindowStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (MainWindow2.IsReady)
                {
                    if (this.WindowState == WindowState.Maximized)
                    {
                        this.BorderThickness = BorderMetrics.ResizeBorder();
                    }
                    else
                    {
                        this.BorderThickness = new Thickness(0);
                    }
                }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }
        /// <summary>
        /// Marking the feedback as handled stops WPF's default effect of shifting the whole window
        /// when a touch pan reaches the edge of a scrollable area.
        /// </summary>
        private void OnGridManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e) => e.Handled = true;

        /// <summary>
        /// The source tag that every handler in this class passes to WinFiApp.LogException.
        /// </summary>
        private static string LogSource = ResourceStrings.aca(1626812970);
        /// <summary>
        /// Horizontal device pixels per WPF unit, for example 1.5 at 144 DPI.
        /// </summary>
        public double DpiScale = 1d;
        /// <summary>
        /// Static, so it is shared by all instances. It starts false, is set once by OnWindowLoaded
        /// and is never reset here. The state, size and location handlers ignore events until it is
        /// true.
        /// </summary>
        public static bool IsReady = false;

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!MainWindow2.IsReady)
                {
                    // M11 of TransformToDevice is the horizontal scale factor, for example 1.25 at
                    // 120 DPI. It is read before IsReady is raised, so tracking starts only once
                    // the scale is known.
                    this.DpiScale = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice.M11;
                    MainWindow2.IsReady = true;
                }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        /// <summary>
        /// The window is always kept alive: the close is cancelled, and the window and tray icon
        /// are hidden. The remaining steps save the layout and decide between exiting the process
        /// and staying resident.
        /// </summary>
        private void OnWindowClosing(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                Hide();
                HideTrayIcon();
                if (MainWindow2.IsReady)
                {
                    // Both lists are replaced rather than appended to, so closing repeatedly does
                    // not build up duplicate entries.
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main_External = new List<WinFi.helper.WinFi_Window>();
                    WinFiApp.GetSettingsHost().GetSettings().Layout.ExternalToolWindows_Analyzer = new List<WinFi.helper.WinFi_Window>();
                    // Each open window is classified by its Title. The main window's host is
                    // stored as a clone in Window_Main. A detached window with one title goes to
                    // Window_Main_External, and seven other titles all go to
                    // ExternalToolWindows_Analyzer. Windows with any other title are skipped.
                    foreach (Window window in Application.Current.Windows)
                    {
                        if (window.Title == ResourceStrings.aca(1626863490)) { WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main = WinFiApp.GetSettingsHost().CloneWindow(((MainWindow2)window).MainTabs.GetHostWindow()); }
                        else if (window.Title == ResourceStrings.aca(1626812982)) { WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main_External.Add(((DetachedWindow)window).TabHost.GetHostWindow()); }
                        else if (window.Title == ResourceStrings.aca(1626812954)) { WinFiApp.GetSettingsHost().GetSettings().Layout.ExternalToolWindows_Analyzer.Add(((DetachedWindow)window).TabHost.GetHostWindow()); }
                        else if (window.Title == ResourceStrings.aca(1626813038)) { WinFiApp.GetSettingsHost().GetSettings().Layout.ExternalToolWindows_Analyzer.Add(((DetachedWindow)window).TabHost.GetHostWindow()); }
                        else if (window.Title == ResourceStrings.aca(1626813042)) { WinFiApp.GetSettingsHost().GetSettings().Layout.ExternalToolWindows_Analyzer.Add(((DetachedWindow)window).TabHost.GetHostWindow()); }
                        else if (window.Title == ResourceStrings.aca(1626813016)) { WinFiApp.GetSettingsHost().GetSettings().Layout.ExternalToolWindows_Analyzer.Add(((DetachedWindow)window).TabHost.GetHostWindow()); }
                        else if (window.Title == ResourceStrings.aca(1626813100)) { WinFiApp.GetSettingsHost().GetSettings().Layout.ExternalToolWindows_Analyzer.Add(((DetachedWindow)window).TabHost.GetHostWindow()); }
                        else if (window.Title == ResourceStrings.aca(1626813107)) { WinFiApp.GetSettingsHost().GetSettings().Layout.ExternalToolWindows_Analyzer.Add(((DetachedWindow)window).TabHost.GetHostWindow()); }
                        else if (window.Title == ResourceStrings.aca(1626813080)) { WinFiApp.GetSettingsHost().GetSettings().Layout.ExternalToolWindows_Analyzer.Add(((DetachedWindow)window).TabHost.GetHostWindow()); }
                    }
                    // With the prefetcher off, the view state is closed here because the process
                    // is about to exit below.
                    if (!WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher) { WinFiApp.GetViewState().Close(); }
                    // Column widths and sort/grouping are first synced into the view profile. That
                    // profile is then cloned into the saved profiles for the current display mode,
                    // so later edits to the view do not change the saved copy.
                    if (WinFiApp.GetSettingsHost().GetSettings().Profiles.AutoSave)
                    {
                        AnalyzerPage.SyncColumnWidths();
                        AnalyzerPage.SaveSortAndGrouping();
                        WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()] = WinFiApp.GetSettingsHost().CloneProfile(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]);
                    }
                    // A running scan is stopped at close unless Archive.HDD is set.
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Scanning)
                    {
                        if (!WinFiApp.GetSettingsHost().GetSettings().Archive.HDD) { WinFiApp.GetViewState().Stop(); }
                    }
                }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
            // This sits outside the try, so it runs even if saving the layout threw.
            WinFiApp.ResetLogFolder(true);
            // Without the prefetcher, settings are written and the process ends via Shutdown and
            // Environment.Exit, so the write at the end of this method is reached only on the
            // resident path. With the prefetcher, the current scan mode is remembered, scanning is
            // unpaused and the app is marked active while the window stays hidden.
            if (!WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher)
            {
                WinFiApp.GetSettingsHost().WriteSettingsFile();
                HideTrayIcon();
                Application.Current.Shutdown();
                Environment.Exit(0);
            }
            else
            {
                WinFiApp.GetSettingsHost().GetSettings().Prefetcher.AnalyzerMode = WinFiApp.GetSettingsHost().GetSettings().Scan.Mode;
                WinFiApp.ScanPaused = false;
                WinFiApp.SetActive(true);
            }
            WinFiApp.GetSettingsHost().WriteSettingsFile();
        }

        /// <summary>
        /// The hook can be added only once the HWND exists, which is why this runs on
        /// SourceInitialized rather than in the constructor.
        /// </summary>
        private void OnWindowSourceInitialized(object sender, EventArgs e)
        {
            try
            {
                HwndSource src = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
                src.AddHook(new HwndSourceHook(WndProc));
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        /// <summary>
        /// Acts only on NativeMessages.ShowInstanceMessage with wParam 1010 and ignores every other
        /// message. The method always leaves handled false and returns zero, so WPF still processes
        /// every message, including this one.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                if (msg == NativeMessages.ShowInstanceMessage)
                {
                    if ((int)wParam == 1010)
                    {
                        // IsActive is the hidden, resident state that OnWindowClosing sets on the
                        // prefetcher path. Here the window is shown again and that state is
                        // reversed.
                        if (WinFiApp.IsActive())
                        {
                            if ((int)lParam == 2)
                            {
                                if (AppMode.jdm() == 2)
                                {
                                    // When lParam is 2 and AppMode.jdm() returns 2, a file in the
                                    // data folder carries the name of a file to open. Scan and
                                    // prefetcher modes switch to Replay with that name before the
                                    // window is shown.
                                    if (System.IO.File.Exists(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ResourceStrings.aca(1626863035))))
                                    {
                                        var fileName = System.IO.File.ReadAllText(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ResourceStrings.aca(1626863035)));
                                        // The file is deleted right after it is read, so the next
                                        // show message does not switch to replay mode again.
                                        System.IO.File.Delete(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ResourceStrings.aca(1626863035)));
                                        WinFiApp.GetSettingsHost().GetSettings().Prefetcher.AnalyzerMode = WinFi.helper.AnalyzerMode.Replay;
                                        WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = WinFi.helper.AnalyzerMode.Replay;
                                        WinFiApp.GetSettingsHost().GetSettings().Scan.FileName = fileName;
                                    }
                                }
                            }
                            Show();
                            // The first show after a prefetch start re-applies the saved layout
                            // and clears the request. In the installed build, it also starts a
                            // background update check.
                            if (WinFiApp.PrefetchRequested)
                            {
                                RestoreWindowLayout();
                                WinFiApp.PrefetchRequested = false;
                                if (WinFiApp.IsPortable() == false)
                                {
                                    WinFiApp.Session.CheckForUpdatesInBackground(false);
                                }
                            }
                            ShowTrayIcon(true);
                            ShowInTaskbar = true;
                            // The reverse of the close handler's resident settings, which set
                            // ScanPaused to false and active to true.
                            WinFiApp.ScanPaused = true;
                            WinFiApp.SetActive(false);
                        }
                        else
                        {
                            // While the app is not resident, the same lParam 2 and mode 2
                            // combination raises a clear request instead of showing anything.
                            if ((int)lParam == 2)
                            {
                                if (AppMode.jdm() == 2)
                                {
                                    WinFiApp.RaiseClearRequested();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
            handled = false;
            return IntPtr.Zero;
        }

        /// <summary>
        /// Called from the constructor and again from WndProc on the first show after a prefetch
        /// start.
        /// </summary>
        private void RestoreWindowLayout()
        {
            ApplyWindowSize();
        }

        private void ApplyWindowSize()
        {
            DisplayHelper.WorkArea();

            // Default size by mode: 1458×824 when AppMode.jdm() returns 0, 1603×880 when it
            // returns 1, and 1978×1076 for any other value.
            double width = 1978; double height = 1076;
            switch (AppMode.jdm())
            {
                case 0:
                    {
                        width = 1458; height = 824;
                        break;
                    }
                case 1:
                    {
                        width = 1603; height = 880;
                        break;
                    }
            }

            double newWidth = 0;
            double newHeight = 0;
            double left = 0;
            double top = 0;
            // A saved width of 0 means no bounds have been saved. The default size is used if the
            // primary screen is larger in that dimension; otherwise 95% of the screen is used and
            // the window is flagged to maximize. The result is then centred. Example: mode 0 on a
            // 1366×768 screen gives width 1297.7 and height 729.6, left 683 − 648.85 = 34.15, top
            // 384 − 364.8 = 19.2, and maximized set to true.
            if (WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.width == 0)
            {
                bool maximize = false;
                if (System.Windows.SystemParameters.PrimaryScreenWidth > width) { newWidth = width; }
                else { maximize = true; newWidth = System.Windows.SystemParameters.PrimaryScreenWidth * 0.95; }
                if (System.Windows.SystemParameters.PrimaryScreenHeight > height) { newHeight = height; }
                else { maximize = true; newHeight = System.Windows.SystemParameters.PrimaryScreenHeight * 0.95; }
                left = System.Windows.SystemParameters.PrimaryScreenWidth / 2 - newWidth / 2;
                top = System.Windows.SystemParameters.PrimaryScreenHeight / 2 - newHeight / 2;
                WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.maximized = maximize;
            }
            else
            {
                newWidth = WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.width;
                newHeight = WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.height;
                left = WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.left;
                top = WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.top;
                var virtualwidth = System.Windows.SystemParameters.VirtualScreenWidth;
                var virtualheight = System.Windows.SystemParameters.VirtualScreenHeight;
                // The saved rectangle is replaced by the centred default when its right or bottom
                // edge lies beyond the virtual screen's width or height, or at or before its left
                // or top edge. Example: left 2000 plus width 1458 gives 3458, which exceeds a
                // single 1920-wide virtual screen, so the window is re-centred on the primary
                // screen.
                if (((left + newWidth) > virtualwidth) || ((top + newHeight) > virtualheight) || ((left + newWidth) <= System.Windows.SystemParameters.VirtualScreenLeft) || ((top + newHeight) <= System.Windows.SystemParameters.VirtualScreenTop))
                {
                    bool maximize = false;
                    if (System.Windows.SystemParameters.PrimaryScreenWidth > width) { newWidth = width; }
                    else { maximize = true; newWidth = System.Windows.SystemParameters.PrimaryScreenWidth * 0.95; }
                    if (System.Windows.SystemParameters.PrimaryScreenHeight > height) { newHeight = height; }
                    else { maximize = true; newHeight = System.Windows.SystemParameters.PrimaryScreenHeight * 0.95; }
                    left = System.Windows.SystemParameters.PrimaryScreenWidth / 2 - newWidth / 2;
                    top = System.Windows.SystemParameters.PrimaryScreenHeight / 2 - newHeight / 2;
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.maximized = maximize;
                }
            }
            Width = newWidth;
            Height = newHeight;
            Left = left;
            Top = top;
            // Forces a layout pass so the new bounds take effect before WindowState is changed.
            this.UpdateLayout();
            if (WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.maximized)
            {
                // Maximizing needs a window handle. When this is called from the constructor there
                // is none yet, so maximizing is deferred to SourceInitialized.
                if (new WindowInteropHelper(this).Handle == IntPtr.Zero) { SourceInitialized += new EventHandler(OnSourceInitializedMaximize); }
                else { WindowState = WindowState.Maximized; }
            }
            else
            {
                WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// Only normal-state bounds are recorded, so a maximized or minimized size never overwrites
        /// the bounds that are restored at the next start. The location handler below does the same
        /// for moves that do not change the size.
        /// </summary>
        private void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (MainWindow2.IsReady)
            {
                try
                {
                    if (this.WindowState == WindowState.Normal)
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.left = this.Left;
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.top = this.Top;
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.width = this.ActualWidth;
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.height = this.ActualHeight;
                    }
                }
                catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
            }
        }
        private void OnWindowLocationChanged(object sender, EventArgs e)
        {
            if (MainWindow2.IsReady)
            {
                try
                {
                    if (this.WindowState == WindowState.Normal)
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.left = this.Left;
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.top = this.Top;
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.width = this.ActualWidth;
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.WindowState.height = this.ActualHeight;
                    }
                }
                catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
            }
        }

        /// <summary>
        /// CurrentTab is set to the same resource string that OnWindowClosing compares against to
        /// recognise the main window. Each window saved in Window_Main_External is then recreated
        /// as a DetachedWindow and shown. The analyzer tool window list is not reopened here.
        /// </summary>
        private void RestoreTabs()
        {
            try
            {
                WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main.CurrentTab = ResourceStrings.aca(1626863490);
                MainTabs.LoadTabsFromWindow();
                foreach (var hostWindow in WinFiApp.GetSettingsHost().GetSettings().Layout.Window_Main_External)
                {
                    var detached = new DetachedWindow(hostWindow);
                    detached.Show();
                }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        /// <summary>
        /// Routes by a substring test against two resource strings, and the first string is checked
        /// first, so a name found in both goes to the info panel. An empty name matches the first
        /// string. A null name throws inside Contains, and the exception is logged. A name found in
        /// neither string is ignored.
        /// </summary>
        public void ShowTab(ObservableCollection<WinFi.helper.WinFiTab> tabs, string name)
        {
            try
            {
                if (ResourceStrings.aca(1626813162).Contains(name)) { AnalyzerPage.Instance.ShowInfoPanel(tabs, name); }
                else if (ResourceStrings.aca(1626813140).Contains(name)) { MainTabs.AddTabs(tabs, name); }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }
        public void LoadTabs(ObservableCollection<WinFi.helper.WinFiTab> tabs, string name)
        {
            try
            {
                AnalyzerPage.Instance.ShowInfoPanel(tabs, name);
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        public void AddTabsToHost(ObservableCollection<WinFi.helper.WinFiTab> tabs, string name)
        {
            try
            {
                MainTabs.AddTabs(tabs, name);
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        /// <summary>
        /// Drag and mouse events are forwarded to MainTabs' partner control except while the
        /// pointer is over ProgressHost. The two handlers below follow the same rule.
        /// </summary>
        private void OnTabDragOver(object sender, DragEventArgs e)
        {
            try
            {
                if (!AnalyzerPage.Instance.ProgressHost.IsMouseOver) { MainTabs.GetPartnerControl().OnTabDrop(sender, e); }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }
        private void OnTabMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (!AnalyzerPage.Instance.ProgressHost.IsMouseOver) { MainTabs.GetPartnerControl().OnTabMouseMove(sender, e); }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }
        private void OnTabMouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (!AnalyzerPage.Instance.ProgressHost.IsMouseOver) { MainTabs.GetPartnerControl().OnTabMouseDown(sender, e); }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        public Visibility GetPanelVisibility()
        {
            var visibility = MainTabs.GetContentVisibility();
            return visibility;
        }
        /// <summary>
        /// Sets the visibility only when it actually changes.
        /// </summary>
        public void SetPanelVisibility(Visibility visibility)
        {
            if (MainTabs.GetContentVisibility() != visibility) { MainTabs.SetContentVisibility(visibility); }
        }

        public Visibility GetInfoVisibility() =>
            AnalyzerPage.Instance.ProgressHost.GetContentVisibility();

        /// <summary>
        /// Showing the info panel remembers whether ResultsGrid was collapsed. If it was, the grid
        /// is opened at the saved info panel height, the session grid is confined to row 0 and
        /// BandToggleC is activated. Hiding the panel undoes this only if the grid was collapsed
        /// when it was shown; the session grid then spans three rows again.
        /// </summary>
        public void SetInfoVisibility(Visibility visibility)
        {
            if (AnalyzerPage.Instance.ProgressHost.GetContentVisibility() != visibility)
            {
                if (visibility == Visibility.Visible)
                {
                    SavedResultsVisibility = AnalyzerPage.Instance.ResultsGrid.Visibility;
                    if (AnalyzerPage.Instance.ResultsGrid.Visibility == Visibility.Collapsed)
                    {
                        AnalyzerPage.Instance.InfoPanelRowDefinition.Height = new GridLength(WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height, GridUnitType.Pixel);
                        AnalyzerPage.Instance.ResultsGrid.Visibility = Visibility.Visible;
                        AnalyzerPage.Instance.ScanSessionGrid.SetValue(Grid.RowProperty, 0);
                        AnalyzerPage.Instance.ScanSessionGrid.SetValue(Grid.RowSpanProperty, 1);
                        AnalyzerPage.Instance.BandToggleC.Active = true;
                    }
                }
                else
                {
                    if (SavedResultsVisibility == Visibility.Collapsed)
                    {
                        if (AnalyzerPage.Instance.ResultsGrid.Visibility == Visibility.Visible)
                        {
                            AnalyzerPage.Instance.ResultsGrid.Visibility = Visibility.Collapsed;
                            AnalyzerPage.Instance.ScanSessionGrid.SetValue(Grid.RowProperty, 0);
                            AnalyzerPage.Instance.ScanSessionGrid.SetValue(Grid.RowSpanProperty, 3);
                            AnalyzerPage.Instance.BandToggleC.Active = false;
                        }
                    }
                }
                AnalyzerPage.Instance.ProgressHost.SetContentVisibility(visibility);
            }
        }

        /// <summary>
        /// The icon is assigned only when no IconSource is set, so an icon source set elsewhere is
        /// kept.
        /// </summary>
        public void ShowTrayIcon(bool force)
        {
            try
            {
                if (WinFiApp.IsSupportedCommand(ResourceStrings.aca(1626863124)) == true)
                {
                    if (WinFiApp.PrefetchRequested == false || WinFiApp.ScanPaused || force)
                    {
                        if (TrayIcon.IconSource == null) { TrayIcon.Icon = IconLoader.AppIcon(); }
                        if (TrayIcon != null) { TrayIcon.Visibility = System.Windows.Visibility.Visible; }
                    }
                }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        public void HideTrayIcon()
        {
            try
            {
                if (TrayIcon != null)
                {
                    TrayIcon.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        /// <summary>
        /// The menu is rebuilt on every click, so the check marks reflect the current settings. The
        /// autostart item is enabled only while the prefetcher is on. The Closed handler is added
        /// with handledEventsToo true, and OnContextMenuClosed removes it again.
        /// </summary>
        private void OnTrayLeftMouseDown(object sender, RoutedEventArgs e)
        {
            try
            {
                TrayIcon.ContextMenu.Items.Clear();
                var prefetcherItem = new MenuItem();
                prefetcherItem.IsCheckable = true;
                prefetcherItem.IsChecked = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher;
                prefetcherItem.Header = ResourceStrings.aca(1626812728);
                prefetcherItem.Height = 32;
                prefetcherItem.Tag = ResourceStrings.aca(1626812699);
                prefetcherItem.Click += new RoutedEventHandler(OnTogglePrefetcher);
                TrayIcon.ContextMenu.Items.Add(prefetcherItem);
                var autostartItem = new MenuItem();
                autostartItem.IsEnabled = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher;
                autostartItem.IsCheckable = true;
                autostartItem.IsChecked = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.loadPrefetcherWithWindows;
                autostartItem.Header = ResourceStrings.aca(1626812778);
                autostartItem.Height = 32;
                autostartItem.Tag = ResourceStrings.aca(1626862940);
                autostartItem.Click += new RoutedEventHandler(OnToggleAutostart);
                TrayIcon.ContextMenu.Items.Add(autostartItem);
                TrayIcon.ContextMenu.Items.Add(new Separator());
                var exitItem = new MenuItem();
                exitItem.Header = ResourceStrings.aca(1626812751);
                exitItem.Height = 32;
                exitItem.Icon = new System.Windows.Shapes.Path
                {
                    Fill = Brushes.White,
                    Stretch = Stretch.Uniform,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center,
                    Data = Geometry.Parse(ResourceStrings.aca(1626812843))
                };
                exitItem.Tag = ResourceStrings.aca(1626814051);
                exitItem.Click += new RoutedEventHandler(OnExit);
                TrayIcon.ContextMenu.Items.Add(exitItem);
                TrayIcon.ContextMenu.AddHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(OnContextMenuClosed), true);
                TrayIcon.ContextMenu.PlacementTarget = TrayIcon;
                TrayIcon.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        /// <summary>
        /// Changing the prefetcher setting takes effect only after a restart. After confirmation in
        /// the modal dialog, the setting is flipped, written to disk and the process exits. The
        /// answer is read from MessageDialog's static result once ShowDialog returns.
        /// </summary>
        private void OnTogglePrefetcher(object sender, RoutedEventArgs e)
        {
            try
            {
                MessageDialog check = new MessageDialog(DialogStyle.WindowPopUp, ResourceStrings.aca(1626814079), ResourceStrings.aca(1626814033));
                check.Owner = GetCurrent();
                check.ShowDialog();
                if (MessageDialog.GetResult() == ConfirmResult.Yes)
                {
                    WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher = !WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher;
                    WinFiApp.GetSettingsHost().WriteSettingsFile();
                    HideTrayIcon();
                    Application.Current.Shutdown();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        /// <summary>
        /// Unlike the prefetcher toggle, this change is saved immediately and needs no restart.
        /// </summary>
        private void OnToggleAutostart(object sender, RoutedEventArgs e)
        {
            try
            {
                WinFiApp.GetSettingsHost().GetSettings().Prefetcher.loadPrefetcherWithWindows = !WinFiApp.GetSettingsHost().GetSettings().Prefetcher.loadPrefetcherWithWindows;
                WinFiApp.GetSettingsHost().WriteSettingsFile();
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }
        
        private void OnExport(object sender, RoutedEventArgs e)
        {
            try
            {
                Dialogs.ExportNetworks();
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        /// <summary>
        /// The real exit path, unlike the close handler, which only hides the window. Settings are
        /// written before Close. Environment.Exit ends the process even if foreground threads are
        /// still running.
        /// </summary>
        private void OnExit(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Hide();
                TrayIcon.Dispose();
                WinFiApp.GetSettingsHost().WriteSettingsFile();
                Close();
                Application.Current.Shutdown();
                Environment.Exit(0);
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        private void OnContextMenuClosed(object sender, RoutedEventArgs e)
        {
            try
            {
                ContextMenu cm = sender as ContextMenu;
                if (cm != null)
                {
                    // A new delegate with the same target and method is equal to the one added, so
                    // this removes the handler added in OnTrayLeftMouseDown.
                    cm.RemoveHandler(ContextMenu.ClosedEvent, new RoutedEventHandler(OnContextMenuClosed));
                }
            }
            catch (Exception ex) { WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex); }
        }

        /// <summary>
        /// The deferred maximize that ApplyWindowSize registers when it runs before the window has
        /// a handle.
        /// </summary>
        private void OnSourceInitializedMaximize(object sender, EventArgs e)
        {
            WindowState = WindowState.Maximized;
        }


        #region Fields

        /// <summary>
        /// ResultsGrid's visibility from just before the info panel was shown. Its default value is
        /// Visible, so hiding the panel without a prior show leaves the grid unchanged.
        /// </summary>
        public System.Windows.Visibility SavedResultsVisibility;

        #endregion Fields        

    }

}
