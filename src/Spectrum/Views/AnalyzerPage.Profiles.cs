/*
 * Holds the Analyzer page logic that manages view profiles, scanning state, replay data and touch
 * zoom of the network grid. Each profile exists twice: a working copy in the view-profiles list
 * that the page edits, and a copy in the settings profiles list that SaveProfile and AddProfile
 * refresh from it. The display mode doubles as the index of the active profile, and most methods
 * read and write the profile at that index. After changing profiles, the page clears
 * EventsEnabled, rebuilds the menu, selection, status bar and view, then sets it again. Touch
 * handlers count fingers under a lock, so a pinch zooms the grid and a single finger pans it.
 */
namespace Spectrum.Views
{
    #pragma warning disable

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Microsoft.Win32;
    using Syncfusion.UI.Xaml.Grid;
    using WinFi;
    using WinFi.helper;
    using WinFi.WLAN;

    /// <summary>
    /// Analyzer
    /// </summary>
    public sealed partial class AnalyzerPage : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Asks for confirmation, then deletes the active profile from both profile lists and falls
        /// back to profile 0. If the user declines, it only re-syncs the menu selection and status
        /// bar. Any other dialog result changes nothing.
        /// </summary>
        private void DeleteProfile()
        {
            try
            {
                MessageDialog dialog = new MessageDialog(DialogStyle.Question, ResourceStrings.Get(1626800473), ResourceStrings.Get(1626810293));
                dialog.Owner = (Window)MainWindow2.GetCurrent();
                dialog.ShowDialog();

                if (MessageDialog.GetResult() == ConfirmResult.Yes)
                {
                    // The selected menu item is removed when there is one; the profile lists are
                    // trimmed regardless of whether a menu item was found.
                    ProfileMenuItem selectedItem = FilterSettings.Items.Where(item => item.IsSelected).FirstOrDefault();
                    if (selectedItem != null)
                    {
                        FilterSettings.Items.Remove(selectedItem);
                    }
                    FilterTextBox.Text = string.Empty;
                    // Both removals use CurrentProfile, which is not reset until the next lines,
                    // so the same index is removed from the working list and the settings list.
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles.RemoveAt(WinFiApp.GetSettingsHost().GetViewProfiles().CurrentProfile);
                    WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles.RemoveAt(WinFiApp.GetSettingsHost().GetViewProfiles().CurrentProfile);
                    // Both lists and the display mode reset to index 0, so profile 0 must exist
                    // after the removal.
                    WinFiApp.GetSettingsHost().GetViewProfiles().CurrentProfile = 0;
                    WinFiApp.GetSettingsHost().GetSettings().Profiles.CurrentProfile = 0;
                    WinFiApp.SetDisplayMode(0);
                    EmptyPanel.Visibility = Visibility.Visible;
                    ContentGrid2.Visibility = Visibility.Collapsed;

                    // EventsEnabled stays false while the menu and view are rebuilt, so handlers
                    // that check it, such as StartScan and StopScan, ignore the changes made here.
                    EventsEnabled = false;
                    BuildProfileMenu();
                    SyncProfileSelection();
                    UpdateStatusBar();
                    RefreshView();
                    EventsEnabled = true;
                }

                else if (MessageDialog.GetResult() == ConfirmResult.No)
                {
                    EventsEnabled = false;
                    SyncProfileSelection();
                    UpdateStatusBar();
                    EventsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Stores the active working profile in the settings list. Live column widths, sorting and
        /// grouping are first written into the working profile, so the clone includes the grid's
        /// current layout.
        /// </summary>
        private void SaveProfile()
        {
            try
            {
                SyncColumnWidths();
                SaveSortAndGrouping();
                // The settings entry gets a clone from CloneProfile, so later edits to the working
                // profile do not reach it until the next save.
                WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()] = WinFiApp.GetSettingsHost().CloneProfile(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]);
                EventsEnabled = false;
                UpdateStatusBar();
                EventsEnabled = true;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Creates a new profile named from the trimmed filter text box and makes it the active
        /// profile. NewMode 0 gives default filter and grid settings built with the argument 14,
        /// while NewMode 1 clones the filter and grid of the active profile. Any other NewMode
        /// leaves Filter and DataGrid as the constructor set them.
        /// </summary>
        private void AddProfile()
        {
            try
            {
                // Column widths are synced into the current profile first, so a mode 1 clone
                // copies the widths shown on screen.
                SyncColumnWidths();

                ViewProfile profile = new ViewProfile();
                profile.Name = FilterTextBox.Text.Trim();

                if (WinFiApp.GetSettingsHost().GetViewProfiles().NewMode == 0)
                {
                    profile.Filter = SettingsDefaults.CreateFilterSettings();
                    profile.DataGrid = SettingsDefaults.CreateDataGridSettings(14);
                }
                else if (WinFiApp.GetSettingsHost().GetViewProfiles().NewMode == 1)
                {
                    profile.Filter = WinFiApp.GetSettingsHost().CloneFilterSettings(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter);
                    profile.DataGrid = WinFiApp.GetSettingsHost().CloneDataGrid(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid);
                }

                // The working list gets the new object and the settings list gets a clone. Both
                // lists grow by one, so the last index is the new profile in each.
                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles.Add(profile);
                WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles.Add(WinFiApp.GetSettingsHost().CloneProfile(profile));
                // Example: with three profiles already present, the new one sits at index 3, and
                // CurrentProfile, the settings CurrentProfile and the display mode all become 3.
                WinFiApp.GetSettingsHost().GetViewProfiles().CurrentProfile = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles.Count() - 1;
                WinFiApp.GetSettingsHost().GetSettings().Profiles.CurrentProfile = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles.Count() - 1;
                WinFiApp.SetDisplayMode(WinFiApp.GetSettingsHost().GetViewProfiles().CurrentProfile);

                EventsEnabled = false;
                BuildProfileMenu();
                SyncProfileSelection();
                UpdateStatusBar();
                RefreshView();

                EmptyPanel.Visibility = Visibility.Visible;
                ContentGrid2.Visibility = Visibility.Collapsed;
                EventsEnabled = true;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Writes the settings copy of all profiles to a file the user picks with a save dialog. An
        /// existing file at that path is deleted first. Cancelling the dialog writes nothing.
        /// </summary>
        public void ExportProfiles()
        {
            try
            {
                EventsEnabled = false;
                UpdateStatusBar();
                EventsEnabled = true;

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = ResourceStrings.Get(1626800599);
                dialog.DefaultExt = ResourceStrings.Get(1626800549);
                dialog.Filter = ResourceStrings.Get(1626800574);

                if (dialog.ShowDialog().GetValueOrDefault())
                {
                    if (System.IO.File.Exists(dialog.FileName))
                    {
                        System.IO.File.Delete(dialog.FileName);
                    }

                    // SaveFileDialog returns a full path, and Path.Combine returns its second
                    // argument when that argument is rooted, so the data folder is not prefixed in
                    // that case.
                    BinarySerializer.SerializeToFile(WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles, System.IO.Path.Combine(WinFiApp.GetDataFolder(), dialog.FileName));
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Copies the on-screen ActualWidth of each grid column into the matching column of the
        /// active working profile. Only the seventeen IDs listed below are matched; other profile
        /// columns keep their stored width. It is static and uses the static DataGrid, so the grid
        /// must be assigned before it runs. Any exception, such as a listed column missing from the
        /// grid, ends the loop silently and leaves the remaining widths unchanged.
        /// </summary>
        public static void SyncColumnWidths()
        {
            try
            {
                foreach (WinFiDataGridColumn column in WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Columns)
                {
                    if (column.ID == ResourceStrings.Get(1626846819))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626846819)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626844606))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626844606)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626844801))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626844801)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626850057))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626850057)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626850076))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626850076)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626838010))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626838010)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626843821))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626843821)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626838367))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626838367)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626838101))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626838101)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626838238))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626838238)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626838475))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626838475)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626844880))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626844880)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626844527))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626844527)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626833134))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626833134)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626834689))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626834689)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626834876))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626834876)].ActualWidth;
                    }
                    if (column.ID == ResourceStrings.Get(1626833067))
                    {
                        column.Width = DataGrid.Columns[ResourceStrings.Get(1626833067)].ActualWidth;
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Reads the grid view's sort and group descriptions into new collections and stores them
        /// on the active working profile. When AutoSave is on, the same collection instances are
        /// also assigned to the settings profile, so both profiles share them. With no view, both
        /// collections stay empty and clear any saved sorting and grouping.
        /// </summary>
        public static void SaveSortAndGrouping()
        {
            try
            {
                ObservableCollection<Sorting> sortings = new ObservableCollection<Sorting>();
                if (DataGrid.View != null)
                {
                    foreach (var sortDescription in DataGrid.View.SortDescriptions)
                    {
                        // The direction is stored as 1 for a value of 0, which is
                        // ListSortDirection.Ascending, and as 2 for anything else, which is
                        // Descending.
                        sortings.Add(new Sorting
                        {
                            PropertyName = sortDescription.PropertyName,
                            Direction = (int)sortDescription.Direction == 0 ? 1 : 2
                        });
                    }
                }

                ObservableCollection<string> groupings = new ObservableCollection<string>();
                {
                    if (DataGrid.View != null)
                    {
                        foreach (var groupDescription in DataGrid.View.GroupDescriptions)
                        {
                            // The cast assumes each group description is a
                            // PropertyGroupDescription; any other type throws and is logged, and
                            // then nothing is stored.
                            groupings.Add(((PropertyGroupDescription)groupDescription).PropertyName);
                        }
                    }
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Grouping = groupings;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Sorting = sortings;

                    if (WinFiApp.GetSettingsHost().GetViewProfiles().AutoSave)
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()].DataGrid.Grouping = groupings;
                        WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()].DataGrid.Sorting = sortings;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Reloads the page from the active profile in a fixed order: settings, expanders and
        /// filters first, then columns and frozen columns, then the filter, then the saved sort and
        /// grouping, and finally the secondary status bar. Afterwards it reselects the runtime
        /// context's current network and hides the group drop area when no grouping is active.
        /// </summary>
        private void RefreshView()
        {
            try
            {
                PopulateSettings();
                ResetExpanders();
                LoadTextFilter();
                LoadNetworkFilterChecks();
                UpdateExpanderDrop();
                RebuildColumns();
                UpdateFrozenColumns();
                ApplyFilter(false);
                RestoreSortingAndGrouping();
                UpdateStatusBar2();
                SetServicesActive(false);

                if (WinFiApp.GetRuntimeContext().Network != null)
                {
                    DataGrid.SelectedItem = WinFiApp.GetRuntimeContext().Network;
                }
                if (DataGrid.GroupColumnDescriptions.Count < 1)
                {
                    DataGrid.ShowGroupDropArea = false;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Sets the display mode to the working CurrentProfile before showing that profile's name.
        /// Because of this, each caller also realigns the display mode with the selected profile.
        /// </summary>
        public void UpdateStatusBar()
        {
            try
            {
                WinFiApp.SetDisplayMode(WinFiApp.GetSettingsHost().GetViewProfiles().CurrentProfile);
                statusBars.AnalyzerStatusBar.Profile_Name = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Name;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Returns true as soon as the settings differ from an all-pass state. That means either a
        /// text filter that is not blank after trimming, or any inclusion flag set to false. Band
        /// flags count only when includeBands is true. A null text filter counts as no change. When
        /// every flag is true and the text is null or blank, the result is false. An exception is
        /// logged and also yields false.
        /// </summary>
        private bool HasFilterChanges(FilterSettings settings, bool includeBands)
        {
            try
            {
                if (settings.TextFilterValue != null)
                {
                    if (settings.TextFilterValue.Trim() != string.Empty)
                    {
                        return true;
                    }
                }

                if (includeBands)
                {
                    if (!settings.band_24)
                    {
                        return true;
                    }
                    if (!settings.band_5)
                    {
                        return true;
                    }
                    if (!settings.band_6)
                    {
                        return true;
                    }
                }

                if (!settings.excellent_ChannelUtilization)
                {
                    return true;
                }
                if (!settings.excellent_RSSI)
                {
                    return true;
                }
                if (!settings.excellent_Signal)
                {
                    return true;
                }
                if (!settings.excellent_SNR)
                {
                    return true;
                }

                if (!settings.good_ChannelUtilization)
                {
                    return true;
                }
                if (!settings.good_RSSI)
                {
                    return true;
                }
                if (!settings.good_Signal)
                {
                    return true;
                }
                if (!settings.good_SNR)
                {
                    return true;
                }

                if (!settings.hidden_networks)
                {
                    return true;
                }

                if (!settings.open_networks)
                {
                    return true;
                }

                if (!settings.poor_ChannelUtilization)
                {
                    return true;
                }
                if (!settings.poor_RSSI)
                {
                    return true;
                }
                if (!settings.poor_Signal)
                {
                    return true;
                }
                if (!settings.poor_SNR)
                {
                    return true;
                }

                if (!settings.secured_networks)
                {
                    return true;
                }

                if (!settings.unreachable_networks)
                {
                    return true;
                }

                if (!settings.weak_ChannelUtilization)
                {
                    return true;
                }
                if (!settings.weak_RSSI)
                {
                    return true;
                }
                if (!settings.weak_Signal)
                {
                    return true;
                }
                if (!settings.weak_SNR)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

            return false;
        }

        /// <summary>
        /// Starts a fresh live scan only when EventsEnabled is set. It shows the same resource text
        /// in three status fields and switches the mode to Scanning. It then resets the tracker,
        /// frame counter and last-seen map, queues a band update and clears the data source.
        /// Finally it clears the selected network and starts the view state.
        /// </summary>
        public void StartScan()
        {
            if (EventsEnabled)
            {
                try
                {
                    statusBars.Radios = ResourceStrings.Get(1626849267);
                    statusBars.AnalyzerStatusBar.Frame_Count = ResourceStrings.Get(1626849267);
                    statusBars.AnalyzerStatusBar.Session_Scan = ResourceStrings.Get(1626849267);
                    WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = AnalyzerMode.Scanning;
                    WinFiApp.Tracker.Reset();
                    FrameCount = 0;
                    LastSeenTimes = new Dictionary<int, DateTime>();
                    QueueBandSelectionUpdate();
                    DataSource.ClearAll();

                    SetServicesActive(false);
                    WinFiApp.GetRuntimeContext().Network = null;
                    WinFiApp.GetViewState().Start();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Stops the running view state and marks the mode as Stopped. Like StartScan, it does
        /// nothing while EventsEnabled is false.
        /// </summary>
        public void StopScan()
        {
            if (EventsEnabled)
            {
                try
                {
                    WinFiApp.GetViewState().Stop();
                    WinFiApp.GetSettingsHost().GetSettings().Scan.Mode = AnalyzerMode.Stopped;
                    QueueBandSelectionUpdate();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Shows the timestamp of scan number index, counting from zero, together with a one-based
        /// scan counter zero-padded to the width of the total count. Example: ZoomSlider.Maximum
        /// 149 gives a total of 150, so the format is "000" and index 4 shows as "005" of "150".
        /// </summary>
        private void UpdateSessionStatus(int index)
        {
            try
            {
                // ElementAt throws for an index outside Scan_Index_List, and the exception is
                // logged.
                statusBars.SessionStatusBar.Current_Time = WinFiApp.GetViewState().Scan_Index_List.ElementAt(index).Timestamp.ToLongTimeString().ToString();
                statusBars.SessionStatusBar.Session_Scan = (index + 1).ToString(new string('0', (ZoomSlider.Maximum + 1).ToString().Length));
                statusBars.SessionStatusBar.Session_Count = (ZoomSlider.Maximum + 1).ToString();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Clears the frame counter and last-seen map and calls SetButtonStates with false, only
        /// while EventsEnabled is set.
        /// </summary>
        private void ResetScanData()
        {
            if (EventsEnabled)
            {
                try
                {
                    FrameCount = 0;
                    LastSeenTimes = new Dictionary<int, DateTime>();
                    SetButtonStates(false);
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Checks for a file in the data folder that holds the name of a pending scan file. When it
        /// exists, reads the name, deletes the file so it is handled once, and aborts any live
        /// scan. It then records the name in LastFileSettings with interval 0. The replay is posted
        /// to the dispatcher rather than started inline, so it runs after the current call returns.
        /// </summary>
        private void LoadPendingScan()
        {
            try
            {
                if (EventsEnabled)
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ResourceStrings.Get(1626863035))))
                    {
                        string pendingName = System.IO.File.ReadAllText(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ResourceStrings.Get(1626863035)));
                        System.IO.File.Delete(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ResourceStrings.Get(1626863035)));

                        if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Scanning)
                        {
                            WinFiApp.GetViewState().Abort();
                        }

                        // LastFileSettings is created on demand, so the three assignments below
                        // never hit a null reference.
                        if (WinFiApp.GetSettingsHost().GetSettings().LastFileSettings == null)
                        {
                            WinFiApp.GetSettingsHost().GetSettings().LastFileSettings = new WinFi.helper.LastFileSettings();
                        }
                        WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.FileName = pendingName;
                        WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Options = ResourceStrings.aca(1626851504);
                        WinFiApp.GetSettingsHost().GetSettings().LastFileSettings.Interval = 0;
                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new Action(delegate () { StartReplay(pendingName); }));
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Builds per-timestamp series for one network across all scans of the loaded replay. Key 0
        /// holds RSSI, key 1 SNR, key 2 signal strength and key 3 channel utilization. All four
        /// keys always exist, and they stay empty when there is no scan list or the network never
        /// appears. Scans with equal timestamps overwrite each other's values.
        /// </summary>
        private Dictionary<int, Dictionary<DateTime, int>> CreateSignalIndex(WiFi_Model network)
        {
            Dictionary<int, Dictionary<DateTime, int>> index = new Dictionary<int, Dictionary<DateTime, int>>();
            for (int key = 0; key < 4; key++)
            {
                index.Add(key, new Dictionary<DateTime, int>());
            }
            List<PacketIndexEntry> scans = WinFiApp.GetViewState().Scan_Index_List;
            for (int i = 0; scans != null && i < scans.Count; i++)
            {
                ScanResult beacon = GetNetworkItem(i, network);
                if (beacon != null)
                {
                    index[0][scans[i].Timestamp] = beacon.GetRssi();
                    index[1][scans[i].Timestamp] = beacon.SNR;
                    index[2][scans[i].Timestamp] = beacon.GetSignalStrength();
                    index[3][scans[i].Timestamp] = beacon.ChannelUtilization;
                }
            }
            return index;
        }

        /// <summary>
        /// Looks up the network in page index of the replay reader by comparing GetIdHash with the
        /// network's HashCode. Returns null when the current view state is not a ScanFilePlayer,
        /// when it has no reader, when the page is null, or when nothing matches.
        /// </summary>
        private ScanResult GetNetworkItem(int index, WiFi_Model network)
        {
            try
            {
                ScanFilePlayer player = WinFiApp.GetViewState().Current as ScanFilePlayer;
                if (player?.reader != null)
                {
                    return player.reader.GetPage(index)?.FirstOrDefault(beacon => beacon.GetIdHash() == network.HashCode);
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

            return null;
        }

        /// <summary>
        /// Lets the user pick a file with the given extension and passes its path, with that
        /// extension text removed, to LoadScanFile. LoadScanFile then rebuilds the file names it
        /// reads by appending extensions.
        /// </summary>
        public void ImportProfiles()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FileName = string.Empty;
                dialog.DefaultExt = ResourceStrings.Get(1626800191);
                dialog.Filter = ResourceStrings.Get(1626800136);

                if (dialog.ShowDialog() == true)
                {
                    // Replace removes every occurrence of the extension text in the path, not only
                    // the suffix.
                    LoadScanFile(dialog.FileName.Replace(ResourceStrings.Get(1626800191), string.Empty));
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Reads two sibling files sharing basePath: one is turned into a BSS entry struct, and the
        /// other supplies its raw element bytes. Both are parsed into a single ScanResult, which is
        /// passed to RefreshScanResults as a one-item collection. A missing file or a bad struct
        /// throws, gets logged, and leaves the grid unchanged.
        /// </summary>
        private void LoadScanFile(string basePath)
        {
            try
            {
                byte[] entryBytes = System.IO.File.ReadAllBytes(basePath + ResourceStrings.Get(1626800191));
                byte[] elementBytes = System.IO.File.ReadAllBytes(basePath + ResourceStrings.Get(1626800146));

                WinFiBssEntry entry = new WinFiBssEntry(WlanBssEntryMarshaler.BytesToStruct(entryBytes));
                entry.IEs = elementBytes;
                InformationElementParser.ParseElements(InformationElements.ParseElements(entry.IEs));
                ScanResult result = new ScanResult(entry);

                RefreshScanResults(new ObservableCollection<ScanResult> { result }, false);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Assigns the static DataGrid from the page's grid control, so static helpers such as
        /// SyncColumnWidths can reach it. It then sets the group caption format and builds the
        /// columns and frozen columns. Finally it subscribes the column drag, sort, edit and
        /// grouping handlers and enables drag and drop.
        /// </summary>
        private void InitializeGrid()
        {
            try
            {
                DataGrid = ColumnsGrid;
                DataGrid.GroupCaptionTextFormat = ResourceStrings.Get(1626800239);
                // The renderer under this key is removed before adding the custom
                // GroupCaptionRenderer, so Add does not fail on an existing key.
                DataGrid.CellRenderers.Remove(ResourceStrings.Get(1626800208));
                DataGrid.CellRenderers.Add(ResourceStrings.Get(1626800208), new GroupCaptionRenderer());

                RebuildColumns();
                UpdateFrozenColumns();

                DataGrid.QueryColumnDragging += OnQueryColumnDragging;
                DataGrid.SortColumnsChanged += OnSortColumnsChanged;
                DataGrid.CurrentCellBeginEdit += OnCurrentCellBeginEdit;
                DataGrid.CurrentCellEndEdit += OnCurrentCellEndEdit;
                DataGrid.GroupColumnDescriptions.CollectionChanged += OnGroupColumnsChanged;

                EnableDragDrop();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Runs when the grid's visual container loads. It stores the container, applies the saved
        /// zoom, and hooks touch and manipulation events so the page can pan and zoom. Errors are
        /// swallowed.
        /// </summary>
        private void OnGridLoaded(object sender, EventArgs e)
        {
            try
            {
                GridVisualContainer = (VisualContainer)sender;
                if (GridVisualContainer != null)
                {
                    ApplyZoom(WinFiApp.GetSettingsHost().GetSettings().Zoom);
                    GridVisualContainer.IsManipulationEnabled = true;
                    GridVisualContainer.TouchUp += OnTouchUp;
                    GridVisualContainer.TouchDown += OnTouchDown;
                    GridVisualContainer.ManipulationStarting += OnManipulationStarting;
                    GridVisualContainer.ManipulationDelta += OnManipulationDelta;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Keeps activeTouchCount equal to the number of fingers down; the lock pairs with the read
        /// in OnManipulationDelta.
        /// </summary>
        private void OnTouchUp(object sender, TouchEventArgs e)
        {
            lock (syncLock)
            {
                activeTouchCount--;
            }
        }

        private void OnTouchDown(object sender, TouchEventArgs e)
        {
            lock (syncLock)
            {
                activeTouchCount++;
            }
        }

        /// <summary>
        /// Using ScrollHost as the manipulation container makes ManipulationOrigin and the deltas
        /// relative to the scroll host.
        /// </summary>
        private void OnManipulationStarting(object sender, ManipulationStartingEventArgs e)
        {
            e.ManipulationContainer = ScrollHost;
            e.Handled = true;
        }

        /// <summary>
        /// With two or more touches it zooms: the container's layout matrix is scaled around the
        /// pinch point, and the scroll offsets are adjusted so that point stays put. With fewer
        /// touches it pans by subtracting the translation from the scroll offsets. Errors, such as
        /// a missing container, are swallowed.
        /// </summary>
        private void OnManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            try
            {
                int touchCount = 0;
                lock (syncLock)
                {
                    touchCount = activeTouchCount;
                }

                if (touchCount >= 2)
                {
                    Matrix matrix = GridVisualContainer.LayoutTransform.Value;
                    Point? hostOrigin = (e.ManipulationContainer as FrameworkElement)?.TranslatePoint(e.ManipulationOrigin, ScrollHost);
                    // Without an origin in ScrollHost coordinates the gesture is ignored.
                    if (!hostOrigin.HasValue)
                    {
                        return;
                    }

                    ManipulationDelta delta = e.DeltaManipulation;
                    matrix.ScaleAt(delta.Scale.X, delta.Scale.Y, hostOrigin.Value.X, hostOrigin.Value.Y);
                    GridVisualContainer.LayoutTransform = new MatrixTransform(matrix);
                    Point? gridOrigin = (e.ManipulationContainer as FrameworkElement)?.TranslatePoint(e.ManipulationOrigin, GridVisualContainer);
                    double horizontalOffset = ScrollHost.HorizontalOffset;
                    double verticalOffset = ScrollHost.VerticalOffset;
                    double originX = gridOrigin.Value.X;
                    double scaledX = gridOrigin.Value.X;
                    double scaleX = delta.Scale.X;

                    // Because scaledX equals originX, the shift is x·(1−scale). Example: x 100 and
                    // scale 1.1 give −10, so the horizontal offset grows by 10 times the
                    // extent-to-width ratio.
                    double shiftX = originX - scaledX * scaleX;
                    double originY = gridOrigin.Value.Y;
                    double scaledY = gridOrigin.Value.Y;
                    double scaleY = delta.Scale.Y;
                    double shiftY = originY - scaledY * scaleY;

                    // Scales the shift from container coordinates into scroll extent units before
                    // it is applied to the offsets.
                    double ratioX = ScrollHost.ExtentWidth / GridVisualContainer.ActualWidth;
                    double ratioY = ScrollHost.ExtentHeight / GridVisualContainer.ActualHeight;

                    ScrollHost.ScrollToHorizontalOffset(horizontalOffset - shiftX * ratioX);
                    ScrollHost.ScrollToVerticalOffset(verticalOffset - shiftY * ratioY);
                    e.Handled = true;
                }
                else
                {
                    ScrollHost.ScrollToHorizontalOffset(ScrollHost.HorizontalOffset - e.DeltaManipulation.Translation.X);
                    ScrollHost.ScrollToVerticalOffset(ScrollHost.VerticalOffset - e.DeltaManipulation.Translation.Y);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Sets the grid's frozen column count from the profile's FrozenColumns, which counts
        /// visible columns only. Columns are walked in display order, and hidden ones before the
        /// limit are frozen as well. Example: limit 2 with columns A visible, B hidden, C visible
        /// and D gives frozenCount 3 (A, B and C). Null columns are skipped.
        /// </summary>
        private void UpdateFrozenColumns()
        {
            try
            {
                int frozenCount = 0;
                int visibleCount = 0;
                foreach (WinFiDataGridColumn column in WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Columns.OrderBy(item => item.DisplayIndex))
                {
                    if (visibleCount < WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.FrozenColumns)
                    {
                        if (column != null)
                        {
                            frozenCount++;
                            if (!column.IsHidden)
                            {
                                visibleCount++;
                            }
                        }
                    }
                }
                DataGrid.FrozenColumnCount = frozenCount;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
    }
}
