/*
 * Drives the analyzer page's transport controls, source selection, scan and replay lifecycle, and
 * filter-profile menu. Button and slider handlers forward to the shared view state from
 * WinFiApp.GetViewState(). StartReplay and StartScan each switch the settings' Scan.Mode and then
 * both go through BeginScanning, which hands the source to the view state. Provider status
 * callbacks and result updates arrive through OnScanStatusChanged and OnResultsUpdated, which
 * queue their UI work on the WPF dispatcher with BeginInvoke. The static EventsEnabled flag is
 * cleared while code changes selections itself, so the selection and slider handlers ignore those
 * changes.
 */
namespace Spectrum.Views {
    public sealed partial class AnalyzerPage {
        /// <summary>
        /// Starts playback on the shared view state only when ValidateLicense returns true. Unlike
        /// pause, it does not touch the zoom button states here.
        /// </summary>
        private void OnPlayClicked(object sender, System.Windows.RoutedEventArgs e) {
            if (ValidateLicense()) {
                WinFiApp.GetViewState().Run();
            }
        }
        /// <summary>
        /// Stops the view state first and then calls SetButtonStates(false), so the button layout
        /// is chosen from the Is_Playing value that Stop leaves behind.
        /// </summary>
        private void OnPauseClicked(object sender, System.Windows.RoutedEventArgs e) {
            if (ValidateLicense()) {
                WinFiApp.GetViewState().Stop();
                SetButtonStates(false);
            }
        }
        /// <summary>
        /// Steps the view state forward by one scan, gated by the same license check as the other
        /// transport buttons.
        /// </summary>
        private void OnNextClicked(object sender, System.Windows.RoutedEventArgs e) {
            if (ValidateLicense()) {
                WinFiApp.GetViewState().NextScan();
            }
        }
        /// <summary>
        /// Steps the view state back by one scan, gated by the license check.
        /// </summary>
        private void OnPreviousClicked(object sender, System.Windows.RoutedEventArgs e) {
            if (ValidateLicense()) {
                WinFiApp.GetViewState().PreviousScan();
            }
        }
        /// <summary>
        /// While EventsEnabled is set, this only refreshes the session status for the new slider
        /// value, truncated to int. It does not change Current_Scan_Index; that is committed on
        /// mouse release in OnScanSliderMouseUp.
        /// </summary>
        private void OnIndexSliderChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e) {
            if (EventsEnabled) {
                UpdateSessionStatus((int)e.NewValue);
            }
        }
        /// <summary>
        /// Commits the slider position when the mouse is released. The log entry is written whether
        /// or not events are enabled. The cast truncates, so a value of 3.7 selects scan index 3.
        /// </summary>
        private void OnScanSliderMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            WinFiApp.LogMessage(logSource, ResourceStrings.aca(1626806848), ResourceStrings.aca(1626861987));
            if (EventsEnabled) {
                UpdateSessionStatus((int)ChannelSlider.Value);
                WinFiApp.GetViewState().Current_Scan_Index = (int)ChannelSlider.Value;
            }
        }
        /// <summary>
        /// Chooses one of three layouts. With disableAll, every zoom button is disabled and
        /// zoom-out is shown in place of reset. While playing, only zoom-out is enabled;
        /// ResetZoomButton keeps its previous IsEnabled but is collapsed. When paused, reset and
        /// fit are enabled below the slider maximum, and zoom-in is enabled above zero with a
        /// non-zero maximum. Any exception is swallowed.
        /// </summary>
        public static void SetButtonStates(bool disableAll) {
            try {
                if (disableAll) {
                    ZoomOutButton.Visibility = System.Windows.Visibility.Visible;
                    ResetZoomButton.Visibility = System.Windows.Visibility.Collapsed;
                    ZoomOutButton.IsEnabled = false;
                    ResetZoomButton.IsEnabled = false;
                    ZoomInButton.IsEnabled = false;
                    FitZoomButton.IsEnabled = false;
                } else if (WinFiApp.GetViewState().Is_Playing) {
                    ZoomOutButton.Visibility = System.Windows.Visibility.Visible;
                    ResetZoomButton.Visibility = System.Windows.Visibility.Collapsed;
                    ZoomOutButton.IsEnabled = true;
                    ZoomInButton.IsEnabled = false;
                    FitZoomButton.IsEnabled = false;
                } else {
                    ZoomOutButton.Visibility = System.Windows.Visibility.Collapsed;
                    ResetZoomButton.Visibility = System.Windows.Visibility.Visible;
                    ZoomOutButton.IsEnabled = false;
                    // With Value 3 and Maximum 9, reset, fit and zoom-in are all enabled. At Value
                    // 9, reset and fit are disabled. At Value 0, zoom-in is disabled.
                    ResetZoomButton.IsEnabled = ZoomSlider.Value < ZoomSlider.Maximum;
                    ZoomInButton.IsEnabled = ZoomSlider.Value > 0d && ZoomSlider.Maximum > 0d;
                    FitZoomButton.IsEnabled = ZoomSlider.Value < ZoomSlider.Maximum;
                }
                // Runs after the branches so the opacity reflects each button's final IsEnabled:
                // full for enabled buttons and 0.4 for disabled ones.
                ResetZoomButton.Opacity = ResetZoomButton.IsEnabled ? 1d : 0.4;
                ZoomOutButton.Opacity = ZoomOutButton.IsEnabled ? 1d : 0.4;
                ZoomInButton.Opacity = ZoomInButton.IsEnabled ? 1d : 0.4;
                FitZoomButton.Opacity = FitZoomButton.IsEnabled ? 1d : 0.4;
                // Binds each foreground to the same dynamic resource key rather than a fixed
                // brush, so a later change to that resource restyles the buttons.
                ResetZoomButton.SetResourceReference(System.Windows.Controls.Page.ForegroundProperty, ResourceStrings.aca(1626856543));
                ZoomOutButton.SetResourceReference(System.Windows.Controls.Page.ForegroundProperty, ResourceStrings.aca(1626856543));
                ZoomInButton.SetResourceReference(System.Windows.Controls.Page.ForegroundProperty, ResourceStrings.aca(1626856543));
                FitZoomButton.SetResourceReference(System.Windows.Controls.Page.ForegroundProperty, ResourceStrings.aca(1626856543));
            } catch {
            }
        }
        /// <summary>
        /// Replay mode shows the zoom panel and the session status bar's centre section. Any other
        /// mode shows the toolbar and the analyzer status bar's centre section instead. Errors are
        /// swallowed.
        /// </summary>
        private void UpdatePanelVisibility() {
            WinFiApp.LogMessage(logSource, ResourceStrings.aca(1626806948), ResourceStrings.aca(1626861987));
            try {
                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Replay) {
                    ToolbarPanel.Visibility = System.Windows.Visibility.Collapsed;
                    ZoomPanel.Visibility = System.Windows.Visibility.Visible;
                    statusBars.SessionStatusBar.Center_Visibility = true;
                    statusBars.AnalyzerStatusBar.Center_Visibility = false;
                } else {
                    ToolbarPanel.Visibility = System.Windows.Visibility.Visible;
                    ZoomPanel.Visibility = System.Windows.Visibility.Collapsed;
                    statusBars.SessionStatusBar.Center_Visibility = false;
                    statusBars.AnalyzerStatusBar.Center_Visibility = true;
                }
            } catch {
            }
        }
        /// <summary>
        /// Does nothing unless Current_Scan_Index is below the list count. For example, with 5
        /// scans an index of 5 is skipped, while an index of 4 proceeds.
        /// </summary>
        private void RefreshScanIndex() {
            WinFiApp.LogMessage(logSource, ResourceStrings.aca(1626806966), ResourceStrings.aca(1626861987));
            try {
                if (WinFiApp.GetViewState().Scan_Index_List.Count > WinFiApp.GetViewState().Current_Scan_Index) {
                    statusBars.SessionStatusBar.Frame_Count = WinFiApp.GetViewState().Frame_Count.ToString();
                    // Builds the display name from the current scan's timestamp as a short date, a
                    // separator string and a short time. ElementAt is used because the list is
                    // read as an enumerable.
                    WinFiApp.GetViewState().Name = System.Linq.Enumerable.ElementAt(WinFiApp.GetViewState().Scan_Index_List, WinFiApp.GetViewState().Current_Scan_Index).Timestamp.ToShortDateString() + ResourceStrings.aca(1626857115) + System.Linq.Enumerable.ElementAt(WinFiApp.GetViewState().Scan_Index_List, WinFiApp.GetViewState().Current_Scan_Index).Timestamp.ToShortTimeString();
                    ZoomSlider.Value = WinFiApp.GetViewState().Current_Scan_Index;
                    // Maximum is Count - 1, so slider positions map directly to zero-based scan
                    // indices. A single scan gives Maximum 0.
                    ZoomSlider.Maximum = WinFiApp.GetViewState().Scan_Index_List.Count - 1;
                    // These calls run after Value and Maximum are set, so the button states and
                    // status text read the updated slider.
                    SetButtonStates(false);
                    UpdateSessionStatus(WinFiApp.GetViewState().Current_Scan_Index);
                    UpdatePanelVisibility();
                    SetServicesActive(false);
                    // Counts the digits of the scan total (Maximum + 1) to size the panel. For
                    // example, Maximum 99 gives "100", which is 3 digits and a MinWidth of 70.
                    // Each digit adds 12, starting from 46 for one digit. Six or more digits leave
                    // MinWidth unchanged.
                    int digits = (ZoomSlider.Maximum + 1d).ToString().Length;
                    if (digits == 1) {
                        ChannelPanel.MinWidth = 46d;
                    } else if (digits == 2) {
                        ChannelPanel.MinWidth = 58d;
                    } else if (digits == 3) {
                        ChannelPanel.MinWidth = 70d;
                    } else if (digits == 4) {
                        ChannelPanel.MinWidth = 82d;
                    } else if (digits == 5) {
                        ChannelPanel.MinWidth = 94d;
                    }
                    // In replay, the step and track labels and the session centre section are
                    // shown only when there are at least two scans (Maximum > 0). A single-scan
                    // file hides them.
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Replay) {
                        if (ZoomSlider.Maximum > 0d) {
                            ReplayLabelStart.Visibility = System.Windows.Visibility.Visible;
                            ReplayStepLabel.Visibility = System.Windows.Visibility.Visible;
                            ReplayTrackLabel.Visibility = System.Windows.Visibility.Visible;
                            ReplayLabelEnd.Visibility = System.Windows.Visibility.Visible;
                            statusBars.SessionStatusBar.Center_Visibility = true;
                        } else {
                            ReplayLabelStart.Visibility = System.Windows.Visibility.Collapsed;
                            ReplayStepLabel.Visibility = System.Windows.Visibility.Collapsed;
                            ReplayTrackLabel.Visibility = System.Windows.Visibility.Collapsed;
                            ReplayLabelEnd.Visibility = System.Windows.Visibility.Collapsed;
                            statusBars.SessionStatusBar.Center_Visibility = false;
                        }
                    }
                }
            } catch {
            }
        }
        /// <summary>
        /// Puts the scan navigation back into its empty state. The slider range becomes 0..1, the
        /// panel gets its one-digit width, all zoom buttons are disabled and the status fields get
        /// placeholder strings.
        /// </summary>
        private void ResetScanState() {
            try {
                ZoomSlider.Value = 0d;
                ZoomSlider.Maximum = 1d;
                ChannelPanel.MinWidth = 46d;
                SetButtonStates(true);
                statusBars.SessionStatusBar.Current_Time = ResourceStrings.aca(1626806938);
                statusBars.SessionStatusBar.Session_Scan = ResourceStrings.aca(1626849267);
                statusBars.SessionStatusBar.Session_Count = ResourceStrings.aca(1626849267);
                statusBars.SessionStatusBar.Frame_Count = ResourceStrings.aca(1626849267);
                statusBars.AnalyzerStatusBar.Session_Length = ResourceStrings.aca(1626842558);
                statusBars.AnalyzerStatusBar.ScanCount_Visibility = true;
                // Panel visibility follows the Scan.Mode in effect at this moment. StartReplay
                // calls this method before it switches the mode to Replay.
                UpdatePanelVisibility();
                SetServicesActive(false);
            } catch {
            }
        }
        /// <summary>
        /// Acts only when AppMode.jdm() returns 2. The dialog's FilterIndex is restored from
        /// ScanRepeatCount and written back after a confirmed choice, so the filter last picked is
        /// preselected next time.
        /// </summary>
        private void OpenReplayFile() {
            try {
                if (AppMode.jdm() == 2) {
                    Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
                    dialog.CustomPlaces.Add(new Microsoft.Win32.FileDialogCustomPlace(WinFiApp.GetTempFolder()));
                    dialog.FileName = string.Empty;
                    dialog.Filter = ResourceStrings.aca(1626807019);
                    dialog.FilterIndex = ScanRepeatCount;
                    if (dialog.ShowDialog(MainWindow2.GetCurrent()).GetValueOrDefault()) {
                        FilterViewHost.ClearSelection();
                        ScanRepeatCount = dialog.FilterIndex;
                        // One extension replays directly. Three others also record
                        // LastFileSettings (file name, a fixed options string, interval 0) before
                        // replaying. Any other extension, or a cancelled dialog, restores the
                        // previous source selection.
                        if (dialog.FileName.ToLower().EndsWith(ResourceStrings.aca(1626863020))) {
                            StartReplay(dialog.FileName);
                        } else if (dialog.FileName.ToLower().EndsWith(ResourceStrings.aca(1626851640)) || dialog.FileName.ToLower().EndsWith(ResourceStrings.aca(1626851636)) || dialog.FileName.ToLower().EndsWith(ResourceStrings.aca(1626851586))) {
                            // LastFileSettings is created on first use so the three assignments
                            // below never hit a null object.
                            if (WinFiApp.GetSettingsHost().GetSettings().LastFileSettings == null) {
                                WinFiApp.GetSettingsHost().GetSettings().LastFileSettings = new WinFi.helper.LastFileSettings();
                            }
                            WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.FileName = dialog.FileName;
                            WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Options = ResourceStrings.aca(1626851504);
                            WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Interval = 0;
                            StartReplay(dialog.FileName);
                        } else {
                            ResetSourceSelection();
                        }
                    } else {
                        ResetSourceSelection();
                    }
                }
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Accepts only three option strings. For those it stores the file name, the option and the
        /// interval in LastFileSettings before starting the replay. Any other option restores the
        /// source selection without opening anything.
        /// </summary>
        public void OpenFileWithSettings(string fileName, FileOptions options) {
            try {
                if (options.GetOption() == ResourceStrings.aca(1626851472) || options.GetOption() == ResourceStrings.aca(1626851459) || options.GetOption() == ResourceStrings.aca(1626851504)) {
                    if (WinFiApp.GetSettingsHost().GetSettings().LastFileSettings == null) {
                        WinFiApp.GetSettingsHost().GetSettings().LastFileSettings = new WinFi.helper.LastFileSettings();
                    }
                    WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.FileName = fileName;
                    WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Options = options.GetOption();
                    WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Interval = options.GetInterval();
                    StartReplay(fileName);
                } else {
                    ResetSourceSelection();
                }
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Suggests a file name from the last update's long date and time, asks for a destination,
        /// and runs an ExportWindow matching the source's Tag. It shows a confirmation only when
        /// the export reports Success. The source combobox is restored afterwards in every case.
        /// </summary>
        private void ExportResults(NetworkRecord source) {
            WinFiApp.LogMessage(logSource, ResourceStrings.aca(1626806630), ResourceStrings.aca(1626861987));
            try {
                string fileName = WinFiApp.GetLastUpdate().ToLongDateString() + ResourceStrings.aca(1626857115) + WinFiApp.GetLastUpdate().ToLongTimeString();
                // Folds over every invalid file-name character, passing the string built so far to
                // ReplaceInvalidChar each time. The delegate is created on first use and cached in
                // DelegateCache.RemoveInvalidChars for later calls.
                fileName = System.Linq.Enumerable.Aggregate<char, string>(System.IO.Path.GetInvalidFileNameChars(), fileName, AnalyzerPage.DelegateCache.RemoveInvalidChars ?? (AnalyzerPage.DelegateCache.RemoveInvalidChars = new System.Func<string, char, string>(AnalyzerPage.DelegateCache.Instance.ReplaceInvalidChar)));
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                dialog.CustomPlaces.Add(new Microsoft.Win32.FileDialogCustomPlace(WinFiApp.GetTempFolder()));
                dialog.FileName = fileName;
                dialog.Title = source.Name;
                dialog.DefaultExt = ResourceStrings.aca(1626863020);
                // The filter list depends on the AppMode.jdm() value. Values other than 0, 1 or 2
                // leave Filter unset.
                if (AppMode.jdm() == 0) {
                    dialog.Filter = ResourceStrings.aca(1626845520);
                } else if (AppMode.jdm() == 1) {
                    dialog.Filter = ResourceStrings.aca(1626845597);
                } else if (AppMode.jdm() == 2) {
                    dialog.Filter = ResourceStrings.aca(1626806595);
                }
                // The dialog result is kept here and only checked later. The extension adjustments
                // below run before that check.
                System.Nullable<bool> result = dialog.ShowDialog(MainWindow2.GetCurrent());
                // For value 0, the default extension is appended when the name does not already
                // end with it.
                if (AppMode.jdm() == 0) {
                    if (!dialog.FileName.ToLower().EndsWith(ResourceStrings.aca(1626863020))) {
                        dialog.FileName = dialog.FileName + ResourceStrings.aca(1626863020);
                    }
                }
                // For value 1, a name ending in any of the three other extensions gets the default
                // extension appended after it, so it ends with both.
                if (AppMode.jdm() == 1) {
                    if (dialog.FileName.ToLower().EndsWith(ResourceStrings.aca(1626851640))) {
                        dialog.FileName = dialog.FileName + ResourceStrings.aca(1626863020);
                    }
                }
                if (AppMode.jdm() == 1) {
                    if (dialog.FileName.ToLower().EndsWith(ResourceStrings.aca(1626851636))) {
                        dialog.FileName = dialog.FileName + ResourceStrings.aca(1626863020);
                    }
                }
                if (AppMode.jdm() == 1) {
                    if (dialog.FileName.ToLower().EndsWith(ResourceStrings.aca(1626851586))) {
                        dialog.FileName = dialog.FileName + ResourceStrings.aca(1626863020);
                    }
                }
                if (result.GetValueOrDefault()) {
                    UiBlocker.ShowWaitCursor();
                    // Starts as Success. Only the two export branches overwrite it with
                    // ExportWindow.LastOutcome().
                    SaveOutcome outcome = SaveOutcome.Success;
                    if (source.Tag == ResourceStrings.aca(1626845709)) {
                        ExportWindow exportWindow = new ExportWindow(dialog.FileName, DataGrid.View.Records);
                        exportWindow.Owner = MainWindow2.GetCurrent();
                        exportWindow.ShowDialog();
                        outcome = ExportWindow.LastOutcome();
                    } else if (source.Tag == ResourceStrings.aca(1626845764)) {
                        string recordingFile = ((object)WinFiApp.GetViewState().Current as ScanFilePlayer).File_Name;
                        // The final argument is true when the user picked the second filter entry;
                        // FileDialog.FilterIndex is 1-based.
                        ExportWindow exportWindow = new ExportWindow(dialog.FileName, recordingFile, dialog.FilterIndex == 2);
                        exportWindow.Owner = MainWindow2.GetCurrent();
                        exportWindow.ShowDialog();
                        outcome = ExportWindow.LastOutcome();
                    }
                    if (outcome == SaveOutcome.Success) {
                        MessageDialog message = new MessageDialog(DialogStyle.Information, ResourceStrings.aca(1626845353), ResourceStrings.aca(1626845373));
                        message.Owner = MainWindow2.GetCurrent();
                        message.ShowDialog();
                    }
                }
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            // Placed after the try/catch, so the source selection is restored whether the export
            // succeeded, was cancelled or threw.
            ResetSourceSelection();
        }
        /// <summary>
        /// Stops a live scan only when in Scanning mode, then opens the file as a replay.
        /// </summary>
        public void StopScanAndReplay(string fileName) {
            try {
                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Scanning) {
                    WinFiApp.GetViewState().Stop();
                }
                StartReplay(fileName);
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// The order matters. Counters and data are cleared first, then the file is opened on the
        /// view state, then the UI is reset. Scan.Mode is set to Replay just before BeginScanning,
        /// because BeginScanning picks its interface-state text from the mode.
        /// </summary>
        public void StartReplay(string fileName) {
            try {
                UiBlocker.ShowWaitCursor();
                FrameCount = 0;
                // Assigns a fresh dictionary instead of clearing the old one, so last-seen times
                // from a previous session are dropped.
                LastSeenTimes = new System.Collections.Generic.Dictionary<int, System.DateTime>();
                DataSource.ClearAll();
                // The grid filter is installed only when none exists, so an existing predicate is
                // kept.
                if (((System.ComponentModel.ICollectionView)DataGrid.View).Filter == null) {
                    ((System.ComponentModel.ICollectionView)DataGrid.View).Filter = new System.Predicate<object>(MatchesFilter);
                }
                WinFiApp.GetViewState().Open(fileName);
                ResetScanState();
                WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = WinFi.helper.AnalyzerMode.Replay;
                BeginScanning(fileName, true);
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Clears selection and loaded files and stops any running scan. It then resets the
        /// analyzer counters to placeholders and releases the view state. Scan.Mode is set to
        /// Scanning before BeginScanning, so the scanning state text is chosen.
        /// </summary>
        public void StartScan(string interfaceId) {
            try {
                FilterViewHost.ClearSelection();
                WinFiApp.GetViewState().ClearFiles();
                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Scanning) {
                    WinFiApp.GetViewState().Stop();
                }
                statusBars.Radios = ResourceStrings.aca(1626849267);
                statusBars.AnalyzerStatusBar.Frame_Count = ResourceStrings.aca(1626849267);
                statusBars.AnalyzerStatusBar.Session_Scan = ResourceStrings.aca(1626849267);
                WinFiApp.GetViewState().Release();
                WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = WinFi.helper.AnalyzerMode.Scanning;
                QueueBandSelectionUpdate();
                BeginScanning(interfaceId, false);
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Shows a state string for Scanning or Replay mode; other modes leave the interface state
        /// unchanged. The data source is cleared again before the view state selects the source,
        /// with isReplay telling it whether the source is a file or an interface.
        /// </summary>
        private void BeginScanning(string source, bool isReplay) {
            try {
                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Scanning) {
                    SetInterfaceState(ResourceStrings.aca(1626806742));
                } else if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Replay) {
                    SetInterfaceState(ResourceStrings.aca(1626807135));
                }
                DataSource.ClearAll();
                WinFiApp.GetViewState().Select(source, isReplay);
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Sets a state text for Scanning, Replay or any other mode, refreshes the view state's
        /// items and binds the chart host to them. The loop has no break, so the last item whose
        /// Guid matches the saved InterfaceGuid wins. With no match, index 0 is selected.
        /// </summary>
        private void RefreshSourceList() {
            try {
                if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Scanning) {
                    SetInterfaceState(ResourceStrings.aca(1626806320));
                } else if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Replay) {
                    SetInterfaceState(ResourceStrings.aca(1626807135));
                } else {
                    SetInterfaceState(ResourceStrings.aca(1626806273));
                }
                WinFiApp.GetViewState().Refresh();
                ChannelChartHost.DataContext = WinFiApp.GetViewState();
                int selectedIndex = 0;
                foreach (NetworkRecord item in WinFiApp.GetViewState().Items) {
                    if (item.Guid == WinFiApp.GetSettingsHost().GetSettings().Scan.InterfaceGuid) {
                        selectedIndex = WinFiApp.GetViewState().Items.IndexOf(item);
                    }
                }
                Instance.ChannelChartHost.SelectedIndex = selectedIndex;
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// EventsEnabled is cleared so that setting SelectedIndex does not re-enter
        /// OnSourceSelectionChanged. It is restored after the catch, so an exception cannot leave
        /// events off. If Current is not in Items, IndexOf returns -1 and the selection is cleared.
        /// </summary>
        private static void ResetSourceSelection() {
            EventsEnabled = false;
            try {
                Instance.ChannelChartHost.SelectedIndex = WinFiApp.GetViewState().Items.IndexOf(WinFiApp.GetViewState().Current);
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            EventsEnabled = true;
        }
        /// <summary>
        /// Dispatches on the selected item's Tag. One tag opens a file, two tags export, and tags
        /// starting with a prefix start a scan. Disabled items just revert the selection. The cast
        /// passes a null sender through as null, which the check below handles.
        /// </summary>
        private void OnSourceSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            try {
                if (EventsEnabled) {
                    System.Windows.Controls.ComboBox comboBox = (System.Windows.Controls.ComboBox)sender;
                    if (comboBox != null) {
                        NetworkRecord item = (NetworkRecord)comboBox.SelectedItem;
                        if (item != null) {
                            if (!item.Is_Enabled) { ResetSourceSelection(); return; }
                            if (item.Tag == ResourceStrings.aca(1626846155)) {
                                OpenReplayFile();
                            } else if (item.Tag == ResourceStrings.aca(1626845709)) {
                                ExportResults(item);
                            } else if (item.Tag == ResourceStrings.aca(1626845764)) {
                                ExportResults(item);
                            } else if (item.Tag.StartsWith(ResourceStrings.aca(1626846126))) {
                                // Replace removes every occurrence of the prefix, not only the
                                // leading one. For example, the prefix followed by "abc" starts a
                                // scan on "abc".
                                StartScan(item.Tag.Replace(ResourceStrings.aca(1626846126), string.Empty));
                            }
                        }
                    }
                }
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        private void OnPageUnloaded(object sender, System.EventArgs e) {
            WinFiApp.GetViewState().Unload();
        }
        /// <summary>
        /// May be called off the UI thread. Each matching event posts its status method to the
        /// dispatcher asynchronously. The lock on this page serialises only the queueing, not the
        /// posted actions. The ready and error statuses are posted only in Scanning mode.
        /// </summary>
        private void OnScanStatusChanged(ScanSource source, ScanEventArgs args, ScanState2 state, ProviderState scanEvent) {
            WinFiApp.LogMessage(logSource, ResourceStrings.aca(1626806303), ResourceStrings.aca(1626861987));
            lock (this) {
                try {
                    if (scanEvent == ProviderState.ConnectionStart || scanEvent == ProviderState.STARTING_PROVIDER) {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ShowConnectingStatus));
                    }
                    if (scanEvent == ProviderState.Scan || scanEvent == ProviderState.Provider_Processing) {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ShowScanningStatus2));
                    }
                    if (scanEvent == ProviderState.ConnectionReady || scanEvent == ProviderState.SSH_CONNECTED) {
                        if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Scanning) {
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ShowReadyStatus));
                        }
                    }
                    if (scanEvent == ProviderState.ConnectionFail || scanEvent == ProviderState.Provider_Failed_To_Start || scanEvent == ProviderState.ERROR_OPENING_CAPTURE || scanEvent == ProviderState.ERROR_OCCURRED || scanEvent == ProviderState.ERROR_CHANGING_CHANNEL) {
                        if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Scanning) {
                            System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ShowErrorStatus));
                        }
                    }
                    if (scanEvent == ProviderState.Disconnected) {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ShowIdleStatus));
                    }
                    if (scanEvent == ProviderState.Full_Registry_Refreshed) {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ResetScanView));
                    }
                    if (scanEvent == ProviderState.ScanDone) {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ShowCompletedStatus));
                    }
                    if (scanEvent == ProviderState.Scan_Processing_Completed) {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ResetAndShowReadyStatus));
                    }
                    if (scanEvent == ProviderState.Unloaded || scanEvent == ProviderState.STOPPING_PROVIDER) {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ShowStoppedStatus));
                    }
                    if (scanEvent == ProviderState.ScanFail) {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ShowFirstMessageDialog));
                    }
                    if (scanEvent == ProviderState.PlayFail) {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(ShowSecondMessageDialog));
                    }
                } catch (System.Exception ex) {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }
        /// <summary>
        /// The collection is stored in a capture object whose RefreshResults is posted to the
        /// dispatcher, so the UI thread later works on this same collection reference.
        /// </summary>
        private void OnResultsUpdated(System.Collections.ObjectModel.ObservableCollection<ScanResult> results) {
            AnalyzerPage.NetworkCollectionCapture capture = new AnalyzerPage.NetworkCollectionCapture();
            capture.NetworkItems = results;
            try {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(capture.RefreshResults));
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Runs with EventsEnabled cleared so the final SelectedIndex change does not re-trigger
        /// source handling. Unlike StartReplay, it replaces any existing grid filter with
        /// MatchesFilter. It also marks the page dirty.
        /// </summary>
        private void SelectSource(NetworkRecord source) {
            EventsEnabled = false;
            try {
                ResetAnalyzer();
                UpdatePanelVisibility();
                QueueBandSelectionUpdate();
                if (DataGrid.View != null) {
                    ((System.ComponentModel.ICollectionView)DataGrid.View).Filter = new System.Predicate<object>(MatchesFilter);
                }
                IsDirty = true;
                Instance.ChannelChartHost.SelectedIndex = WinFiApp.GetViewState().Items.IndexOf(source);
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            EventsEnabled = true;
        }
        /// <summary>
        /// The message is stored as the capture's FileName and shown by ShowFileName on the UI
        /// thread.
        /// </summary>
        private void ShowStatusMessage(string message) {
            AnalyzerPage.FileNameCapture capture = new AnalyzerPage.FileNameCapture();
            capture.FileName = message;
            capture.Page = this;
            try {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(capture.ShowFileName));
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// The message is stored as the capture's HeaderText and shown by ShowHeader on the UI
        /// thread.
        /// </summary>
        private void ShowScanMessage(string message) {
            AnalyzerPage.HeaderCapture capture = new AnalyzerPage.HeaderCapture();
            capture.HeaderText = message;
            capture.Page = this;
            try {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(capture.ShowHeader));
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Adds one entry per profile, tagged with its zero-based index as a string. It selects the
        /// entry named like the current display mode's profile, and the last such entry wins when
        /// names repeat. Up to three command entries follow, and only the first of them carries the
        /// separator.
        /// </summary>
        private void BuildProfileMenu() {
            try {
                FilterSettings.Items.Clear();
                int index = 0;
                foreach (WinFi.helper.ViewProfile profile in WinFiApp.GetSettingsHost().GetViewProfiles().Profiles) {
                    FilterSettings.Items.Add(new ProfileMenuItem(){Tag = index.ToString(), Name = profile.Name, HasFilter = HasFilterChanges(profile.Filter, true), Icon = new IconGeometry(){Width = 20d, Height = 20d, Data = ResourceStrings.aca(1626806387)}});
                    if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Name == profile.Name) {
                        EmptyPanel.SelectedIndex = index;
                    }
                    index++;
                }
                bool hasSeparator = false;
                if (!WinFiApp.GetSettingsHost().GetViewProfiles().AutoSave) {
                    // Added only when AutoSave is off. Because it is the first command entry, it
                    // takes the separator.
                    FilterSettings.Items.Add(new ProfileMenuItem(){Tag = ResourceStrings.aca(1626805854), Name = ResourceStrings.aca(1626807957), HasFilter = true, HasSeperator = true, Icon = new IconGeometry(){Width = 20d, Height = 20d, Data = ResourceStrings.aca(1626808062)}});
                    hasSeparator = true;
                }
                // Added only with more than one profile. It gets the separator only if the save
                // entry above was not added.
                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles.Count > 1) {
                    FilterSettings.Items.Add(new ProfileMenuItem(){Tag = ResourceStrings.aca(1626806891), Name = ResourceStrings.aca(1626807410), HasFilter = true, HasSeperator = !hasSeparator, Icon = new IconGeometry(){Width = 20d, Height = 20d, Data = ResourceStrings.aca(1626807376)}});
                    hasSeparator = true;
                }
                // Always added. For example, with AutoSave on and one profile it is the only
                // command entry and carries the separator.
                FilterSettings.Items.Add(new ProfileMenuItem(){Tag = ResourceStrings.aca(1626806886), Name = ResourceStrings.aca(1626800873), HasFilter = true, HasSeperator = !hasSeparator, Icon = new IconGeometry(){Width = 20d, Height = 20d, Data = ResourceStrings.aca(1626800880)}});
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Finds the first menu entry whose name matches the display mode's profile, or -1 when
        /// none does, which clears the selection. Events are cleared meanwhile so the change does
        /// not re-enter profile handling.
        /// </summary>
        private void SyncProfileSelection() {
            try {
                EventsEnabled = false;
                int selectedIndex = -1;
                foreach (ProfileMenuItem item in FilterSettings.Items) {
                    if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Name == item.Name) {
                        selectedIndex = FilterSettings.Items.IndexOf(item);
                        break;
                    }
                }
                EmptyPanel.SelectedIndex = selectedIndex;
                EventsEnabled = true;
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// With AutoSave on, the column widths and sort/grouping are captured, and a clone of the
        /// active view profile is stored into the settings before the index changes. The new index
        /// is then written to both profile sets. The settings' profile at the display-mode slot is
        /// cloned back into the view profiles, so the two never share one object. The view is then
        /// refreshed with events off.
        /// </summary>
        private void OnProfileChanged(int profileIndex) {
            try {
                if (WinFiApp.GetSettingsHost().GetSettings().Profiles.AutoSave) {
                    SyncColumnWidths();
                    SaveSortAndGrouping();
                    WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()] = WinFiApp.GetSettingsHost().CloneProfile(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]);
                }
                WinFiApp.GetSettingsHost().GetViewProfiles().CurrentProfile = profileIndex;
                WinFiApp.GetSettingsHost().GetSettings().Profiles.CurrentProfile = profileIndex;
                UpdateStatusBar();
                EventsEnabled = false;
                UpdateStatusBar();
                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()] = WinFiApp.GetSettingsHost().CloneProfile(WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()]);
                RefreshView();
                UpdateBandSelection();
                EventsEnabled = true;
            } catch (System.Exception ex) {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
    }
}
