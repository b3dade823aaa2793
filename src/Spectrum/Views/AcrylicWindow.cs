/*
 * Keeps an acrylic window's tint in step with the current theme settings, reports its moves to the
 * shared WindowTracker, and answers hit tests on a point for drag and drop. When the native source
 * is ready, it records whether the window is a MainWindow2 or a DetachedWindow. That choice
 * decides which host Show2 and Hide2 toggle and which drop areas CanHideAt consults. A message
 * hook sets isSizingOrMoving between entering and leaving the size/move loop. While that flag is
 * set, each move refreshes the tracker's hover state, and leaving the loop asks the tracker to
 * apply tabs. Every public method except the constructor catches and logs exceptions, then falls
 * back to doing nothing or returning false.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Interop;


namespace Spectrum.Views
{
    public class AcrylicWindow : AcrylicWindowBase, IPointerOverlay
    {
        /// <summary>
        /// True only after OnSourceInitialized finds this window is exactly a MainWindow2. Until
        /// then it stays false, so Show2, Hide2 and CanShowAt take the detached path.
        /// </summary>
        private bool hostedInMain = false;
        /// <summary>
        /// Set together with hostedInMain, so it is non-null only when this window is the main
        /// window.
        /// </summary>
        private MainWindow2 mainWindow = null;
        /// <summary>
        /// Holds the sender cast as a DetachedWindow when it is not a MainWindow2. It is null if
        /// the sender is neither type, and the detached branches then do nothing or return false.
        /// </summary>
        private DetachedWindow detachedWindow = null;
        /// <summary>
        /// Tells WndProc that a WM_MOVE comes from the user's size/move loop, so hover updates run
        /// only during an interactive drag and not for other moves.
        /// </summary>
        private bool isSizingOrMoving = false;
        private static string logSource = StringTable.aca(1626852065);

        public AcrylicWindow()
        {
            // Registers before the window exists natively, so the tracker knows of it before
            // WndProc can call ApplyTabs or UpdateHover with it.
            WindowTracker.GetInstance().Register(this);
            // The window handle is only available once the source is initialized, so the hook
            // cannot be attached here in the constructor.
            SourceInitialized += new System.EventHandler(OnSourceInitialized);
            // The changed-connection argument is ignored; any connection change simply re-applies
            // the tint.
            WinFiApp.AddConnectionChanged(new WinFiApp.ConnectionChangedHandler(_ => OnSettingsChanged()));
            // Applies the tint now so the window opens with the current theme instead of waiting
            // for the first settings event.
            ApplyTint();
            WinFiApp.AddRefreshRequested(new WinFiApp.UpdateHandler(OnSettingsChanged));
        }

        public void ApplyTint()
        {
            try
            {
                // The current Theme selects an entry in Colors, and its Color_Acrylic is used as a
                // position in ThemeColors. An out-of-range position makes ElementAt throw, which
                // is logged, and the previous tint is kept.
                TintColor = Enumerable.ElementAt<LegendItem>(WinFiApp.ThemeColors, WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Color_Acrylic).Color.Color;
                // The stored transparency is on a 0–100 scale and TintOpacity takes a fraction, so
                // a setting of 80 becomes 0.8.
                TintOpacity = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Transperency_Acrylic / 100.0;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        private void OnSettingsChanged()
        {
            ApplyTint();
        }
        private void OnSourceInitialized(object sender, EventArgs e)
        {
            try
            {
                HwndSource source;
                // An exact type test, so a subclass of MainWindow2 would be treated as detached.
                if (sender.GetType() == typeof(MainWindow2))
                {
                    hostedInMain = true;
                    mainWindow = sender as MainWindow2;
                }
                else
                {
                    // The as-cast gives null for any other window type, which leaves every
                    // detached branch inert.
                    detachedWindow = sender as DetachedWindow;
                }
                source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
                // The hook only observes messages. WndProc always reports them unhandled, so
                // normal window processing continues.
                source.AddHook(new HwndSourceHook(WndProc));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Shows content by changing visibility inside the host rather than showing the window
        /// itself. The main host reveals both the panel and the info area, and a detached host
        /// reveals its content.
        /// </summary>
        public void Show2()
        {
            try
            {
                if (hostedInMain)
                {

                    if (mainWindow != null)
                    {
                        mainWindow.GetInstanceRef().SetPanelVisibility(Visibility.Visible);
                        mainWindow.GetInstanceRef().SetInfoVisibility(Visibility.Visible);

                    }
                }
                else
                {
                    if (detachedWindow != null)
                    {
                        detachedWindow.GetWindowReference().SetContentVisibility(Visibility.Visible);
                    }
                }

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

        }
        /// <summary>
        /// Mirror of Show2 that collapses the same elements, so they stop taking layout space.
        /// </summary>
        public void Hide2()
        {
            try
            {
                if (hostedInMain)
                {
                    if (mainWindow != null)
                    {
                        mainWindow.GetInstanceRef().SetPanelVisibility(Visibility.Collapsed);
                        mainWindow.GetInstanceRef().SetInfoVisibility(Visibility.Collapsed);

                    }
                }
                else
                {
                    if (detachedWindow != null)
                    {
                        detachedWindow.GetWindowReference().SetContentVisibility(Visibility.Collapsed);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

        }

        private nint WndProc(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled)
        {
            try
            {
                if (msg == 0x0231)//WM_ENTERSIZEMOVE
                {
                    isSizingOrMoving = true;
                }
                else if (msg == 0x0232)//WM_EXITSIZEMOVE
                {
                    isSizingOrMoving = false;
                    // Tabs are applied once, when the user releases the window, instead of on
                    // every intermediate move.
                    WindowTracker.GetInstance().ApplyTabs(this);
                }
                else if (msg == 0x0003)// WM_MOVE
                {
                    // WM_MOVE also arrives for moves outside a user drag. Those are ignored, so
                    // hover feedback reflects only interactive dragging.
                    if (isSizingOrMoving)
                    {
                        WindowTracker.GetInstance().UpdateHover(this);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            // Leaving handled false and returning zero lets the message reach its default
            // handling.
            handled = false;
            return IntPtr.Zero;


        }

        /// <summary>
        /// Tests whether a point in device pixels lies strictly inside this window. A minimized
        /// window, or a main window whose analyzer page is hidden, never qualifies.
        /// </summary>
        public bool CanShowAt(System.Windows.Point point)
        {
            try
            {
                if (WindowState == WindowState.Minimized)
                {
                    return false;
                }

                if (hostedInMain)
                {
                    if (mainWindow != null)
                    {
                        if (!AnalyzerPage.Instance.IsVisible)
                        {
                            return false;
                        }
                    }
                }
                

                Double expectedLeft;
                Double expectedTop;
                if (WindowState == WindowState.Maximized)
                {
                    // A maximized window is taken to start at the origin, so Left and Top are not
                    // used.
                    expectedLeft = 0;
                    expectedTop = 0;
                }
                else
                {
                    // Converts the window origin from device-independent units to pixels. For
                    // example, Left = 100 with a DpiScale of 1.5 gives 150.
                    expectedLeft = Left * MainWindow2.GetCurrent().DpiScale;
                    expectedTop = Top * MainWindow2.GetCurrent().DpiScale;
                }
                // The edges are exclusive. Continuing the example, an ActualWidth of 400 spans
                // pixels 150 to 750 wide, and a point at exactly 150 or 750 is outside.
                bool isInside = (point.X > expectedLeft) && (point.X < expectedLeft + ActualWidth * MainWindow2.GetCurrent().DpiScale) && (point.Y > expectedTop) && (point.Y < expectedTop + ActualHeight * MainWindow2.GetCurrent().DpiScale);
                return isInside;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return false;

        }
        /// <summary>
        /// Decides whether a point is over a drop area that can take this window's content. The
        /// main window checks its flyout and its tabs; a detached window checks its TabHost.
        /// </summary>
        public bool CanHideAt(System.Windows.Point point)
        {
            try
            {
                if (mainWindow != null)
                {

                    // Each flag stays true when its owner instance is null, so only an element
                    // found to be off-screen counts as hidden.
                    bool flyoutVisible = true;
                    if (AnalyzerPage.Instance != null)
                    {
                        if (!ElementVisibility.IsOnScreen(AnalyzerPage.Instance.ProgressHost))
                        {
                            flyoutVisible = false;
                        }
                    }
                    bool tabsVisible = true;
                    if (MainWindow2.GetCurrent() != null)
                    {
                        if (!ElementVisibility.IsOnScreen(MainWindow2.GetCurrent().MainTabs))
                        {
                            tabsVisible = false;
                        }
                    }
                    // Returns false only when both targets are off-screen. If either one is
                    // visible, the point is tested against both drop areas.
                    if (flyoutVisible == false && tabsVisible == false)
                    {
                        return false;
                    }
                    else
                    {
                        return (AnalyzerPage.Instance.ProgressHost.IsOverDropArea(point) || MainWindow2.GetCurrent().MainTabs.IsOverDropArea(point));
                    }
                }
                else
                {
                    if (detachedWindow != null)
                    {
                        // A TabHost found to be off-screen rejects the point before its drop area
                        // is tested.
                        if (detachedWindow.GetWindowReference().TabHost != null)
                        {
                            if (!ElementVisibility.IsOnScreen(detachedWindow.GetWindowReference().TabHost))
                            {
                                return false;
                            }
                        }
                        return detachedWindow.GetWindowReference().TabHost.IsOverDropArea(point);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return false;
        }
        /// <summary>
        /// Reports whether the point is over the analyzer page's ProgressHost drop area. It is
        /// false when that host is off-screen.
        /// </summary>
        public bool IsOverFlyout(System.Windows.Point point)
        {
            try
            {
                if (AnalyzerPage.Instance != null)
                {
                    if (!ElementVisibility.IsOnScreen(AnalyzerPage.Instance.ProgressHost))
                    {
                        return false;
                    }
                }
                return AnalyzerPage.Instance.ProgressHost.IsOverDropArea(point);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return false;

        }
        /// <summary>
        /// Reports whether the point is over the main window's tab drop area. It is false when the
        /// tabs are off-screen.
        /// </summary>
        public bool IsOverMainWindow(System.Windows.Point point)
        {
            try
            {
                if (MainWindow2.GetCurrent() != null)
                {
                    if (!ElementVisibility.IsOnScreen(MainWindow2.GetCurrent().MainTabs))
                    {
                        return false;
                    }
                }
                return MainWindow2.GetCurrent().MainTabs.IsOverDropArea(point);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return false;

        }
        /// <summary>
        /// Reports whether the point is over the detached window's TabHost drop area. It is false
        /// for a main window, where detachedWindow is null, or when the TabHost is off-screen.
        /// </summary>
        public bool IsOverSecondaryWindow(System.Windows.Point point)
        {
            try
            {
                if (detachedWindow != null)
                {
                    if (detachedWindow.GetWindowReference().TabHost != null)
                    {
                        if (!ElementVisibility.IsOnScreen(detachedWindow.GetWindowReference().TabHost))
                        {
                            return false;
                        }
                    }
                    return detachedWindow.GetWindowReference().TabHost.IsOverDropArea(point);
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            return false;
        }
    }
}
