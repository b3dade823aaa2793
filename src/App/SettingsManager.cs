/*
 * Loads, repairs and saves the application settings, and keeps a working copy of the view profiles
 * apart from the stored ones. The constructor runs a fixed sequence. LoadSettings reads the
 * settings file or rebuilds it. CopyProfiles deep-copies the stored profiles into the working set.
 * The tab layout is then checked and either saved as last known good, restored from that snapshot,
 * or replaced with defaults. All state lives in two fields, settings and viewProfiles. The Clone
 * methods build new objects member by member, so edits to the working copy stay out of the stored
 * settings until SaveSettings or WriteSettingsFile copies them back. The loading, saving and
 * cloning methods catch and log exceptions instead of throwing, so a failure leaves a default or
 * partly filled result in place.
 */
using System;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi.helper;

/// <summary>
/// Owns the settings object and the working view profiles. Construction alone reads, and sometimes
/// rewrites, files in WinFiApp.GetDataFolder(), so creating an instance has file-system side
/// effects.
/// </summary>
public sealed class SettingsManager {
    /// <summary>
    /// Current settings. LoadSettings replaces this object wholesale, so a reference taken earlier
    /// through GetSettings no longer matches after a reload or ResetConnection.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private AppSettingsHolder settings;

    /// <summary>
    /// Working profiles. CopyProfiles fills this field, which stays null until then. SaveSettings
    /// copies the current profile back, and WriteSettingsFile copies the whole set back when
    /// AutoSave is on.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private ViewProfiles viewProfiles;

    /// <summary>
    /// Combined with WinFiApp.GetDataFolder() to give the path that LoadSettings reads and
    /// SaveSettings and WriteSettingsFile overwrite. The field is public and writable, so changing
    /// it redirects all three.
    /// </summary>
    public string SettingsFileName = StringTable.aca(1626814198);

    /// <summary>
    /// Profiles file in the same folder. It is only read, and only when LoadSettings rebuilds
    /// settings from defaults; its Profiles list is then carried into the new settings.
    /// </summary>
    public string ProfilesFileName = StringTable.aca(1626862905);

    /// <summary>
    /// Order matters: CopyProfiles needs the settings that LoadSettings produced, and the layout
    /// checks read the Layout that LoadSettings has already cleaned. A valid layout is snapshotted
    /// as last known good. Otherwise the snapshot is restored if it exists and passes its own
    /// check, and defaults are the last resort.
    /// </summary>
    public SettingsManager() {
        LoadSettings();
        CopyProfiles();
        if (HasValidLayout()) {
            // This snapshot is made in memory only. The constructor writes nothing, so it reaches
            // disk only through a later SaveSettings or WriteSettingsFile.
            SaveCurrentLayoutAsLastKnownGood();
        } else if (IsLastKnownGoodInitialized()) {
            if (HasValidLastKnownGoodLayout()) {
                UseLastKnownGoodLayout();
            } else {
                LoadDefaultLayout();
                // The fresh default tabs go through the same IsSupportedCommand filter that
                // LoadSettings applied to the loaded layout.
                CleanTabLayout();
            }
        } else {
            LoadDefaultLayout();
            CleanTabLayout();
        }
    }

    /// <summary>
    /// Source label that every catch block in this class passes to WinFiApp.LogException.
    /// </summary>
    private static string logSource = StringTable.aca(1626814161);
    public AppSettingsHolder GetSettings() {
        return settings;
    }

    /// <summary>
    /// Read-only aliases: Information returns GetSettings() and Root returns GetViewProfiles().
    /// </summary>
    public AppSettingsHolder Information => GetSettings();

    public ViewProfiles Root => GetViewProfiles();

    /// <summary>
    /// No null check. Replacing settings does not refresh viewProfiles, so call CopyProfiles
    /// afterwards if the working copy should follow the new settings.
    /// </summary>
    public void SetSettings(AppSettingsHolder value) {
        settings = value;
    }

    public ViewProfiles GetViewProfiles() {
        return viewProfiles;
    }

    public void SetViewProfiles(ViewProfiles value) {
        viewProfiles = value;
    }

    /// <summary>
    /// Create a working copy of the stored view profiles
    /// </summary>
    public void CopyProfiles() {
        // If Profiles is null, CloneViewProfiles returns a default ViewProfiles rather than null.
        // A null settings object throws here instead; the exception is only logged and
        // viewProfiles keeps its old value.
        try {
            SetViewProfiles(CloneViewProfiles(GetSettings().Profiles));
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Deep copy: the scalar members are copied and each profile goes through CloneProfile. A null
    /// input yields a default ViewProfiles. If inProfiles.Profiles is null, the foreach throws
    /// after the new list is assigned, so the result keeps the copied scalars and an empty list.
    /// </summary>
    public ViewProfiles CloneViewProfiles(ViewProfiles inProfiles) {
        ViewProfiles result = new ViewProfiles();
        try {
            if ((inProfiles != null)) {
                result.NewMode = inProfiles.NewMode;
                result.AutoSave = inProfiles.AutoSave;
                result.CurrentProfile = inProfiles.CurrentProfile;
                result.Profiles = new System.Collections.Generic.List<ViewProfile>();
                foreach (var item in inProfiles.Profiles) {
                    result.Profiles.Add(CloneProfile(item));
                }
            }
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return result;
    }

    /// <summary>
    /// A null inProfile throws on the first access, and a blank ViewProfile is returned after
    /// logging. Filter and DataGrid are deep-copied by their own Clone methods, each of which
    /// returns a default object when it fails.
    /// </summary>
    public ViewProfile CloneProfile(ViewProfile inProfile) {
        ViewProfile result = new ViewProfile();
        try {
            result.Name = inProfile.Name;
            result.Filter = CloneFilterSettings(inProfile.Filter);
            result.DataGrid = CloneDataGrid(inProfile.DataGrid);
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return result;
    }

    /// <summary>
    /// Each column becomes a new WinFiDataGridColumn, so reordering, resizing or hiding columns in
    /// the copy leaves the source intact. Columns are collected in a temporary collection and
    /// assigned only after the loop, so an exception midway leaves result.Columns at its default
    /// rather than half filled.
    /// </summary>
    public DataGrid CloneDataGrid(DataGrid inGrid) {
        DataGrid result = new DataGrid();
        try {
            System.Collections.ObjectModel.ObservableCollection<WinFiDataGridColumn> tmpInCols = new System.Collections.ObjectModel.ObservableCollection<WinFiDataGridColumn>();
            foreach (var item in inGrid.Columns) {
                tmpInCols.Add(new WinFiDataGridColumn() {
                    ID = item.ID,
                    DisplayIndex = item.DisplayIndex,
                    Header = item.Header,
                    MenuText = item.MenuText,
                    Width = item.Width,
                    MinWidth = item.MinWidth,
                    MaxWidth = item.MaxWidth,
                    SortMemberPath = item.SortMemberPath,
                    CellTemplate = item.CellTemplate,
                    HeaderStyle = item.HeaderStyle,
                    ToolTipTemplate = item.ToolTipTemplate,
                    IsHidden = item.IsHidden
                });
            }

            result.FrozenColumns = inGrid.FrozenColumns;
            result.UnreachableTimeout = inGrid.UnreachableTimeout;
            result.UnreachableCounter = inGrid.UnreachableCounter;
            result.RegExMacGrouping = inGrid.RegExMacGrouping;
            result.Columns = tmpInCols;
            result.ColumnSelectorSort = inGrid.ColumnSelectorSort;
            result.ShowHeaderToolTips = inGrid.ShowHeaderToolTips;

            // Grouping and Sorting are assigned directly instead of being rebuilt through a clone
            // method as Columns is.
            result.Grouping = inGrid.Grouping;
            result.Sorting = inGrid.Sorting;
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return result;
    }

    /// <summary>
    /// Precondition: inFilter.Thresholds must hold at least four non-null entries at indices 0 to
    /// 3. A shorter array, a null entry or a null inFilter throws, the exception is logged and the
    /// plain FilterSettings created above is returned.
    /// </summary>
    public FilterSettings CloneFilterSettings(FilterSettings inFilter) {
        FilterSettings result = new FilterSettings();
        try {
            // Exactly four Threshold objects are built, and any source entries past index 3 are
            // dropped from the copy.
            Threshold[] tmpThresholds = new Threshold[4];
            tmpThresholds[0] = new Threshold();
            tmpThresholds[0].Excellent_Start = inFilter.Thresholds[0].Excellent_Start;
            tmpThresholds[0].Good_Start = inFilter.Thresholds[0].Good_Start;
            tmpThresholds[0].Good_End = inFilter.Thresholds[0].Good_End;
            tmpThresholds[0].Weak_Start = inFilter.Thresholds[0].Weak_Start;
            tmpThresholds[0].Weak_End = inFilter.Thresholds[0].Weak_End;
            tmpThresholds[0].Poor_Start = inFilter.Thresholds[0].Poor_Start;

            tmpThresholds[1] = new Threshold();
            tmpThresholds[1].Excellent_Start = inFilter.Thresholds[1].Excellent_Start;
            tmpThresholds[1].Good_Start = inFilter.Thresholds[1].Good_Start;
            tmpThresholds[1].Good_End = inFilter.Thresholds[1].Good_End;
            tmpThresholds[1].Weak_Start = inFilter.Thresholds[1].Weak_Start;
            tmpThresholds[1].Weak_End = inFilter.Thresholds[1].Weak_End;
            tmpThresholds[1].Poor_Start = inFilter.Thresholds[1].Poor_Start;

            tmpThresholds[2] = new Threshold();
            tmpThresholds[2].Excellent_Start = inFilter.Thresholds[2].Excellent_Start;
            tmpThresholds[2].Good_Start = inFilter.Thresholds[2].Good_Start;
            tmpThresholds[2].Good_End = inFilter.Thresholds[2].Good_End;
            tmpThresholds[2].Weak_Start = inFilter.Thresholds[2].Weak_Start;
            tmpThresholds[2].Weak_End = inFilter.Thresholds[2].Weak_End;
            tmpThresholds[2].Poor_Start = inFilter.Thresholds[2].Poor_Start;

            tmpThresholds[3] = new Threshold();
            tmpThresholds[3].Excellent_Start = inFilter.Thresholds[3].Excellent_Start;
            tmpThresholds[3].Good_Start = inFilter.Thresholds[3].Good_Start;
            tmpThresholds[3].Good_End = inFilter.Thresholds[3].Good_End;
            tmpThresholds[3].Weak_Start = inFilter.Thresholds[3].Weak_Start;
            tmpThresholds[3].Weak_End = inFilter.Thresholds[3].Weak_End;
            tmpThresholds[3].Poor_Start = inFilter.Thresholds[3].Poor_Start;

            // result is replaced only here, after all four thresholds were copied. A failure above
            // therefore returns the untouched new FilterSettings, never a mix of copied and
            // default values.
            result = new FilterSettings() {
                TextFilterType = inFilter.TextFilterType,
                TextFilterValue = inFilter.TextFilterValue,
                Thresholds = tmpThresholds,
                open_networks = inFilter.open_networks,
                secured_networks = inFilter.secured_networks,
                hidden_networks = inFilter.hidden_networks,
                unreachable_networks = inFilter.unreachable_networks,
                band_24 = inFilter.band_24,
                band_5 = inFilter.band_5,
                band_6 = inFilter.band_6,
                excellent_RSSI = inFilter.excellent_RSSI,
                good_RSSI = inFilter.good_RSSI,
                weak_RSSI = inFilter.weak_RSSI,
                poor_RSSI = inFilter.poor_RSSI,
                excellent_SNR = inFilter.excellent_SNR,
                good_SNR = inFilter.good_SNR,
                weak_SNR = inFilter.weak_SNR,
                poor_SNR = inFilter.poor_SNR,
                excellent_Signal = inFilter.excellent_Signal,
                good_Signal = inFilter.good_Signal,
                weak_Signal = inFilter.weak_Signal,
                poor_Signal = inFilter.poor_Signal,
                excellent_ChannelUtilization = inFilter.excellent_ChannelUtilization,
                good_ChannelUtilization = inFilter.good_ChannelUtilization,
                weak_ChannelUtilization = inFilter.weak_ChannelUtilization,
                poor_ChannelUtilization = inFilter.poor_ChannelUtilization
            };
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return result;
    }
    /// <summary>
    /// save the current settings must be called after window is modified!
    /// </summary>
    public void SaveSettings() {
        // Copies only the current profile from the working set back into settings, using
        // CurrentProfile as the index into both lists, then serializes the whole settings object
        // over the file. AutoSave is not consulted here. If the index is out of range in either
        // list, the exception is logged and nothing is written.
        try {
            GetSettings().Profiles.Profiles[GetSettings().Profiles.CurrentProfile] = CloneProfile(GetViewProfiles().Profiles[GetSettings().Profiles.CurrentProfile]);
            string tmpXML = SettingsSerializer.Serialize(GetSettings(), typeof(AppSettingsHolder));
            System.IO.File.WriteAllText(System.IO.Path.Combine(WinFiApp.GetDataFolder(), SettingsFileName), tmpXML);
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Drops the unsaved changes (an edited SSH connection whose test failed): reloads the settings file.
    /// </summary>
    public void ResetConnection() {
        // Reloading replaces the settings object but leaves viewProfiles as it is. LoadSettings
        // may also rewrite the file if its edition checks call for a reset.
        LoadSettings();
    }

    /// <summary>
    /// load saved settings
    /// </summary>
    public void LoadSettings() {
        // Starts from a blank holder so that settings is never null if anything below fails. An
        // existing file is deserialized and run through the edition checks. When a reset is
        // needed, or no file exists, defaults are built, the profiles file is merged in and the
        // result is written back. Null filter texts are normalised and unsupported tabs removed at
        // the end.
        try {
            SetSettings(new AppSettingsHolder());
            if (System.IO.File.Exists(System.IO.Path.Combine(WinFiApp.GetDataFolder(), SettingsFileName))) {
                SetSettings((AppSettingsHolder)SettingsSerializer.Deserialize(System.IO.File.ReadAllText(System.IO.Path.Combine(WinFiApp.GetDataFolder(), SettingsFileName)), typeof(AppSettingsHolder)));

                // A file without PCAPSupport deserializes it as null; the default from
                // SettingsDefaults is filled in before anything else reads it.
                if (GetSettings().PCAPSupport == null) {
                    GetSettings().PCAPSupport = SettingsDefaults.CreatePcapSupport();
                }

                // To prevent infinite loops.
                bool doReset = GetSettings().Reset;
                // With a stored key, the stored license status drives DesiredEdition; otherwise
                // ActivationLevel2 does. Each test runs only while doReset is still false, so the
                // first test that sets an edition wins. Example: key stored, LastEdition 2,
                // DesiredEdition 2, IsProcessing2 false. The first two tests pass, and the last
                // branch sets DesiredEdition 0 because LastEdition is not 0.
                if (LicenseActivator.IsKeyStored2() == true) {
                    // A value below 1 in either edition field counts as unset here and forces
                    // edition 2.
                    if ((doReset == false) && ((GetSettings().LastEdition < 1) || (GetSettings().DesiredEdition < 1))) {
                        GetSettings().DesiredEdition = 2;
                        doReset = true;
                    }

                    if (doReset == false) {
                        // A mismatch between the last applied edition and the desired one also
                        // falls back to 2 instead of honouring DesiredEdition.
                        if (GetSettings().LastEdition != GetSettings().DesiredEdition) {
                            GetSettings().DesiredEdition = 2;
                            doReset = true;
                        }
                    }

                    if (doReset == false) {
                        if (LicenseActivator.IsProcessing2() == true) {
                            // StoredStatus is compared with two fixed strings: the first maps to
                            // edition 1, the second to edition 2. A reset is requested only if
                            // LastEdition differs, and any other status leaves doReset false.
                            if (LicenseActivator.StoredStatus() == StringTable.aca(1626849227) && GetSettings().LastEdition != 1) {
                                GetSettings().DesiredEdition = 1;
                                doReset = true;
                            } else if (LicenseActivator.StoredStatus() == StringTable.aca(1626813758) && GetSettings().LastEdition != 2) {
                                GetSettings().DesiredEdition = 2;
                                doReset = true;
                            }
                        } else if (GetSettings().LastEdition != 0) {
                            GetSettings().DesiredEdition = 0;
                            doReset = true;
                        }
                    }
                } else {
                    // Without a stored key, level 0 requires both LastEdition and DesiredEdition
                    // to be 0. Any other level is compared only with LastEdition and becomes the
                    // new DesiredEdition.
                    if (LicenseActivator.ActivationLevel2() == 0) {
                        if ((GetSettings().LastEdition != 0) || (GetSettings().DesiredEdition != 0)) {
                            GetSettings().DesiredEdition = 0;
                            doReset = true;
                        }
                    } else if (GetSettings().LastEdition != LicenseActivator.ActivationLevel2()) {
                        GetSettings().DesiredEdition = LicenseActivator.ActivationLevel2();
                        doReset = true;
                    }
                }

                // A reset discards everything read from the settings file. Only the desired
                // edition is kept, saved in a local first because the defaults replace the
                // settings object on the next lines.
                if (doReset == true) {
                    int desiredEdition = GetSettings().DesiredEdition;
                    SetSettings(new AppSettingsHolder());
                    SetSettings(SettingsDefaults.CreateDefaultSettings(14.0));

                    // Only the Profiles list comes from the profiles file; NewMode, AutoSave and
                    // CurrentProfile keep the values from the defaults.
                    if (System.IO.File.Exists(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ProfilesFileName))) GetSettings().Profiles.Profiles = ((ViewProfiles)SettingsSerializer.Deserialize(System.IO.File.ReadAllText(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ProfilesFileName)), typeof(ViewProfiles))).Profiles;
                    // desiredEdition can be -1 when the file's Reset flag forced the reset and its
                    // DesiredEdition was -1, because no test above replaced it. The fresh defaults
                    // then decide: a DesiredEdition below 1 becomes LastEdition, or 1 if
                    // LastEdition is also below 1.
                    if (desiredEdition != -1) {
                        GetSettings().LastEdition = desiredEdition;
                        GetSettings().DesiredEdition = desiredEdition;
                    } else {
                        if (GetSettings().DesiredEdition < 1) {
                            if (GetSettings().LastEdition < 1) {
                                GetSettings().DesiredEdition = 1;
                            } else {
                                GetSettings().DesiredEdition = GetSettings().LastEdition;
                            }
                        }

                        // Both fields end equal, so the next load does not see a
                        // LastEdition/DesiredEdition mismatch on this account.
                        GetSettings().LastEdition = GetSettings().DesiredEdition;
                    }

                    // Persists the reset at once. With AutoSave on, WriteSettingsFile first
                    // overwrites Profiles from viewProfiles. That field is still null during the
                    // constructor, but after ResetConnection it holds the working set.
                    WriteSettingsFile();
                }
            } else {
                // No settings file: start from defaults, take the profiles list from the profiles
                // file if one exists, and write a new settings file. The edition fields keep the
                // values from the defaults.
                SetSettings(new AppSettingsHolder());
                SetSettings(SettingsDefaults.CreateDefaultSettings(14.0));

                if (System.IO.File.Exists(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ProfilesFileName))) GetSettings().Profiles.Profiles = ((ViewProfiles)SettingsSerializer.Deserialize(System.IO.File.ReadAllText(System.IO.Path.Combine(WinFiApp.GetDataFolder(), ProfilesFileName)), typeof(ViewProfiles))).Profiles;
                WriteSettingsFile();
            }

            // Every profile ends up with a non-null TextFilterValue, so code reading the filter
            // text sees an empty string instead of null. A profile with a null Filter throws here,
            // and CleanTabLayout is then skipped for this load.
            foreach (var item in GetSettings().Profiles.Profiles) {
                if (item.Filter.TextFilterValue == null) {
                    item.Filter.TextFilterValue = string.Empty;
                }
            }

            // Runs on every load path that gets this far, so tabs that WinFiApp.IsSupportedCommand
            // rejects are gone before the constructor runs its layout checks.
            CleanTabLayout();
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Write the current settings to the settings file
    /// </summary>
    public void WriteSettingsFile() {
        // With AutoSave on and a working set present, the whole working set replaces the stored
        // profiles before writing. With AutoSave off, the stored profiles are written unchanged,
        // and working edits reach the file only through SaveSettings.
        try {
            if ((GetSettings() != null)) {
                if ((GetSettings().Profiles != null)) {
                    if (GetSettings().Profiles.AutoSave == true) {
                        if ((GetViewProfiles() != null)) {
                            GetSettings().Profiles = CloneViewProfiles(GetViewProfiles());
                        }
                    }
                }
            }

            string tmpXML = SettingsSerializer.Serialize(GetSettings(), typeof(AppSettingsHolder));
            System.IO.File.WriteAllText(System.IO.Path.Combine(WinFiApp.GetDataFolder(), SettingsFileName), tmpXML);
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Clean tabs from unknown or obsolete entries
    /// </summary>
    private void CleanTabLayout() {
        // Cleans four places the same way: the analyzer tool window, each external analyzer
        // window, the main window and each external main window. The LastKnownGood copies are left
        // alone. Tabs to drop are gathered first and removed in a second loop, because changing an
        // ObservableCollection while enumerating it throws.
        try {
            ObservableCollection<WinFiTab> tmpRemoveTabs = new ObservableCollection<WinFiTab>();
            foreach (var tmpTab in GetSettings().Layout.ToolWindow_Analyzer.Tabs) {
                if (!WinFiApp.IsSupportedCommand(tmpTab.Name)) {
                    tmpRemoveTabs.Add(tmpTab);
                }
            }

            foreach (var tmpItem in tmpRemoveTabs) {
                GetSettings().Layout.ToolWindow_Analyzer.Tabs.Remove(tmpItem);
            }

            foreach (var tmpExtTool in GetSettings().Layout.ExternalToolWindows_Analyzer) {
                // A new list for each window keeps removals limited to the window the tabs were
                // found in.
                tmpRemoveTabs = new ObservableCollection<WinFiTab>();
                foreach (var tmpTab in tmpExtTool.Tabs) {
                    if (!WinFiApp.IsSupportedCommand(tmpTab.Name)) {
                        tmpRemoveTabs.Add(tmpTab);
                    }
                }

                foreach (var tmpItem in tmpRemoveTabs) {
                    tmpExtTool.Tabs.Remove(tmpItem);
                }
            }

            tmpRemoveTabs = new ObservableCollection<WinFiTab>();
            foreach (var tmpTab in GetSettings().Layout.Window_Main.Tabs) {
                if (!WinFiApp.IsSupportedCommand(tmpTab.Name)) {
                    tmpRemoveTabs.Add(tmpTab);
                }
            }

            foreach (var tmpItem in tmpRemoveTabs) {
                GetSettings().Layout.Window_Main.Tabs.Remove(tmpItem);
            }

            foreach (var tmpExtTool in GetSettings().Layout.Window_Main_External) {
                tmpRemoveTabs = new ObservableCollection<WinFiTab>();
                foreach (var tmpTab in tmpExtTool.Tabs) {
                    if (!WinFiApp.IsSupportedCommand(tmpTab.Name)) {
                        tmpRemoveTabs.Add(tmpTab);
                    }
                }

                foreach (var tmpItem in tmpRemoveTabs) {
                    tmpExtTool.Tabs.Remove(tmpItem);
                }
            }
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Checks, if the known UI tabs appear at most once in the current layout.
    /// </summary>
    /// <returns></returns>
    private bool HasValidLayout() {
        // Counts each supported tab name across the main window, the analyzer tool window and all
        // external windows. Each tested name must appear exactly once, or zero times if
        // IsSupportedCommand rejects it. Example: a tested tab present in both the main window and
        // an external window counts 2, and the method returns false.
        try {
            System.Collections.Generic.Dictionary<string, int> tmpTabs = new System.Collections.Generic.Dictionary<string, int>();
            // The empty-name key lets a tab with an empty Name be counted, if IsSupportedCommand
            // accepts it, without a KeyNotFoundException. Neither this key nor the first named key
            // is part of the returned test.
            tmpTabs.Add(string.Empty, 0);
            tmpTabs.Add(StringTable.aca(1626863490), 0);
            tmpTabs.Add(StringTable.aca(1626863596), 0);
            tmpTabs.Add(StringTable.aca(1626863613), 0);
            tmpTabs.Add(StringTable.aca(1626863564), 0);
            tmpTabs.Add(StringTable.aca(1626863578), 0);
            tmpTabs.Add(StringTable.aca(1626863146), 0);
            tmpTabs.Add(StringTable.aca(1626862996), 0);
            // One extra name is tracked only in debug mode, and only the debug-mode return
            // expression tests it.
            if (WinFiApp.DebugMode == true) {
                tmpTabs.Add(StringTable.aca(1626863074), 0);
            }

            foreach (var tmpCurrTab in GetSettings().Layout.ToolWindow_Analyzer.Tabs) {
                if (WinFiApp.IsSupportedCommand(tmpCurrTab.Name)) {
                    // A supported name that is not a key here throws KeyNotFoundException. The
                    // exception is logged and false is returned, which sends the constructor to
                    // the last-known-good path.
                    tmpTabs[tmpCurrTab.Name]++;
                }
            }

            foreach (var tmpTools in GetSettings().Layout.ExternalToolWindows_Analyzer) {
                foreach (var tmpCurrTab in tmpTools.Tabs) {
                    if (WinFiApp.IsSupportedCommand(tmpCurrTab.Name)) {
                        tmpTabs[tmpCurrTab.Name]++;
                    }
                }
            }

            foreach (var tmpCurrTab in GetSettings().Layout.Window_Main.Tabs) {
                if (WinFiApp.IsSupportedCommand(tmpCurrTab.Name)) {
                    tmpTabs[tmpCurrTab.Name]++;
                }
            }

            foreach (var tmpTools in GetSettings().Layout.Window_Main_External) {
                foreach (var tmpCurrTab in tmpTools.Tabs) {
                    if (WinFiApp.IsSupportedCommand(tmpCurrTab.Name)) {
                        tmpTabs[tmpCurrTab.Name]++;
                    }
                }
            }

            // The two return expressions differ only in the extra debug-mode name. A count of 2 or
            // more for any tested name fails either way.
            if (WinFiApp.DebugMode == true) {
                return ((tmpTabs[StringTable.aca(1626863596)] == 1) || ((tmpTabs[StringTable.aca(1626863596)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863596))))
                            && ((tmpTabs[StringTable.aca(1626863613)] == 1) || ((tmpTabs[StringTable.aca(1626863613)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863613))))
                            && ((tmpTabs[StringTable.aca(1626863564)] == 1) || ((tmpTabs[StringTable.aca(1626863564)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863564))))
                            && ((tmpTabs[StringTable.aca(1626863578)] == 1) || ((tmpTabs[StringTable.aca(1626863578)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863578))))
                            && ((tmpTabs[StringTable.aca(1626863146)] == 1) || ((tmpTabs[StringTable.aca(1626863146)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863146))))
                            && ((tmpTabs[StringTable.aca(1626862996)] == 1) || ((tmpTabs[StringTable.aca(1626862996)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863518))))
                            && ((tmpTabs[StringTable.aca(1626863074)] == 1) || ((tmpTabs[StringTable.aca(1626863074)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863074))));
            } else {
                return ((tmpTabs[StringTable.aca(1626863596)] == 1) || ((tmpTabs[StringTable.aca(1626863596)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863596))))
                            && ((tmpTabs[StringTable.aca(1626863613)] == 1) || ((tmpTabs[StringTable.aca(1626863613)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863613))))
                            && ((tmpTabs[StringTable.aca(1626863564)] == 1) || ((tmpTabs[StringTable.aca(1626863564)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863564))))
                            && ((tmpTabs[StringTable.aca(1626863578)] == 1) || ((tmpTabs[StringTable.aca(1626863578)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863578))))
                            && ((tmpTabs[StringTable.aca(1626862996)] == 1) || ((tmpTabs[StringTable.aca(1626862996)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863518))))
                            && ((tmpTabs[StringTable.aca(1626863146)] == 1) || ((tmpTabs[StringTable.aca(1626863146)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863146))));
            }
        }
         catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        // Reached only after an exception; returning false makes the constructor treat the layout
        // as invalid.
        return false;
    }

    /// <summary>
    /// Checks, if the known UI tabs appear at most once in the last known good layout.
    /// </summary>
    /// <returns></returns>
    private bool HasValidLastKnownGoodLayout() {
        // Same counting as HasValidLayout, but over the LastKnownGood windows, with two
        // differences: names containing the first tracked name are folded into that key, and empty
        // names are skipped instead of counted.
        try {
            System.Collections.Generic.Dictionary<string, int> tmpTabs = new System.Collections.Generic.Dictionary<string, int>();
            // No "" in here. This is a valid combination!
            tmpTabs.Add(StringTable.aca(1626863490), 0);
            tmpTabs.Add(StringTable.aca(1626863596), 0);
            tmpTabs.Add(StringTable.aca(1626863613), 0);
            tmpTabs.Add(StringTable.aca(1626863564), 0);
            tmpTabs.Add(StringTable.aca(1626863578), 0);
            tmpTabs.Add(StringTable.aca(1626863146), 0);
            tmpTabs.Add(StringTable.aca(1626862996), 0);
            if (WinFiApp.DebugMode == true) {
                tmpTabs.Add(StringTable.aca(1626863074), 0);
            }

            foreach (var tmpCurrTab in GetSettings().Layout.LastKnownGood_ToolWindow_Analyzer.Tabs) {
                string tmpName = tmpCurrTab.Name;
                // Any tab whose name contains this string counts under it, so such tabs share one
                // key. That key is not tested in the result, so these tabs never cause a failure.
                // A null Name throws on Contains, and the method then returns false.
                if (tmpName.Contains(StringTable.aca(1626863490))) {
                    tmpName = StringTable.aca(1626863490);
                }

                // Skipping empty names here takes the place of the empty-string key that
                // HasValidLayout uses.
                if (string.IsNullOrEmpty(tmpName) == false) {
                    if (WinFiApp.IsSupportedCommand(tmpName)) {
                        tmpTabs[tmpName]++;
                    }
                }
            }

            foreach (var tmpTools in GetSettings().Layout.LastKnownGood_ExternalToolWindows_Analyzer) {
                foreach (var tmpCurrTab in tmpTools.Tabs) {
                    string tmpName = tmpCurrTab.Name;
                    if (tmpName.Contains(StringTable.aca(1626863490))) {
                        tmpName = StringTable.aca(1626863490);
                    }

                    if (string.IsNullOrEmpty(tmpName) == false) {
                        if (WinFiApp.IsSupportedCommand(tmpName)) {
                            tmpTabs[tmpName]++;
                        }
                    }
                }
            }

            foreach (var tmpCurrTab in GetSettings().Layout.LastKnownGood_Window_Main.Tabs) {
                string tmpName = tmpCurrTab.Name;
                if (tmpName.Contains(StringTable.aca(1626863490))) {
                    tmpName = StringTable.aca(1626863490);
                }

                if (string.IsNullOrEmpty(tmpName) == false) {
                    if (WinFiApp.IsSupportedCommand(tmpName)) {
                        tmpTabs[tmpName]++;
                    }
                }
            }

            foreach (var tmpTools in GetSettings().Layout.LastKnownGood_Window_Main_External) {
                foreach (var tmpCurrTab in tmpTools.Tabs) {
                    string tmpName = tmpCurrTab.Name;
                    if (tmpName.Contains(StringTable.aca(1626863490))) {
                        tmpName = StringTable.aca(1626863490);
                    }

                    if (string.IsNullOrEmpty(tmpName) == false) {
                        if (WinFiApp.IsSupportedCommand(tmpName)) {
                            tmpTabs[tmpName]++;
                        }
                    }
                }
            }

            if (WinFiApp.DebugMode == true) {
                return ((tmpTabs[StringTable.aca(1626863596)] == 1) || ((tmpTabs[StringTable.aca(1626863596)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863596))))
                            && ((tmpTabs[StringTable.aca(1626863613)] == 1) || ((tmpTabs[StringTable.aca(1626863613)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863613))))
                            && ((tmpTabs[StringTable.aca(1626863564)] == 1) || ((tmpTabs[StringTable.aca(1626863564)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863564))))
                            && ((tmpTabs[StringTable.aca(1626863578)] == 1) || ((tmpTabs[StringTable.aca(1626863578)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863578))))
                            && ((tmpTabs[StringTable.aca(1626863146)] == 1) || ((tmpTabs[StringTable.aca(1626863146)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863146))))
                            && ((tmpTabs[StringTable.aca(1626862996)] == 1) || ((tmpTabs[StringTable.aca(1626862996)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863518))))
                            && ((tmpTabs[StringTable.aca(1626863074)] == 1) || ((tmpTabs[StringTable.aca(1626863074)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863074))));
            } else {
                return ((tmpTabs[StringTable.aca(1626863596)] == 1) || ((tmpTabs[StringTable.aca(1626863596)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863596))))
                            && ((tmpTabs[StringTable.aca(1626863613)] == 1) || ((tmpTabs[StringTable.aca(1626863613)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863613))))
                            && ((tmpTabs[StringTable.aca(1626863564)] == 1) || ((tmpTabs[StringTable.aca(1626863564)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863564))))
                            && ((tmpTabs[StringTable.aca(1626863578)] == 1) || ((tmpTabs[StringTable.aca(1626863578)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863578))))
                            && ((tmpTabs[StringTable.aca(1626862996)] == 1) || ((tmpTabs[StringTable.aca(1626862996)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863518))))
                            && ((tmpTabs[StringTable.aca(1626863146)] == 1) || ((tmpTabs[StringTable.aca(1626863146)] == 0) && !WinFiApp.IsSupportedCommand(StringTable.aca(1626863146))));
            }
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// check if the layout was saved earlier (must of been saved at least one time)
    /// </summary>
    /// <returns></returns>
    private bool IsLastKnownGoodInitialized() {
        // True when Layout.LastKnownGood_Window_Main, Layout.LastKnownGood_ToolWindow_Analyzer,
        // Layout.LastKnownGood_ExternalToolWindows_Analyzer and
        // Layout.Analyzer.LastKnownGood_InfoPanel are all non-null. A null Layout or Analyzer
        // throws and yields false after logging.
        try {
            return (GetSettings().Layout.LastKnownGood_Window_Main != null) && (GetSettings().Layout.LastKnownGood_ToolWindow_Analyzer != null) && (GetSettings().Layout.LastKnownGood_ToolWindow_Analyzer != null) && (GetSettings().Layout.LastKnownGood_ExternalToolWindows_Analyzer != null) && (GetSettings().Layout.Analyzer.LastKnownGood_InfoPanel != null);
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// Restore the last known good layout as the current layout
    /// </summary>
    private void UseLastKnownGoodLayout() {
        // Clones rather than assigns, so later edits to the live layout leave the snapshot
        // unchanged. Each Clone method catches its own failures and returns a default object, so a
        // null snapshot part becomes an empty window or list instead of stopping the restore.
        try {
            GetSettings().Layout.Window_Main = CloneWindow(GetSettings().Layout.LastKnownGood_Window_Main);
            GetSettings().Layout.Window_Main_External = CloneWindows(GetSettings().Layout.LastKnownGood_Window_Main_External);
            GetSettings().Layout.ToolWindow_Analyzer = CloneWindow(GetSettings().Layout.LastKnownGood_ToolWindow_Analyzer);
            GetSettings().Layout.ExternalToolWindows_Analyzer = CloneWindows(GetSettings().Layout.LastKnownGood_ExternalToolWindows_Analyzer);
            GetSettings().Layout.Analyzer.InfoPanel = CloneInfosLayout(GetSettings().Layout.Analyzer.LastKnownGood_InfoPanel);
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Save the current layout as the last known good layout
    /// </summary>
    private void SaveCurrentLayoutAsLastKnownGood() {
        // Mirror of UseLastKnownGoodLayout. In this class the snapshot is written only here, from
        // a layout that has just passed HasValidLayout.
        try {
            GetSettings().Layout.LastKnownGood_Window_Main = CloneWindow(GetSettings().Layout.Window_Main);
            GetSettings().Layout.LastKnownGood_Window_Main_External = CloneWindows(GetSettings().Layout.Window_Main_External);
            GetSettings().Layout.LastKnownGood_ToolWindow_Analyzer = CloneWindow(GetSettings().Layout.ToolWindow_Analyzer);
            GetSettings().Layout.LastKnownGood_ExternalToolWindows_Analyzer = CloneWindows(GetSettings().Layout.ExternalToolWindows_Analyzer);
            GetSettings().Layout.Analyzer.LastKnownGood_InfoPanel = CloneInfosLayout(GetSettings().Layout.Analyzer.InfoPanel);
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Reset the layout to the default windows and tabs
    /// </summary>
    private void LoadDefaultLayout() {
        // Empties both external window lists and rebuilds the main window, the analyzer tool
        // window and the info panel. The LastKnownGood members are left unchanged, so the next
        // start at which this layout passes HasValidLayout snapshots it.
        try {
            GetSettings().Layout.Window_Main_External = new System.Collections.Generic.List<WinFi_Window>();
            GetSettings().Layout.ExternalToolWindows_Analyzer = new System.Collections.Generic.List<WinFi_Window>();
            GetSettings().Layout.Window_Main = new WinFi_Window() {
                CurrentTab = StringTable.aca(1626863490),
                WindowState = new WindowState() {
                    isOpen = true,
                    maximized = false,
                    width = 0,
                    height = 0,
                    left = 0,
                    top = 0
                },
                Tabs = SettingsDefaults.BuildTabs()
            };

            // The main window gets its tabs from SettingsDefaults.BuildTabs(), while this window
            // takes the SettingsDefaults.DefaultTabs member as it is.
            GetSettings().Layout.ToolWindow_Analyzer = new WinFi_Window() {
                CurrentTab = StringTable.aca(1626863596),
                WindowState = new WindowState(),
                Tabs = SettingsDefaults.DefaultTabs
            };

            GetSettings().Layout.Analyzer.InfoPanel = new InfosLayout() {
                Visibility = true,
                height = 275,
                oldHeight = 275,
                Section = 2,
                NotesMode = 1
            };
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// CurrentTab.ToString() throws when CurrentTab is null. That skips the tabs and window state
    /// as well, and an empty WinFi_Window is returned after logging.
    /// </summary>
    public WinFi_Window CloneWindow(WinFi_Window inWindow) {
        WinFi_Window result = new WinFi_Window();
        try {
            result.CurrentTab = inWindow.CurrentTab.ToString();
            result.Tabs = CloneTabs(inWindow.Tabs);
            result.WindowState = CloneWindowState(inWindow.WindowState);
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return result;
    }

    /// <summary>
    /// Copies the open, maximized, size and position values; a null input gives a default
    /// WindowState after logging.
    /// </summary>
    public WindowState CloneWindowState(WindowState inWindowState) {
        WindowState result = new WindowState();
        try {
            result.isOpen = inWindowState.isOpen;
            result.maximized = inWindowState.maximized;
            result.width = inWindowState.width;
            result.height = inWindowState.height;
            result.left = inWindowState.left;
            result.top = inWindowState.top;
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return result;
    }

    /// <summary>
    /// Builds new WinFiTab objects, copying Name, Url, Icon and Visibility. A null input gives an
    /// empty collection, and a failure partway keeps the tabs copied so far.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<WinFiTab> CloneTabs(System.Collections.ObjectModel.ObservableCollection<WinFiTab> inTabSet) {
        System.Collections.ObjectModel.ObservableCollection<WinFiTab> result = new System.Collections.ObjectModel.ObservableCollection<WinFiTab>();
        try {
            foreach (var item in inTabSet) {
                result.Add(new WinFiTab() {
                    Name = item.Name,
                    Url = item.Url,
                    Icon = item.Icon,
                    Visibility = item.Visibility
                });
            }
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return result;
    }

    /// <summary>
    /// A null input returns a default InfosLayout after logging; otherwise all five values are
    /// copied.
    /// </summary>
    public InfosLayout CloneInfosLayout(InfosLayout inRect) {
        InfosLayout outRect = new InfosLayout();
        try {
            outRect.Visibility = inRect.Visibility;
            outRect.height = inRect.height;
            outRect.oldHeight = inRect.oldHeight;
            outRect.Section = inRect.Section;
            outRect.NotesMode = inRect.NotesMode;
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return outRect;
    }

    /// <summary>
    /// Each window goes through CloneWindow, which handles its own failures, so a null entry
    /// becomes an empty window. A null list gives an empty list.
    /// </summary>
    public System.Collections.Generic.List<WinFi_Window> CloneWindows(System.Collections.Generic.List<WinFi_Window> inExtWindow) {
        System.Collections.Generic.List<WinFi_Window> result = new System.Collections.Generic.List<WinFi_Window>();
        try {
            foreach (var item in inExtWindow) {
                result.Add(CloneWindow(item));
            }
        } catch (Exception ex) {
            WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
        }

        return result;
    }
}
