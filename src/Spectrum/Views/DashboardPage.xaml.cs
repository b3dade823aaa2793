using System;
using System.Windows;
using System.Windows.Controls;

namespace Spectrum.Views
{
    /// <summary>
    /// The Dashboards tab (/frameworks/AnalyzerFramework/controls/Dasboard): the gauges (ScreenshotDragView) and
    /// the history graph (DashboardGraphPanel) of the selected network, with the dashboard settings above them.
    /// </summary>
    public sealed partial class DashboardPage : Page
    {
        private static string logSource = "DashboardPage";

        private static DashboardPage instance;

        private bool settingsLoaded;

        public DashboardPage()
        {
            InitializeComponent();
            instance = this;
            SignalComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.SignalType;
            ColorsComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.Colors;
            settingsLoaded = true;
            IsVisibleChanged += OnVisibleChanged;
        }

        /// <summary>Whether the dashboard is on screen.</summary>
        public static bool IsShown()
        {
            return instance != null && instance.IsVisible;
        }

        /// <summary>Redraws the gauges and the history; rebuild recomputes them for a new network or new settings.</summary>
        public static void Refresh(bool rebuild)
        {
            try
            {
                if (instance == null)
                {
                    return;
                }
                if (rebuild)
                {
                    instance.Gauges.ResetChannelHighlight();
                    instance.HistoryPanel.StopScanning();
                }
                else
                {
                    instance.Gauges.InvalidateChannelView();
                    instance.HistoryPanel.StartScanning();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                Refresh(true);
            }
        }

        /// <summary>Stores the metric of the history graph and the gauges' colour mode, then redraws.</summary>
        private void OnSettingsChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (!settingsLoaded)
                {
                    return;
                }
                WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.SignalType = Math.Max(SignalComboBox.SelectedIndex, 0);
                WinFiApp.GetSettingsHost().GetSettings().Graphs.Dashboard.Colors = Math.Max(ColorsComboBox.SelectedIndex, 0);
                HistoryPanel.ApplySignalVisibility();
                Refresh(true);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
    }

    /// <summary>The dashboard's gate: its graphs draw only while it is shown.</summary>
    public static class DiagnosticsGate
    {
        public static bool IsOpen()
        {
            return DashboardPage.IsShown();
        }

        /// <summary>The selected network or the tab changed.</summary>
        public static void SelectionChanged()
        {
            DashboardPage.Refresh(true);
        }

        /// <summary>The scan or the filters changed.</summary>
        public static void ScanChanged()
        {
            DashboardPage.Refresh(false);
        }

        public static void RefreshPage()
        {
            DashboardPage.Refresh(true);
        }
    }

    /// <summary>The gauges draw while the dashboard is shown.</summary>
    public static class DeviceCapabilities
    {
        public static bool IsActive()
        {
            return DiagnosticsGate.IsOpen();
        }
    }
}
