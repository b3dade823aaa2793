/*
 * Handles the option side of the analyzer page: quick-filter lists that narrow the network grid,
 * the settings panel, and the switch that starts or stops scanning. The settings panel covers
 * column visibility, frozen columns, unreachable limits, header tooltips, hidden-SSID text, the
 * MAC grouping pattern, scan interval, zoom and theme colors. RestoreViewState loads the panel
 * from the app settings and from the profile for the current display mode, and each change handler
 * writes its control back into those same objects and then updates the grid or the app. Most
 * handlers act only while EventsEnabled is true, and several clear it during their work so that
 * changes they make to controls are not treated as user input. Each method catches and logs its
 * own exceptions instead of passing them to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

using System.Timers;

using Syncfusion.UI.Xaml.Grid;

using WinFi;
using WinFi.Shared;
using WinFi.Shared.MVVM;

namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage : Page
    {
        /// <summary>
        /// Puts all seven quick-filter lists in the same state: each view is sorted ascending by
        /// the item property Value and filtered through MatchesQuickFilter. Sort descriptions are
        /// cleared first, so repeated calls do not stack duplicate sort keys.
        /// </summary>
        private void ApplyGridSortAndFilter()
        {
            try
            {
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListA.Items).SortDescriptions.Clear();
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListB.Items).SortDescriptions.Clear();
                System.Windows.Data.CollectionViewSource.GetDefaultView(Ieee80211List.Items).SortDescriptions.Clear();
                System.Windows.Data.CollectionViewSource.GetDefaultView(ChannelList.Items).SortDescriptions.Clear();
                System.Windows.Data.CollectionViewSource.GetDefaultView(ChannelWidthList.Items).SortDescriptions.Clear();
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListF.Items).SortDescriptions.Clear();
                System.Windows.Data.CollectionViewSource.GetDefaultView(AccessPointsList.Items).SortDescriptions.Clear();

                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListA.Items).SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Value" });
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListB.Items).SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Value" });
                System.Windows.Data.CollectionViewSource.GetDefaultView(Ieee80211List.Items).SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Value" });
                System.Windows.Data.CollectionViewSource.GetDefaultView(ChannelList.Items).SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Value" });
                System.Windows.Data.CollectionViewSource.GetDefaultView(ChannelWidthList.Items).SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Value" });
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListF.Items).SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Value" });
                System.Windows.Data.CollectionViewSource.GetDefaultView(AccessPointsList.Items).SortDescriptions.Add(new SortDescription() { Direction = ListSortDirection.Ascending, PropertyName = "Value" });

                // One predicate serves every list; it decides per item from the item's own type
                // and Filter value, not from which list holds it.
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListA.Items).Filter = new Predicate<object>(MatchesQuickFilter);
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListB.Items).Filter = new Predicate<object>(MatchesQuickFilter);
                System.Windows.Data.CollectionViewSource.GetDefaultView(Ieee80211List.Items).Filter = new Predicate<object>(MatchesQuickFilter);
                System.Windows.Data.CollectionViewSource.GetDefaultView(ChannelList.Items).Filter = new Predicate<object>(MatchesQuickFilter);
                System.Windows.Data.CollectionViewSource.GetDefaultView(ChannelWidthList.Items).Filter = new Predicate<object>(MatchesQuickFilter);
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListF.Items).Filter = new Predicate<object>(MatchesQuickFilter);
                System.Windows.Data.CollectionViewSource.GetDefaultView(AccessPointsList.Items).Filter = new Predicate<object>(MatchesQuickFilter);

                // Refresh makes the new sort and filter take effect on the items already in each
                // list.
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListA.Items).Refresh();
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListB.Items).Refresh();
                System.Windows.Data.CollectionViewSource.GetDefaultView(Ieee80211List.Items).Refresh();
                System.Windows.Data.CollectionViewSource.GetDefaultView(ChannelList.Items).Refresh();
                System.Windows.Data.CollectionViewSource.GetDefaultView(ChannelWidthList.Items).Refresh();
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListF.Items).Refresh();
                System.Windows.Data.CollectionViewSource.GetDefaultView(AccessPointsList.Items).Refresh();
            }
            catch (Exception ex)
            {
                // An exception partway through skips the remaining steps for the later lists; it
                // is only logged.
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Rebuilds one filter string from the current selection of whichever quick-filter list
        /// raised the event, then reapplies the grid filter and updates the dependent UI. Each
        /// selected item's Value is wrapped between the same two string-table entries and appended,
        /// so two selected SSIDs A and B give prefix+A+suffix+prefix+B+suffix, and an empty
        /// selection leaves the filter empty.
        /// </summary>
        private void OnQuickFilterSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    // Cleared while the filters and the grid selection are rewritten, so handlers
                    // that check the flag ignore the changes this update makes; it is set back on
                    // both the normal and the exception path.
                    EventsEnabled = false;

                    // A sender that is not a ListView makes this cast throw, which is caught and
                    // logged below.
                    ListView li = (ListView)sender;

                    if (li != null)
                    {
                        if (li == NetworkListA)
                        {
                            // Reset to empty before appending, so the string reflects only the
                            // current selection instead of growing across events.
                            SsidFilter = string.Empty;
                            foreach (WinFi.Shared.MVVM.QuickFilterModel qfm in li.SelectedItems) { SsidFilter += StringTable.Get(1626847665) + qfm.Value + StringTable.Get(1626847625); }
                        }
                        else if (li == NetworkListB)
                        {
                            VendorFilter = string.Empty;
                            foreach (WinFi.Shared.MVVM.QuickFilterModel qfm in li.SelectedItems) { VendorFilter += StringTable.Get(1626847665) + qfm.Value + StringTable.Get(1626847625); }
                        }
                        else if (li == Ieee80211List)
                        {
                            Ieee80211Filter = string.Empty;
                            // The 802.11 list holds QuickFilterModel_Type items, so the loop casts
                            // to that type; any other item type in this list would throw.
                            foreach (WinFi.Shared.MVVM.QuickFilterModel_Type qfm in li.SelectedItems) { Ieee80211Filter += StringTable.Get(1626847665) + qfm.Value + StringTable.Get(1626847625); }
                        }
                        else if (li == ChannelList)
                        {
                            ChannelFilter = string.Empty;
                            // Channel values are turned into text with ToString before they are
                            // wrapped.
                            foreach (WinFi.Shared.MVVM.QuickFilterModel_Numeric qfm in li.SelectedItems) { ChannelFilter += StringTable.Get(1626847665) + qfm.Value.ToString() + StringTable.Get(1626847625); }
                        }
                        else if (li == ChannelWidthList)
                        {
                            ChannelWidthFilter = string.Empty;
                            foreach (WinFi.Shared.MVVM.QuickFilterModel qfm in li.SelectedItems) { ChannelWidthFilter += StringTable.Get(1626847665) + qfm.Value + StringTable.Get(1626847625); }
                        }
                        else if (li == NetworkListF)
                        {
                            SecurityFilter = string.Empty;
                            // A security item whose Value is "None" contributes an empty value
                            // between the delimiters instead of the word itself.
                            foreach (WinFi.Shared.MVVM.QuickFilterModel qfm in li.SelectedItems) { SecurityFilter += StringTable.Get(1626847665) + (qfm.Value == "None" ? string.Empty : qfm.Value) + StringTable.Get(1626847625); }
                        }
                        else if (li == AccessPointsList)
                        {
                            AccessPointFilter = string.Empty;
                            foreach (WinFi.Shared.MVVM.QuickFilterModel qfm in li.SelectedItems) { AccessPointFilter += StringTable.Get(1626847665) + qfm.Value + StringTable.Get(1626847625); }
                        }

                        // Runs once per selection change, after only the matching filter string
                        // has been rebuilt, so the grid applies it together with the other filter
                        // strings as they were.
                        ApplyFilter(false);
                        UpdateStatusBar2();
                        UpdateDragDropState();
                        SetServicesActive(false);

                        // Puts the grid selection back on the runtime context's current network,
                        // if there is one, since refiltering may have changed the rows shown.
                        if (WinFiApp.GetRuntimeContext().Network != null) { DataGrid.SelectedItem = WinFiApp.GetRuntimeContext().Network; }
                    }

                    EventsEnabled = true;
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                    EventsEnabled = true;
                }
            }
        }
        /// <summary>
        /// Filter predicate for the quick-filter lists. Items of the three quick-filter model types
        /// are shown only when their Filter equals FrameCount, while items of any other type, and
        /// any item whose check throws, are shown. The type test is an exact GetType comparison, so
        /// a subclass of these models enters no branch and passes.
        /// </summary>
        private bool MatchesQuickFilter(object sender)
        {
            try
            {
                if (sender.GetType() == typeof(WinFi.Shared.MVVM.QuickFilterModel))
                {
                    WinFi.Shared.MVVM.QuickFilterModel qf = (WinFi.Shared.MVVM.QuickFilterModel)sender;
                    if (qf.Filter != FrameCount) { return false; }
                }
                else if (sender.GetType() == typeof(WinFi.Shared.MVVM.QuickFilterModel_Numeric))
                {
                    WinFi.Shared.MVVM.QuickFilterModel_Numeric qf = (WinFi.Shared.MVVM.QuickFilterModel_Numeric)sender;
                    if (qf.Filter != FrameCount) { return false; }
                }
                else if (sender.GetType() == typeof(WinFi.Shared.MVVM.QuickFilterModel_Type))
                {
                    WinFi.Shared.MVVM.QuickFilterModel_Type qf = (WinFi.Shared.MVVM.QuickFilterModel_Type)sender;
                    if (qf.Filter != FrameCount) { return false; }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
            // Reached both after the checks pass and after a logged exception, so an error keeps
            // the item visible rather than hiding it.
            return true;
        }

        /// <summary>
        /// Loads the settings panel in a fixed order: expander states, then control values, then
        /// the theme color sources, and last a deferred step. The deferred step is queued, so it
        /// runs only after the ItemsSource assignments made here are in place.
        /// </summary>
        private void RestoreViewState()
        {
            try
            {
                // Each expander's open state comes from its own flag in the analyzer layout
                // settings; OnSettingsExpanderChanged writes the same flags back.
                SettingsExpanderC.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Expander_Settings_Visuals;
                SettingsExpander.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Expander_Settings_NetworkList;
                SettingsExpanderB.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Expander_Settings_NetworkList_Columns;
                PopulateSettings();
                BindVisualSources();
                ScheduleDeferredInit();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Saves an expander's open or closed state to the layout flag that RestoreViewState reads.
        /// Three expanders are matched by reference and a fourth by its Name string; an expander
        /// matching none of them is ignored.
        /// </summary>
        private void OnSettingsExpanderChanged(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    // A sender that is not an Expander makes this cast throw; the exception is
                    // caught and logged below.
                    Expander exp = (Expander)sender;
                    if (exp != null) { if (exp == SettingsExpanderC) { WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Expander_Settings_Visuals = exp.IsExpanded; } else if (exp == SettingsExpander) { WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Expander_Settings_NetworkList = exp.IsExpanded; } else if (exp == SettingsExpanderB) { WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Expander_Settings_NetworkList_Columns = exp.IsExpanded; } else if (exp.Name == "Expander_Settings_Profiles") { WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Expander_Settings_Profiles = exp.IsExpanded; } }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Fills the settings controls from two sources: the app settings, and the view profile
        /// indexed by GetDisplayMode for the current display mode. It also rebuilds ColumnItems,
        /// the list behind the column chooser, from that profile's grid columns.
        /// </summary>
        private void PopulateSettings()
        {
            try
            {
                // A negative stored zoom is replaced by 5 and saved before use, so a stored -1
                // ends up selecting index 5 in DetailComboA.
                if (WinFiApp.GetSettingsHost().GetSettings().Zoom < 0) { WinFiApp.GetSettingsHost().GetSettings().Zoom = 5; } DetailComboA.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Zoom;

                // A new collection gets its own default view, so the sort description added below
                // starts from an empty list instead of being added to an older one.
                ColumnItems = new ObservableCollection<GridColumnModel>();

                // When the named command is not supported these combos show index 0 instead of the
                // profile value; the profile value itself is left unchanged.
                DetailComboB.SelectedIndex = WinFiApp.IsSupportedCommand("PCap") ? WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.FrozenColumns : 0;
                DetailComboC.SelectedIndex = WinFiApp.IsSupportedCommand("Wlan") ? WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.UnreachableTimeout : 0;
                DetailComboD.SelectedIndex = WinFiApp.IsSupportedCommand("Wlan") ? WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.UnreachableCounter : 0;
                SettingsComboF.SelectedIndex = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.ColumnSelectorSort;

                // A null hidden-SSID text is replaced with the default <SSID_Hidden> and saved, so
                // the text box below is never given null on this path.
                if (WinFiApp.GetSettingsHost().GetSettings().HiddenSsidsText == null) { WinFiApp.GetSettingsHost().GetSettings().HiddenSsidsText = "<SSID_Hidden>"; }
                SettingsTextB.Text = (WinFiApp.GetSettingsHost().GetSettings().HiddenSsidsText == null ? string.Empty : WinFiApp.GetSettingsHost().GetSettings().HiddenSsidsText);

                // The MAC grouping pattern is read from the settings copy of the profile. It is
                // reset to the default pattern when it is null or when PCap is not supported, then
                // shown in SettingsTextA and normalized by SaveRegExMacGrouping.
                if (WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()].DataGrid.RegExMacGrouping == null || !WinFiApp.IsSupportedCommand("PCap")) { WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()].DataGrid.RegExMacGrouping = "xx:xx:xx:**:**:**"; }
                SettingsTextA.Text = WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()].DataGrid.RegExMacGrouping;
                SaveRegExMacGrouping();

                SettingsCheck.IsChecked = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.ShowHeaderToolTips;

                DetailComboE.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Scan.ScanInterval;

                // Every profile column except the one with ID "Enabled" becomes a chooser entry.
                foreach (WinFi.helper.WinFiDataGridColumn column in WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Columns)
                {
                    if (column.ID != "Enabled")
                    {
                        // isEnabled is the negation of IsValidEdition for the column ID, and Value
                        // carries the visible state only when the entry is enabled, so a disabled
                        // entry is shown unchecked whatever its hidden flag.
                        ColumnItems.Add(
                            new GridColumnModel
                            {
                                ID = column.ID,
                                Text = column.MenuText,
                                Header = column.Header,
                                DisplayIndex = column.DisplayIndex,
                                SortMemberPath = column.SortMemberPath,
                                isEnabled = !WinFiApp.IsValidEdition(column.ID),
                                Value = (!WinFiApp.IsValidEdition(column.ID) ? !column.IsHidden : false)
                            }
                        ); 
                    }

                }

                NetworkListView.ItemsSource = ColumnItems;

                // The chooser order follows ColumnSelectorSort: 0 sorts by DisplayIndex, any other
                // value by the menu Text. Neither sort description sets a direction, so both sort
                // ascending by default.
                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.ColumnSelectorSort == 0)
                {
                    System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).SortDescriptions.Add(new SortDescription() { PropertyName = "DisplayIndex" });
                }
                else
                {
                    System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).SortDescriptions.Add(new SortDescription() { PropertyName = "Text" });
                }
                System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).Refresh();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Shows or hides one grid column when its chooser checkbox is toggled. The checkbox
        /// Content holds the column ID, which finds the chooser entry; the entry's Header finds the
        /// grid column by header text, and its ID finds the profile column. A missing entry or grid
        /// column ends the work without a change.
        /// </summary>
        private void OnColumnVisibilityToggled(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled == true)
            {
                EventsEnabled = false;
                try
                {
                    // Marked handled so the routed event does not continue to outer elements.
                    e.Handled = true;

                    CheckBox cb = (CheckBox)sender;

                    if (cb != null)
                    {
                        // Content is converted with ToString, so a checkbox without Content throws
                        // here, and the exception is caught below.
                        GridColumnModel cbm = ColumnItems.Where(x => x.ID == cb.Content.ToString()).FirstOrDefault();

                        if (cbm != null)
                        {
                            GridColumn col = DataGrid.Columns.Where(p => p.HeaderText == cbm.Header).FirstOrDefault();

                            if (col != null)
                            {
                                WinFi.helper.WinFiDataGridColumn dgcol = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.Columns.Where(p => p.ID == cbm.ID).FirstOrDefault();

                                // The entry's Value follows the checkbox, but the grid and profile
                                // hidden flags below are flipped rather than set from it. They
                                // therefore match the checkbox only as long as they already agreed
                                // with it beforehand.
                                cbm.Value = cb.IsChecked;

                                col.IsHidden = !col.IsHidden;
                                dgcol.IsHidden = !dgcol.IsHidden;

                                // Called only when both the chooser entry and the grid column were
                                // found and toggled.
                                UpdateFrozenColumns();
                            }
                        }
                        // Clears the chooser list's selection so clicking a checkbox does not
                        // leave a row selected.
                        NetworkListView.SelectedItem = null;
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
                // Restored outside the try, so the guard is re-enabled even after a logged
                // exception.
                EventsEnabled = true;
            }
        }

        /// <summary>
        /// Serves three combos told apart by Name: DetailComboB sets frozen columns, while
        /// DetailComboC and DetailComboD set the unreachable timeout and counter. Each stores the
        /// selected index itself. For C and D the view profile is always updated, and the settings
        /// profile only when Profiles.AutoSave is on.
        /// </summary>
        private void OnUnreachableComboChanged(object sender, SelectionChangedEventArgs e)
        {
            if (EventsEnabled == true)
            {
                try
                {
                    // Any failure, including a sender that is not a ComboBox, is logged and leaves
                    // the values that were not yet written as they were.
                    ComboBox cb = (ComboBox)sender;

                    if (cb.Name == "DetailComboB")
                    {
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.FrozenColumns = cb.SelectedIndex;
                        UpdateFrozenColumns();
                    }
                    else if (cb.Name == "DetailComboC")
                    {
                        if (WinFiApp.GetSettingsHost().GetSettings().Profiles.AutoSave) { WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()].DataGrid.UnreachableTimeout = cb.SelectedIndex; }
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.UnreachableTimeout = cb.SelectedIndex;
                    }
                    else if (cb.Name == "DetailComboD")
                    {
                        if (WinFiApp.GetSettingsHost().GetSettings().Profiles.AutoSave) { WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()].DataGrid.UnreachableCounter = cb.SelectedIndex; }
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.UnreachableCounter = cb.SelectedIndex;
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }
        /// <summary>
        /// Stores the chooser sort mode and re-sorts the column list. The value is read from
        /// SettingsComboF rather than from the sender. The old sort description is cleared first so
        /// modes do not accumulate; index 0 sorts by DisplayIndex, any other index by Text.
        /// </summary>
        private void OnColumnSelectorSortChanged(object sender, SelectionChangedEventArgs e)
        {
            if (EventsEnabled == true)
            {
                try
                {
                    ComboBox cb = (ComboBox)sender;
                    if (cb != null)
                    {
                        // The guard is cleared only once the sender is known to be non-null, and
                        // it is restored after the try, so the re-sort cannot re-enter handlers
                        // that check it.
                        EventsEnabled = false;
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.ColumnSelectorSort = SettingsComboF.SelectedIndex;
                        System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).SortDescriptions.Clear();
                        if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.ColumnSelectorSort == 0)
                        {
                            System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).SortDescriptions.Add(new SortDescription() { PropertyName = "DisplayIndex" });
                        }
                        else
                        {
                            System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).SortDescriptions.Add(new SortDescription() { PropertyName = "Text" });
                        }
                        System.Windows.Data.CollectionViewSource.GetDefaultView(NetworkListView.ItemsSource).Refresh();
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
                EventsEnabled = true;
            }
        }

        /// <summary>
        /// Saves the header-tooltip option and applies it at once to every current grid column. A
        /// null checkbox state counts as false through GetValueOrDefault.
        /// </summary>
        private void OnShowHeaderToolTipsChanged(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled == true)
            {
                try
                {
                    CheckBox cb = (CheckBox)sender;
                    if (cb != null)
                    {
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.ShowHeaderToolTips = SettingsCheck.IsChecked.GetValueOrDefault() ? true : false;
                        for (int i = 0; i < DataGrid.Columns.Count; i++) { DataGrid.Columns[i].ShowHeaderToolTip = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.ShowHeaderToolTips; }
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Stores the text on every change with no checks, so an emptied box saves an empty string.
        /// </summary>
        private void OnHiddenSsidsTextChanged(object sender, TextChangedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    WinFiApp.GetSettingsHost().GetSettings().HiddenSsidsText = SettingsTextB.Text;
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }
        /// <summary>
        /// Stores the MAC grouping pattern in the view profile and normalizes it. If the grid is
        /// currently grouped by the column named by the string-table entry, that grouping is
        /// removed and added again so the grid rebuilds it after the pattern change. Re-adding
        /// places that grouping last among the grid's group descriptions.
        /// </summary>
        private void OnRegExMacGroupingChanged(object sender, TextChangedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].DataGrid.RegExMacGrouping = SettingsTextA.Text;

                    SaveRegExMacGrouping();
                    if (DataGrid.GroupColumnDescriptions.Count > 0)
                    {
                        GroupColumnDescription existingDesc = null;
                        // If several descriptions match, the loop keeps the last one.
                        foreach(GroupColumnDescription descItem in DataGrid.GroupColumnDescriptions)
                        {
                            if (descItem.ColumnName == StringTable.Get(1626845139)) { existingDesc = descItem; }
                        }

                        if (existingDesc != null)
                        {
                            DataGrid.GroupColumnDescriptions.Remove(existingDesc);
                            DataGrid.GroupColumnDescriptions.Add(new GroupColumnDescription() { ColumnName = StringTable.Get(1626845139) });
                        }
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }
        /// <summary>
        /// Normalizes the pattern text and passes it through WinFiApp's error-message slot: it is
        /// trimmed, '-' and '.' become ':', and it is trimmed again. For example " xx-xx.xx "
        /// becomes "xx:xx:xx". The text box keeps the text as typed.
        /// </summary>
        private void SaveRegExMacGrouping()
        {
            try
            {
                WinFiApp.SetErrorMessage(SettingsTextA.Text.Trim());
                WinFiApp.SetErrorMessage(WinFiApp.GetErrorMessage().Replace('-', ':').Replace('.', ':').Trim());
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
        /// <summary>
        /// Stores the selected interval index and passes it to the view state. The selected item
        /// must be a ComboBoxItem, since any other type makes the cast throw. A null selection
        /// skips the update.
        /// </summary>
        private void OnScanIntervalChanged(object sender, SelectionChangedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    ComboBox cb = (ComboBox)sender;
                    ComboBoxItem cbi = (ComboBoxItem)cb.SelectedItem;

                    if (cbi != null)
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Scan.ScanInterval = cb.SelectedIndex;
                        WinFiApp.GetViewState().SetInterval(WinFiApp.GetSettingsHost().GetSettings().Scan.ScanInterval);
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Stores the zoom index and applies it at once; PopulateSettings later reads the same
        /// stored index back into DetailComboA.
        /// </summary>
        private void OnZoomChanged(object sender, SelectionChangedEventArgs e)
        {
            if (EventsEnabled == true)
            {
                try
                {
                    ComboBox cb = (ComboBox)sender;

                    if (cb != null)
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Zoom = cb.SelectedIndex;
                        ApplyZoom(cb.SelectedIndex);
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// All four color combos share the one ThemeColors source, so each selected index points
        /// into that list; OnThemeColorChanged stores those indexes.
        /// </summary>
        private void BindVisualSources()
        {
            try
            {
                SettingsComboG.ItemsSource = WinFiApp.ThemeColors;
                SettingsComboH.ItemsSource = WinFiApp.ThemeColors;
                SettingsComboI.ItemsSource = WinFiApp.ThemeColors;
                SettingsComboJ.ItemsSource = WinFiApp.ThemeColors;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Queues LoadThemeColorSelections at Background priority on the application dispatcher, so
        /// it runs after the current call completes rather than inside RestoreViewState.
        /// </summary>
        private void ScheduleDeferredInit()
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(this.LoadThemeColorSelections));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Saves the chosen color index into the current theme's color set, choosing the field by
        /// the combo's Name, then reloads the theme dictionary so the new color takes effect. A
        /// combo with any other name saves nothing but still triggers the reload.
        /// </summary>
        private void OnThemeColorChanged(object sender, SelectionChangedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    ComboBox cb = (ComboBox)sender;
                    if (cb != null)
                    {
                        if (cb.Name == "SettingsComboG") { WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Selection = cb.SelectedIndex; }
                        else if (cb.Name == "SettingsComboH") { WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Font_Connected = cb.SelectedIndex; }
                        else if (cb.Name == "SettingsComboI") { WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Font_Available = cb.SelectedIndex; }
                        else if (cb.Name == "SettingsComboJ") { WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Font_Unreachable = cb.SelectedIndex; }

                        // Application.Current is cast to WinFiApp, so this step requires the
                        // running application to be of that type.
                        WinFiApp app = (WinFiApp)Application.Current;
                        app.ReloadThemeDictionary();

                        SetServicesActive(false);
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// A false argument starts scanning and a true argument stops it; nothing happens while
        /// EventsEnabled is false.
        /// </summary>
        private void SetScanningState(bool isConnected)
        {
            if (EventsEnabled)
            {
                if (!isConnected)
                {
                    this.StartScanning();
                }
                else
                {
                    this.StopScanning();
                }
            }
        }
        /// <summary>
        /// Queues ApplyNetworkSelection on the dispatcher at Background priority and returns
        /// without waiting for it. The log entry names SetScanningState as its source rather than
        /// this method.
        /// </summary>
        public void StopScanning()
        {
            WinFiApp.LogMessage(logSource, "AnalyzerPage.SetScanningState", "Toggling Button -> LI");
            try
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(this.ApplyNetworkSelection));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Marks the page for auto start and as dirty, resets two license state flags, and starts
        /// background validation when a key is stored or offline validation otherwise. Then, when
        /// paused, it swaps the info grid for the main window's root grid and detaches the network
        /// handlers on a worker thread. When not paused it queues StartAnalysis on the dispatcher
        /// at Normal priority.
        /// </summary>
        private void StartScanning()
        {
            WinFiApp.LogMessage(logSource, "AnalyzerPage.SetScanningState", "Toggling Button ->  ON");
            try
            {
                IsAutoStart = true;
                IsDirty = true;
                LicenseActivator.IsValidating2(false);
                LicenseActivator.IsStored2(false);

                if (LicenseActivator.IsKeyStored2())
                {
                    LicenseActivator.StartBackgroundValidation();
                }
                else
                {
                    LicenseActivator.StartOfflineValidation();
                }
                if (IsPaused)
                {
                    // The visibility changes happen on the calling thread before the background
                    // task starts.
                    InfoGrid.Visibility = System.Windows.Visibility.Collapsed;
                    MainWindow2.GetCurrent().RootGrid.Visibility = System.Windows.Visibility.Visible;

                    // DetachNetworkHandlers runs on the thread pool, and OnNetworkTaskCompleted
                    // runs after it whether it finished normally or faulted. The continuation is
                    // given no scheduler, so it may run off the UI thread.
                    Task.Run(() => this.DetachNetworkHandlers()).ContinueWith(new Action<Task>(this.OnNetworkTaskCompleted));
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(this.StartAnalysis));
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Callback of a System.Timers timer, which is raised on a pool thread rather than the UI
        /// thread. The timer is stopped first so it does not fire again while the reset is pending,
        /// and ResetAnalysis is queued on the dispatcher so that it runs on the UI thread.
        /// </summary>
        private void OnScanTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                RefreshTimer.Stop();
                RefreshTimer.Enabled = false;
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(this.ResetAnalysis));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
    }
}
