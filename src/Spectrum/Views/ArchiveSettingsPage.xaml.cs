/*
 * Shows and edits two archive switches, HDD and ZIP, through two combo boxes, and offers buttons
 * that empty the temp folder and open it. On Loaded the combos are filled from the settings host,
 * and only then is pageLoaded raised. Every handler does nothing until that flag is true, so the
 * SelectedIndex writes made during load are not written back into settings and do not restart the
 * scan. Changing the HDD mode and clearing the archive both stop the analyzer scan around their
 * work and start it again afterwards. The label helpers read the stored settings, not the combos,
 * so the labels show what was actually saved.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using WinFi;
using WinFi.helper;

namespace Spectrum.Views
{
    public sealed partial class ArchiveSettingsPage : Page
    {
        private static string logTag = StringTable.aca(1626792959);

        private bool pageLoaded = false;

        public ArchiveSettingsPage()
        {
            InitializeComponent();
            // WPF formats bound values as en-US unless Language is set, so this makes the page
            // follow the thread's current culture.
            Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentCulture.Name);

            Loaded += OnPageLoaded;
        }

        private void OnPageLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                bool hddEnabled = WinFiApp.GetSettingsHost().GetSettings().Archive.HDD;
                if (hddEnabled)
                {
                    // Index 1 means the switch is on and index 0 means off; both selection
                    // handlers use the same mapping when they write back.
                    HddModeComboBox.SelectedIndex = 1;
                }
                else
                {
                    HddModeComboBox.SelectedIndex = 0;
                }

                bool zipEnabled = WinFiApp.GetSettingsHost().GetSettings().Archive.ZIP;
                if (zipEnabled)
                {
                    ZipModeComboBox.SelectedIndex = 1;
                }
                else
                {
                    ZipModeComboBox.SelectedIndex = 0;
                }

                UpdateZipLabels();
                UpdateHddLabels();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }
            // Set after the try/catch, so the handlers become active even if reading the settings
            // failed.
            pageLoaded = true;
        }

        private void HddMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                bool isReady = pageLoaded;
                if (isReady)
                {
                    // The mode is read before the write, and only a scan stopped here is started
                    // again at the end. This handler never starts a scan while the mode was
                    // Replay.
                    bool wasReplay = WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Replay;
                    if (!wasReplay) AnalyzerPage.Instance.StopScan();

                    WinFiApp.GetSettingsHost().GetSettings().Archive.HDD = HddModeComboBox.SelectedIndex == 1;
                    // The mode is read again after the HDD write, so this branch follows the mode
                    // as it stands after the change.
                    bool isReplay = WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Replay;
                    if (isReplay)
                    {
                        AnalyzerPage.SetButtonStates(false);
                    }
                    else
                    {
                        AnalyzerPage.QueueBandSelectionUpdate();
                    }

                    UpdateHddLabels();

                    if (!wasReplay) AnalyzerPage.Instance.StartScan();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }
        }

        private void ClearArchive_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isReady = pageLoaded;
                if (isReady)
                {
                    // ShowDialog is modal, so the static GetResult read below sees the answer the
                    // user just gave.
                    MessageDialog dialog = new MessageDialog(DialogKind.Question, StringTable.aca(1626792918), StringTable.aca(1626792501));
                    dialog.Owner = MainWindow2.GetCurrent();
                    dialog.ShowDialog();

                    bool confirmed = MessageDialog.GetResult() == ConfirmResult.Yes;
                    if (confirmed)
                    {
                        // The scan stays stopped through the delete, the recreate and the filter
                        // reload, and it is started again only as the last step.
                        AnalyzerPage.Instance.StopScan();

                        // Deletes the whole temp folder recursively. If this throws, the catch
                        // logs it and every later step here is skipped, including the restart of
                        // the scan.
                        Directory.Delete(WinFiApp.GetTempFolder(), true);

                        bool folderMissing = !Directory.Exists(WinFiApp.GetTempFolder());
                        if (folderMissing)
                        {
                            // Recreates the directory empty, so the same path exists again for
                            // later calls to GetTempFolder.
                            Directory.CreateDirectory(WinFiApp.GetTempFolder());
                        }

                        AnalyzerPage.Instance.FilterViewHost.Reload();

                        AnalyzerPage.Instance.StartScan();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }
        }

        private void ZipMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                bool isReady = pageLoaded;
                if (isReady)
                {
                    // Unlike the HDD change, this only stores the flag and refreshes the labels,
                    // and the scan keeps running.
                    WinFiApp.GetSettingsHost().GetSettings().Archive.ZIP = ZipModeComboBox.SelectedIndex == 1;
                    UpdateZipLabels();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }
        }

        private void OpenFolder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool isReady = pageLoaded;
                if (isReady)
                {
                    // Starts the program named by the string table and passes the temp folder path
                    // as its argument.
                    Process.Start(StringTable.aca(1626792547), WinFiApp.GetTempFolder());
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }
        }

        private void UpdateHddLabels()
        {
            try
            {
                bool hddEnabled = WinFiApp.GetSettingsHost().GetSettings().Archive.HDD;
                if (hddEnabled)
                {
                    // Exactly one of the two labels is visible at any time.
                    HddDisabledLabel.Visibility = Visibility.Collapsed;
                    HddEnabledLabel.Visibility = Visibility.Visible;
                }
                else
                {
                    HddDisabledLabel.Visibility = Visibility.Visible;
                    HddEnabledLabel.Visibility = Visibility.Collapsed;
                }

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }
        }

        private void UpdateZipLabels()
        {
            try
            {
                bool zipEnabled = WinFiApp.GetSettingsHost().GetSettings().Archive.ZIP;
                if (zipEnabled)
                {
                    ZipDisabledLabel.Visibility = Visibility.Collapsed;
                    ZipEnabledLabel.Visibility = Visibility.Visible;
                }
                else
                {
                    ZipDisabledLabel.Visibility = Visibility.Visible;
                    ZipEnabledLabel.Visibility = Visibility.Collapsed;
                }

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logTag, WinFiApp.GetCallerName(), ex);
            }
        }

    }
}
