/*
 * Hosts tabs detached from the main window in a separate window, tied to a WinFi_Window model
 * through tabControl's host window. The constructor binds the model, sizes the window from the
 * model's stored bounds and loads its tabs before it subscribes to window events. After that, size
 * and location changes are written back to the model, scaled by the main window's DpiScale. String
 * commands and tab events from the tab control close, hide and show the window and set its title,
 * while mouse and drag events are forwarded to the partner control. On close the tabs go back to
 * AnalyzerPage's info panel unless CloseWithoutRestore was used.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinFi.helper;
namespace Spectrum.Views
{
    public sealed partial class DetachedWindow : AcrylicWindow
    {
        /// <summary>
        /// Tag for the LogException calls in this class.
        /// </summary>
        private static string className = StringTable.Get(1626818895/*MainWindow.xaml.cs*/);
        #region Instance Methods
        #region Load Settings

        public DetachedWindow(WinFi.helper.WinFi_Window model)
        {
            this.InitializeComponent();
            // WPF elements default to an en-US Language; using the thread's culture makes bindings
            // and converters in this window format with the user's culture.
            this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);

            // The window stores a reference to itself, which GetWindowReference returns.
            this.SetWindowReference(this);
            // Each new instance replaces the static current window; OnClosed does not clear it, so
            // GetCurrent can return a window that has already closed.
            SetCurrent(this);

            // Must come before RestoreWindowBounds and InitializeTabs, because both read the host
            // window set here.
            this.tabControl.SetHostWindow(model);

            // Bounds are restored before any window event handler is attached, so the handlers
            // store bounds only for changes raised after these calls.
            this.RestoreWindowBounds();
            this.InitializeTabs();

            // Attach events before loading!
            this.SizeChanged += this.OnSizeChanged;
            this.LocationChanged += this.OnLocationChanged;
            this.Activated += this.OnActivated;
            this.Closed += this.OnClosed;
            this.Deactivated += this.OnDeactivated;
            this.Loaded += this.OnLoaded;
        }

        #region Current
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static DetachedWindow current = null;
        public static DetachedWindow GetCurrent()
        {
            return current;
        }
        public static void SetCurrent(DetachedWindow value)
        {
            current = value;
        }
        #endregion
        #region WindowReference
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DetachedWindow windowReference = null;
        public DetachedWindow GetWindowReference()
        {
            return windowReference;
        }
        public void SetWindowReference(DetachedWindow value)
        {
            windowReference = value;
        }
        #endregion

        private bool loaded = false;
        /// <summary>
        /// True by default; CloseWithoutRestore clears it for a single close, and OnClosed sets it
        /// back to true afterwards.
        /// </summary>
        private bool restoreTabsOnClose = true;

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.loaded = true;
        }

        private void OnDeactivated(object sender, EventArgs e)
        {
        }

        public void CloseWithoutRestore()
        {
            this.restoreTabsOnClose = false;
            this.Close();
        }

        private void OnClosed(object sender, EventArgs e)
        {
            try
            {
                if (restoreTabsOnClose)
                {
                    // Passes the host window's tabs and current tab to AnalyzerPage, which shows
                    // them again in its info panel.
                    AnalyzerPage.Instance.ShowInfoPanel(this.tabControl.GetHostWindow().Tabs, this.tabControl.GetHostWindow().CurrentTab);
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
            restoreTabsOnClose = true;
        }

        private void OnActivated(object sender, EventArgs e)
        {
            // Set on every activation and never reset in this class, so the window stays above
            // other windows once it has been activated.
            this.Topmost = true;
        }
        #endregion

        #region Load Window
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Only bounds in the normal state are stored, so maximizing or minimizing does not
                // overwrite the saved size and position. Example: a Left of 100 with a DpiScale of
                // 1.5 is stored as 150, and RestoreWindowBounds divides it back to 100.
                if (WindowState == System.Windows.WindowState.Normal)
                {
                    this.tabControl.GetHostWindow().WindowState.left = Left * MainWindow2.GetCurrent().DpiScale;
                    this.tabControl.GetHostWindow().WindowState.top = Top * MainWindow2.GetCurrent().DpiScale;
                    this.tabControl.GetHostWindow().WindowState.width = this.ActualWidth * MainWindow2.GetCurrent().DpiScale;
                    this.tabControl.GetHostWindow().WindowState.height = this.ActualHeight * MainWindow2.GetCurrent().DpiScale;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        private void OnLocationChanged(object sender, EventArgs e)
        {
            try
            {
                // Writes the same four values as OnSizeChanged, so a move on its own also updates
                // the stored size.
                if (WindowState == System.Windows.WindowState.Normal)
                {
                    this.tabControl.GetHostWindow().WindowState.left = Left * MainWindow2.GetCurrent().DpiScale;
                    this.tabControl.GetHostWindow().WindowState.top = Top * MainWindow2.GetCurrent().DpiScale;
                    this.tabControl.GetHostWindow().WindowState.width = this.ActualWidth * MainWindow2.GetCurrent().DpiScale;
                    this.tabControl.GetHostWindow().WindowState.height = this.ActualHeight * MainWindow2.GetCurrent().DpiScale;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }


        #endregion

        #region OnManipulationBoundaryFeedback
        private void OnManipulationBoundaryFeedback(object sender, System.Windows.Input.ManipulationBoundaryFeedbackEventArgs e)
        {
            try
            {
                // Marking the event handled stops WPF's default boundary feedback, which shifts
                // the whole window when a touch manipulation goes past the edge of a scrolling
                // area.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region functions

        #region RestoreWindowBounds
        private void RestoreWindowBounds()
        {
            try
            {
                // This is the inverse of the scaling in OnSizeChanged: stored values are divided
                // by the main window's DpiScale back into WPF units. If MainWindow2.GetCurrent()
                // returns no window, the resulting exception is logged and no bound is set.
                this.Width = this.tabControl.GetHostWindow().WindowState.width / MainWindow2.GetCurrent().DpiScale;
                this.Height = this.tabControl.GetHostWindow().WindowState.height / MainWindow2.GetCurrent().DpiScale;

                this.Top = this.tabControl.GetHostWindow().WindowState.top / MainWindow2.GetCurrent().DpiScale;
                this.Left = this.tabControl.GetHostWindow().WindowState.left / MainWindow2.GetCurrent().DpiScale;

                // Forces a layout pass so the new size is applied before the tabs load.
                this.UpdateLayout();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion


        #region InitializeTabs
        private void InitializeTabs()
        {
            try
            {
                // The tabs come from the host window model set in the constructor, and the title
                // shows that model's CurrentTab.
                tabControl.LoadTabsFromWindow();

                this.Title = StringTable.Get(1626818901/*Networks - */) + this.tabControl.GetHostWindow().CurrentTab;

                this.tabControl.AddStatusChangedHandler(new DraggableTabControl.StatusChangedHandler(this.OnCommandReceived));
                this.tabControl.AddPositionChangedHandler(new DraggableTabControl.PositionChangedHandler(this.OnPositionChanged));
                this.tabControl.AddTabSelectedHandler(new DraggableTabControl.TabSelectedHandler(OnTabSelected));
                this.tabControl.SelectionChanged += this.OnTabSelectionChanged;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region RefreshTabs
        public void RefreshTabs()
        {
            try
            {
                // Each tab whose name equals one of these string-table names triggers that page's
                // static refresh; tabs with other names are skipped.
                foreach (WinFiTab tab in this.tabControl.GetHostWindow().Tabs)
                {
                    if (tab.Name == StringTable.Get(1626863596/*Networks*/))
                        SpectrumSettingsPage.RequestRefresh(true);
                    else if (tab.Name == StringTable.Get(1626863613/*Throughput*/))
                        WifiScanPage.RefreshFromNetwork(true);
                    else if (tab.Name == StringTable.Get(1626863564/*Graphs*/))
                        DiagnosticsGate.RefreshPage();
                    else if (tab.Name == StringTable.Get(1626863578/*History*/))
                        LogTabActions.RefreshPage();
                    else if (tab.Name == StringTable.Get(1626863146/*Scanner*/))
                        GraphSettingsPage.RefreshPage();
                    else if (tab.Name == StringTable.Get(1626862996/*Info*/))
                        HostEditPage.RefreshTabs();
                    else if (tab.Name == StringTable.Get(1626863074/*Filters*/))
                        StartupPage.RefreshPage();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OnTabSelectionChanged
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The selected item is hard cast to WinFiTab; any other type throws, the exception
                // is logged and the title stays unchanged.
                if (this.tabControl.SelectedItem != null)
                    this.Title = StringTable.Get(1626818901/*Networks - */) + ((WinFiTab)this.tabControl.SelectedItem).Name;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OnPositionChanged
        private void OnPositionChanged(double left, double top)
        {
            try
            {
                // Coordinates from the tab control are applied directly as WPF units, with no
                // DpiScale division.
                this.Left = left;
                this.Top = top;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OnCommandReceived
        private void OnCommandReceived(string command)
        {
            try
            {
                // Commands are compared with string-table entries in order: the first closes the
                // window without returning the tabs, the second closes it and returns them through
                // OnClosed, and unmatched commands are ignored.
                if (command == StringTable.Get(1626851852/*CloseManual*/))
                {
                    this.CloseWithoutRestore();
                }
                else if (command == StringTable.Get(1626818976/*Close*/))
                {
                    this.Close();
                }
                else if (command == StringTable.Get(1626851909/*UpdateTitle*/))
                {
                    // This title uses the CurrentTab of the partner control's host window, not
                    // this window's own.
                    this.Title = StringTable.Get(1626818901/*Networks - */) + this.tabControl.GetPartnerControl().GetHostWindow().CurrentTab;
                }
                else if (command == StringTable.Get(1626851882/*Hide*/))
                {
                    this.Hide();
                }
                else if (command == StringTable.Get(1626851901/*Show*/))
                {
                    this.Show();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OnTabSelected
        private void OnTabSelected(string title)
        {
            try
            {
                this.Title = title;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region LoadTabs
        public void LoadTabs(ObservableCollection<WinFiTab> Tabs, string CurrentTab)
        {
            try
            {
                this.tabControl.AddTabs(Tabs, CurrentTab);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OnTabDragOver
        private void OnTabDragOver(object sender, DragEventArgs e)
        {
            try
            {
                // Drag-over, mouse-move and mouse-down events on tabs are all forwarded to the
                // partner control, so its handlers also process the tabs in this window.
                this.tabControl.GetPartnerControl().OnTabDrop(sender, e);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OnTabMouseMove
        private void OnTabMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.tabControl.GetPartnerControl().OnTabMouseMove(sender, e);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region OnTabMouseLeftButtonDown
        private void OnTabMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.tabControl.GetPartnerControl().OnTabMouseDown(sender, e);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(className, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region Content Visibility
        public System.Windows.Visibility GetContentVisibility()
        {
            var retVal = this.tabControl.GetContentVisibility();
            return retVal;
        }
        public void SetContentVisibility(System.Windows.Visibility value)
        {
            // The tab control is updated only when the value actually changes.
            if (!(this.tabControl.GetContentVisibility() == value))
            {
                this.tabControl.SetContentVisibility(value);
            }
        }
        #endregion
        #endregion

        #endregion
    }
}
