using System;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Win32;

namespace Spectrum.Views
{
    /// <summary>The main window and the pages of its tabs.</summary>
    public partial class WinFiApp
    {
        static partial void OpenMainWindow(WinFiApp app)
        {
            ApplyAutostart();
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => ApplyAutostart();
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

        /// <summary>
        /// Starts the background prefetcher with Windows (the user's Run key) when the settings' prefetcher and its
        /// "load with Windows" are on; else removes it. Applied at start and at exit, after the toggles changed them.
        /// </summary>
        private static void ApplyAutostart()
        {
            try
            {
                using RegistryKey run = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");
                WinFi.helper.PrefetcherSettings prefetcher = GetSettingsHost().GetSettings().Prefetcher;
                if (prefetcher.usePrefetcher && prefetcher.loadPrefetcherWithWindows)
                {
                    run.SetValue("WinFi", "\"" + Environment.ProcessPath + "\" -prefetch");
                }
                else
                {
                    run.DeleteValue("WinFi", false);
                }
            }
            catch (Exception ex)
            {
                LogException(logSource, GetCallerName(), ex);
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
