using System.Windows;
using System.Windows.Interop;

namespace Spectrum.Views
{
    /// <summary>The main window and the pages of its tabs.</summary>
    public partial class WinFiApp
    {
        static partial void OpenMainWindow(WinFiApp app)
        {
            MainWindow2 window = new MainWindow2();
            app.MainWindow = window;
            if (PrefetchRequested)
            {
                // Hidden in the background; the window's handle receives a second start's broadcast.
                SetActive(true);
                new WindowInteropHelper(window).EnsureHandle();
            }
            else
            {
                window.Show();
            }
        }

        /// <summary>The page of a tab (LazyFrame): by the tab's Url in SettingsDefaults; null for a tab without one.</summary>
        public static object GetPage(string name, string url)
        {
            switch (url)
            {
                case "/frameworks/ToolBar/ToolBarFramework":
                    return new MainMenuPage();
                case "/frameworks/AnalyzerFramework/AnalyzerFramework":
                    return AnalyzerPage.Instance ?? new AnalyzerPage();
                case "/frameworks/AnalyzerFramework/controls/NetworkList":
                    return new GraphSettingsPage();
                case "/frameworks/AnalyzerFramework/controls/NetworkDetails":
                    return new WifiScanPage();
                case "/frameworks/AnalyzerFramework/controls/SpectrumView":
                    return new SpectrumSettingsPage();
                case "/frameworks/AnalyzerFramework/controls/Dasboard":
                    return new DashboardPage();
                case "/frameworks/DHCPFramework/DHCP":
                    return new HostEditPage();
                case "/frameworks/Debug/Debug":
                    return new StartupPage();
                default:
                    LogMessage(logSource, nameof(GetPage), "No page for the tab " + name + " (" + url + ")");
                    return null;
            }
        }
    }
}
