/*
 * Binds five toggles to prefetcher and PCAP settings. It fills them on Loaded and writes each
 * change straight into the settings object. pageLoaded stays false while the toggles are filled,
 * so their Changed events are ignored during load. The prefetcher toggle works differently: it
 * asks for confirmation, saves the settings file and ends the process, and if the user declines it
 * puts the toggle back. The other handlers only change the settings in memory.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using WinFi;

namespace Spectrum.Views
{
    public sealed partial class PrefetcherSettingsPage : Page
    {
        private static string logTag = StringTable.aca(1626792639);
        private bool pageLoaded = false;
        public PrefetcherSettingsPage()
        {
            InitializeComponent();
            Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentCulture.Name);
            Loaded += OnPageLoaded;
        }
        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            try
            {

                // Below activation level 2 the options panel is hidden, but the toggles are still
                // filled from settings below.
                bool limitedLicense = LicenseActivator.ActivationLevel2() < 2;
                if (limitedLicense)
                {
                    PrefetchOptionsPanel.Visibility = Visibility.Collapsed;
                }

                UsePrefetcherToggle.IsChecked = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher;
                LoadWithWindowsToggle.IsChecked = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.loadPrefetcherWithWindows;
                BackgroundRecordingToggle.IsChecked = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.enableBackgroundRecording;
                BackgroundRoamingToggle.IsChecked = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.BackgroundRoamingAnalysys;

                BssEntryToggle.IsChecked = WinFiApp.GetSettingsHost().GetSettings().PCAPSupport.BSSEntry;

            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }

            // Set after the catch, so the toggles respond even if loading failed partway.
            pageLoaded = true;
        }
        private void UsePrefetcher_Changed(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isReady = pageLoaded;
                if (isReady)
                {
                    // The dialog is modal, and its answer is read through the static GetResult
                    // after ShowDialog returns.
                    MessageDialog dialog = new MessageDialog(DialogKind.Question, StringTable.aca(1626814079), StringTable.aca(1626814033));
                    dialog.Owner = MainWindow2.GetCurrent();

                    dialog.ShowDialog();

                    bool confirmed = MessageDialog.GetResult() == ConfirmResult.Yes;
                    if (confirmed)
                    {
                        // The stored value is inverted rather than copied from the toggle, then
                        // saved to disk, because the process ends a few lines below.
                        WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher = !WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher;
                        WinFiApp.GetSettingsHost().WriteSettingsFile();
                        // Hidden first so the tray icon does not stay behind after the process
                        // exits.
                        MainWindow2.GetCurrent().HideTrayIcon();
                        System.Windows.Application.Current.Shutdown();
                        // Called straight after Shutdown so the process ends here with exit code
                        // 0.
                        Environment.Exit(0);

                    }
                    else
                    {
                        // Setting IsChecked raises this Changed event again. Lowering pageLoaded
                        // around the reset makes that nested call return without a second prompt.
                        pageLoaded = false;
                        UsePrefetcherToggle.IsChecked = WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher;
                        pageLoaded = true;
                    }
                }
            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }

        }
        private void LoadWithWindows_Changed(object sender, RoutedEventArgs e)
        {
            try
            {

                bool isReady = pageLoaded;
                if (isReady)
                {
                    // If the sender is not a ToggleButton, this cast throws and the catch logs it;
                    // the null check only covers a null sender.
                    ToggleButton toggle = (ToggleButton)sender;
                    bool hasToggle = toggle != null;
                    if (hasToggle)
                    {
                        // GetValueOrDefault turns an indeterminate (null) IsChecked into false.
                        WinFiApp.GetSettingsHost().GetSettings().Prefetcher.loadPrefetcherWithWindows = toggle.IsChecked.GetValueOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }

        }
        private void BackgroundRecording_Changed(object sender, RoutedEventArgs e)
        {
            try
            {

                bool isReady = pageLoaded;
                if (isReady)
                {
                    ToggleButton toggle = (ToggleButton)sender;
                    bool hasToggle = toggle != null;
                    if (hasToggle)
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Prefetcher.enableBackgroundRecording = toggle.IsChecked.GetValueOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }


        }

        private void BackgroundRoaming_Changed(object sender, RoutedEventArgs e)
        {
            try
            {

                bool isReady = pageLoaded;
                if (isReady)
                {
                    ToggleButton toggle = (ToggleButton)sender;
                    bool hasToggle = toggle != null;
                    if (hasToggle)
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Prefetcher.BackgroundRoamingAnalysys = toggle.IsChecked.GetValueOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }

        }
        private void BssEntry_Changed(object sender, RoutedEventArgs e)
        {
            try
            {


                bool isReady = pageLoaded;
                if (isReady)
                {
                    ToggleButton toggle = (ToggleButton)sender;
                    bool hasToggle = toggle != null;
                    if (hasToggle)
                    {
                        // Writes to the PCAPSupport section rather than Prefetcher, but follows
                        // the same pattern as the handlers above.
                        WinFiApp.GetSettingsHost().GetSettings().PCAPSupport.BSSEntry = toggle.IsChecked.GetValueOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {

                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }
        }

    }
}
