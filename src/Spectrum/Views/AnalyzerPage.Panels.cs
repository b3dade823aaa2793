/*
 * Manages the analyzer page's toolbars and side panels. It rearranges the settings rows to fit the
 * available width, switches and edits view profiles from a drop-down, and shows or hides the
 * filter, info, settings, search and status areas. It also applies band filters to the network
 * grid. Setup runs through InitializeBindings, which first copies named controls into shared
 * fields that the refresh helpers read, then draws the initial toggle and band states. Many user
 * handlers return early unless EventsEnabled is set, and the code clears that flag around its own
 * control updates so their change events do not re-enter those handlers. Band and text-filter
 * choices are written into the view profile picked by WinFiApp.GetDisplayMode(); the grid is then
 * re-filtered, the radio count in the status bar is rebuilt and the runtime context's network is
 * selected again.
 */
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using SysCtrls = System.Windows.Controls;
using Igcol = System.Collections.Generic;

namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage : Page
    {
        /// <summary>
        /// Switches the four label and combo-box pairs of the settings panel between a side-by-side
        /// layout, used when DetailsGrid is wider than 280, and a stacked layout otherwise.
        /// LastSecurityIndex remembers the layout last applied (1 for side by side, 2 for stacked),
        /// so repeated calls during resizing only rewrite attached properties when the width
        /// crosses the threshold. For example, a width of 300 applies layout 1, 250 switches to
        /// layout 2, and a following 260 changes nothing. Any other starting value forces the first
        /// call to apply a layout.
        /// </summary>
        private void ApplyResponsiveLayout()
        {
            try
            {
                // The test is strictly greater than, so a width of exactly 280 counts as narrow
                // and gets the stacked layout.
                if (DetailsGrid.ActualWidth > 280.0)
                {
                    if (LastSecurityIndex != 1)
                    {
                        LastSecurityIndex = 1;
                        // Side by side: no extra padding, and each label sits in column 0 with its
                        // combo box in column 1 of row 0, each spanning one column. Labels get a
                        // 10-unit left margin and a 1-unit bottom margin.
                        SettingsBorderD.Padding = new Thickness(0.0, 0.0, 0.0, 0.0);
                        SettingsLabelH.SetValue(Grid.RowProperty, 0);
                        SettingsLabelH.SetValue(Grid.ColumnProperty, 0);
                        SettingsLabelH.SetValue(Grid.ColumnSpanProperty, 1);
                        SettingsLabelH.Margin = new Thickness(10.0, 0.0, 0.0, 1.0);
                        SettingsComboG.SetValue(Grid.RowProperty, 0);
                        SettingsComboG.SetValue(Grid.ColumnProperty, 1);
                        SettingsComboG.SetValue(Grid.ColumnSpanProperty, 1);
                        SettingsLabelI.SetValue(Grid.RowProperty, 0);
                        SettingsLabelI.SetValue(Grid.ColumnProperty, 0);
                        SettingsLabelI.SetValue(Grid.ColumnSpanProperty, 1);
                        SettingsLabelI.Margin = new Thickness(10.0, 0.0, 0.0, 1.0);
                        SettingsComboH.SetValue(Grid.RowProperty, 0);
                        SettingsComboH.SetValue(Grid.ColumnProperty, 1);
                        SettingsComboH.SetValue(Grid.ColumnSpanProperty, 1);
                        SettingsLabelJ.SetValue(Grid.RowProperty, 0);
                        SettingsLabelJ.SetValue(Grid.ColumnProperty, 0);
                        SettingsLabelJ.SetValue(Grid.ColumnSpanProperty, 1);
                        SettingsLabelJ.Margin = new Thickness(10.0, 0.0, 0.0, 1.0);
                        SettingsComboI.SetValue(Grid.RowProperty, 0);
                        SettingsComboI.SetValue(Grid.ColumnProperty, 1);
                        SettingsComboI.SetValue(Grid.ColumnSpanProperty, 1);
                        SettingsLabelK.SetValue(Grid.RowProperty, 0);
                        SettingsLabelK.SetValue(Grid.ColumnProperty, 0);
                        SettingsLabelK.SetValue(Grid.ColumnSpanProperty, 1);
                        SettingsLabelK.Margin = new Thickness(10.0, 0.0, 0.0, 1.0);
                        SettingsComboJ.SetValue(Grid.RowProperty, 0);
                        SettingsComboJ.SetValue(Grid.ColumnProperty, 1);
                        SettingsComboJ.SetValue(Grid.ColumnSpanProperty, 1);
                        return;
                    }
                }
                else if (LastSecurityIndex != 2)
                {
                    LastSecurityIndex = 2;
                    // Stacked: a 5-unit bottom padding, and each label sits in row 0 spanning both
                    // columns, above its combo box in row 1, which also spans both columns. Labels
                    // move to a 6-unit left margin and a 5-unit top margin.
                    SettingsBorderD.Padding = new Thickness(0.0, 0.0, 0.0, 5.0);
                    SettingsLabelH.SetValue(Grid.RowProperty, 0);
                    SettingsLabelH.SetValue(Grid.ColumnProperty, 0);
                    SettingsLabelH.SetValue(Grid.ColumnSpanProperty, 2);
                    SettingsLabelH.Margin = new Thickness(6.0, 5.0, 0.0, 0.0);
                    SettingsComboG.SetValue(Grid.RowProperty, 1);
                    SettingsComboG.SetValue(Grid.ColumnProperty, 0);
                    SettingsComboG.SetValue(Grid.ColumnSpanProperty, 2);
                    SettingsLabelI.SetValue(Grid.RowProperty, 0);
                    SettingsLabelI.SetValue(Grid.ColumnProperty, 0);
                    SettingsLabelI.SetValue(Grid.ColumnSpanProperty, 2);
                    SettingsLabelI.Margin = new Thickness(6.0, 5.0, 0.0, 0.0);
                    SettingsComboH.SetValue(Grid.RowProperty, 1);
                    SettingsComboH.SetValue(Grid.ColumnProperty, 0);
                    SettingsComboH.SetValue(Grid.ColumnSpanProperty, 2);
                    SettingsLabelJ.SetValue(Grid.RowProperty, 0);
                    SettingsLabelJ.SetValue(Grid.ColumnProperty, 0);
                    SettingsLabelJ.SetValue(Grid.ColumnSpanProperty, 2);
                    SettingsLabelJ.Margin = new Thickness(6.0, 5.0, 0.0, 0.0);
                    SettingsComboI.SetValue(Grid.RowProperty, 1);
                    SettingsComboI.SetValue(Grid.ColumnProperty, 0);
                    SettingsComboI.SetValue(Grid.ColumnSpanProperty, 2);
                    SettingsLabelK.SetValue(Grid.RowProperty, 0);
                    SettingsLabelK.SetValue(Grid.ColumnProperty, 0);
                    SettingsLabelK.SetValue(Grid.ColumnSpanProperty, 2);
                    SettingsLabelK.Margin = new Thickness(6.0, 5.0, 0.0, 0.0);
                    SettingsComboJ.SetValue(Grid.RowProperty, 1);
                    SettingsComboJ.SetValue(Grid.ColumnProperty, 0);
                    SettingsComboJ.SetValue(Grid.ColumnSpanProperty, 2);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the caller's name and then swallowed, so the code that
                // invoked the layout update continues; the other methods here follow the same
                // pattern.
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Schedules UpdateInfoPanelVisibility on the application dispatcher at Normal priority
        /// instead of calling it, so it runs after the current handler returns. The try covers only
        /// the scheduling, not the later run of the queued method.
        /// </summary>
        private void QueueDeferredRefresh()
        {
            try
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(UpdateInfoPanelVisibility));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Puts the page into a paused, message-only state: it logs the transition, sets IsPaused,
        /// hides the main window's RootGrid and shows InfoGrid with two resource texts and
        /// InfoButton.
        /// </summary>
        private void ShowScanningStatus()
        {
            WinFiApp.LogMessage(logSource, ResourceStrings.Get(1626807226), ResourceStrings.Get(1626861987));
            try
            {
                IsPaused = true;
                MainWindow2.GetCurrent().RootGrid.Visibility = Visibility.Hidden;
                InfoLabelA.Text = ResourceStrings.Get(1626807180);
                InfoLabelB.Text = ResourceStrings.Get(1626807247);
                InfoButton.Visibility = Visibility.Visible;
                InfoGrid.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        private void OnPlaceholderClick(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Marks the touch-manipulation boundary event as handled, which stops WPF from moving the
        /// whole window when a pan reaches the end of a scrollable area.
        /// </summary>
        private void SuppressBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Runs the page setup in order. InitializeControlReferences and InitializeBandFilters copy
        /// named controls into the shared fields (FilterToggle, ModeToggleScan, FilterToggleOne and
        /// the rest) before their own refresh calls read them. Each step catches and logs its own
        /// failures, so a failing step does not stop the ones after it.
        /// </summary>
        private void InitializeBindings()
        {
            try
            {
                InitializeControlReferences();
                InitializeBandFilters();
                InitializeNavigationFields();
                UpdatePanelVisibility();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Returns to the main menu by clearing the tab title bar text and selecting menu index 0.
        /// When MainMenuPage.Instance is null, the click does nothing.
        /// </summary>
        private void OnBackClick(object sender, RoutedEventArgs e)
        {
            if (MainMenuPage.Instance != null)
            {
                MainWindow2.GetCurrent().MainTabs.GetTitleBar().SetTitle(string.Empty);
                MainMenuPage.Instance.SelectMenuIndex(0);
            }
        }

        /// <summary>
        /// Assigns the toolbar toggles to the fields the rest of the page uses, then builds the
        /// source list, the profile drop-down and the search-box reference, and finally refreshes
        /// the status bar and both indicators. The field assignments must come first:
        /// RefreshActivityIndicator and RefreshGroupIndicator read FilterToggle and ModeToggleScan
        /// and do nothing while those are null.
        /// </summary>
        private void InitializeControlReferences()
        {
            try
            {
                ModeToggleScan = BandToggleA;
                FilterToggle = BandToggleB;
                InfoToggle = BandToggleC;
                ModeToggleA = BandToggleD;
                ModeToggleB = SsidToggleB;
                RefreshSourceList();
                BindFilterList();
                CacheSearchBox();
                UpdateStatusBar();
                RefreshActivityIndicator();
                RefreshGroupIndicator();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Creates a new TintSettingsViewModel as FilterSettings, fills it through BuildProfileMenu
        /// and binds EmptyPanel to it. SyncFilterFlags is attached to the drop-down's opening, so
        /// the per-profile filter marks are recomputed each time the list is shown rather than only
        /// once when the menu is built.
        /// </summary>
        private void BindFilterList()
        {
            try
            {
                SearchTextBox = FilterTextBox;
                FilterSettings = new TintSettingsViewModel();
                BuildProfileMenu();
                EmptyPanel.DataContext = FilterSettings;
                EmptyPanel.DropDownOpened += this.SyncFilterFlags;
                UpdateStatusBar();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// For every menu item, finds the stored view profile with the same Name and sets HasFilter
        /// from HasFilterChanges on that profile's filter. Items with no matching profile keep
        /// their previous flag, and if several profiles share a name, the last one in the list
        /// decides.
        /// </summary>
        private void SyncFilterFlags(object sender, EventArgs e)
        {
            try
            {
                foreach (ProfileMenuItem item in FilterSettings.Items)
                {
                    foreach (WinFi.helper.ViewProfile viewProfile in WinFiApp.GetSettingsHost().GetViewProfiles().Profiles)
                    {
                        if (item.Name == viewProfile.Name)
                        {
                            item.HasFilter = HasFilterChanges(viewProfile.Filter, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Acts on the profile drop-down selection according to the item's Tag. Three fixed
        /// resource strings select saving, deleting or entering a new profile name, and any other
        /// non-empty tag is parsed as a profile index. Selections raised while EventsEnabled is
        /// false, as during the code's own wrapped updates, are ignored.
        /// </summary>
        private void OnViewModeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (EventsEnabled)
                {
                    SysCtrls.ComboBox comboBox = (SysCtrls.ComboBox)sender;
                    if (comboBox != null)
                    {
                        ProfileMenuItem item = (ProfileMenuItem)comboBox.SelectedItem;
                        if (item != null)
                        {
                            if (item.Tag == ResourceStrings.Get(1626805854))
                            {
                                SaveProfile();
                            }
                            else if (item.Tag == ResourceStrings.Get(1626806891))
                            {
                                DeleteProfile();
                            }
                            else if (item.Tag == ResourceStrings.Get(1626806886))
                            {
                                // Name entry: clears FilterTextBox and swaps EmptyPanel for
                                // ContentGrid2 so the text box shows in its place. The cancel and
                                // key handlers below swap the same two panels back.
                                FilterTextBox.Text = string.Empty;
                                EmptyPanel.Visibility = Visibility.Hidden;
                                ContentGrid2.Visibility = Visibility.Visible;
                                FilterTextBox.Focus();
                            }
                            else if (!string.IsNullOrEmpty(item.Tag))
                            {
                                // A tag that is not a whole number makes int.Parse throw, and the
                                // catch logs it. A valid index equal to the current display mode
                                // is skipped, so selecting the active profile again does not
                                // reload it. For example, tag "2" while mode 0 is active calls
                                // OnProfileChanged(2).
                                int num = int.Parse(item.Tag);
                                if (num != WinFiApp.GetDisplayMode())
                                {
                                    OnProfileChanged(num);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Leaves name entry. UpdateStatusBar runs with EventsEnabled off so its control changes do
        /// not reach the handlers, then EmptyPanel replaces ContentGrid2 again.
        /// SyncProfileSelection runs after events are re-enabled, and it is reached even when the
        /// sender is null.
        /// </summary>
        private void OnSearchCancelClick(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    SysCtrls.Button button = (SysCtrls.Button)sender;
                    if (button != null)
                    {
                        EventsEnabled = false;
                        UpdateStatusBar();
                        EventsEnabled = true;
                        EmptyPanel.Visibility = Visibility.Visible;
                        ContentGrid2.Visibility = Visibility.Hidden;
                    }
                    SyncProfileSelection();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Return calls AddProfile only when the text has non-whitespace characters, so "  " is
        /// ignored. Escape restores the panels like OnSearchCancelClick, except that
        /// SyncProfileSelection also runs while EventsEnabled is off. Other keys pass through
        /// untouched.
        /// </summary>
        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    SysCtrls.TextBox textBox = (SysCtrls.TextBox)sender;
                    if (textBox != null)
                    {
                        if (e.Key == Key.Return)
                        {
                            if (textBox.Text.Trim() != string.Empty)
                            {
                                AddProfile();
                            }
                        }
                        else if (e.Key == Key.Escape)
                        {
                            EventsEnabled = false;
                            UpdateStatusBar();
                            SyncProfileSelection();
                            EventsEnabled = true;
                            EmptyPanel.Visibility = Visibility.Visible;
                            ContentGrid2.Visibility = Visibility.Hidden;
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
        /// Stores SsidTextBox as FileNameTextBox; OnSearchBoxToggle reads that field to decide
        /// whether the search toggle stays lit.
        /// </summary>
        private void CacheSearchBox()
        {
            try
            {
                FileNameTextBox = SsidTextBox;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        private void OnSearchClearClick(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    // Only empties SsidTextBox; no filter is applied directly by this handler.
                    SsidTextBox.Text = string.Empty;
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    // Dims SsidToggleA to 25% opacity while the search text is empty and shows it
                    // at full opacity otherwise, then re-filters through ApplyTextFilter on every
                    // change.
                    SsidToggleA.Opacity = (string.IsNullOrEmpty(SsidTextBox.Text) ? 0.25 : 1.0);
                    ApplyTextFilter();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Stores the chosen text-filter type (the combo box's SelectedIndex) in the live view
        /// profile for the current display mode. It is also written to the saved settings copy when
        /// AutoSave is on, so without AutoSave the change exists only in the live profile. The
        /// method then updates the type label, re-filters, rebuilds the radio count and reselects
        /// the runtime context's network.
        /// </summary>
        private void OnTextFilterTypeChanged(object sender, SelectionChangedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    SysCtrls.ComboBox comboBox = (SysCtrls.ComboBox)sender;
                    if (comboBox != null)
                    {
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.TextFilterType = comboBox.SelectedIndex;
                        if (WinFiApp.GetSettingsHost().GetViewProfiles().AutoSave)
                        {
                            WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()].Filter.TextFilterType = comboBox.SelectedIndex;
                        }
                        UpdateFilterTypeLabel();
                        ApplyFilter(false);
                        UpdateStatusBar2();
                        if (WinFiApp.GetRuntimeContext().Network != null)
                        {
                            DataGrid.SelectedItem = WinFiApp.GetRuntimeContext().Network;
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
        /// Shows or hides FilterViewHost and mirrors the state on ChannelToggle. Reload runs only
        /// when the host becomes visible. Any state other than Visible, including Collapsed, counts
        /// as hidden and leads to showing.
        /// </summary>
        private void OnBusyToggleClick(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    if (FilterViewHost.Visibility != Visibility.Visible)
                    {
                        ChannelToggle.Active = true;
                        FilterViewHost.Visibility = Visibility.Visible;
                        FilterViewHost.Reload();
                    }
                    else
                    {
                        ChannelToggle.Active = false;
                        FilterViewHost.Visibility = Visibility.Hidden;
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Flips the grid's group drop area. Hiding it also clears all group and sort descriptions
        /// of the view, so grouping does not stay active without the area; showing it expands the
        /// area. RefreshGroupIndicator then updates the toolbar toggle.
        /// </summary>
        private void OnGroupDropAreaToggle(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    DataGrid.ShowGroupDropArea = !DataGrid.ShowGroupDropArea;
                    if (!DataGrid.ShowGroupDropArea)
                    {
                        DataGrid.View.GroupDescriptions.Clear();
                        DataGrid.View.SortDescriptions.Clear();
                    }
                    else
                    {
                        DataGrid.IsGroupDropAreaExpanded = true;
                    }
                    RefreshGroupIndicator();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        private void OnFilterPanelToggle(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    // The stored flag becomes the inverse of the panel's current state: true when
                    // FilterPanelGrid is Collapsed, and false for both Visible and Hidden.
                    // ApplyFilterSettingsVisibility then draws from that setting, and
                    // RefreshActivityIndicator updates the filter toggle.
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Visibility = FilterPanelGrid.Visibility == Visibility.Collapsed;
                    ApplyFilterSettingsVisibility();
                    RefreshActivityIndicator();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        private void OnInfoPanelToggle(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    // The info panel can only open when the host window has at least one tab. In
                    // that case the stored flag becomes the inverse of the panel's collapsed
                    // state, and an indeterminate progress bar is shown whether the panel is
                    // opening or closing. With no tabs, or a null tab list, the flag is forced
                    // off. ApplyInfoPanelLayout acts on the flag in both cases.
                    if (ProgressHost.GetHostWindow().Tabs != null && ProgressHost.GetHostWindow().Tabs.Count > 0)
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.Visibility = (InfoPanelHost.Visibility == Visibility.Collapsed);
                        ProgressGrid.Visibility = Visibility.Visible;
                        ProgressBar.IsIndeterminate = true;
                    }
                    else
                    {
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.Visibility = false;
                    }
                    ApplyInfoPanelLayout();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        private void OnSettingsPanelToggle(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    // Follows the same pattern as the filter panel toggle, keyed on DetailsGrid,
                    // the grid whose width also drives ApplyResponsiveLayout.
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Visibility = DetailsGrid.Visibility == Visibility.Collapsed;
                    ApplyFilterSettingsVisibility();
                    RefreshActivityIndicator();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        private void OnSearchBoxToggle(object sender, RoutedEventArgs e)
        {
            if (EventsEnabled)
            {
                try
                {
                    // Flips ShowSearchBox in the layout settings, then either shows SearchGrid or
                    // collapses it out of the layout, focusing SsidTextBox when the grid appears.
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.ShowSearchBox = !WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.ShowSearchBox;
                    SearchGrid.Visibility = (WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.ShowSearchBox ? Visibility.Visible : Visibility.Collapsed);
                    if (SearchGrid.Visibility == Visibility.Visible)
                    {
                        SsidTextBox.Focus();
                    }
                    PanelToggle ssidToggle = SsidToggleB;
                    int active;
                    // The double negation reduces to this: SsidToggleB is active when
                    // FileNameTextBox has text or SearchGrid is visible. For example, hiding the
                    // box while it still holds text leaves the toggle lit, while hiding it empty
                    // turns the toggle off.
                    if (!(!(FileNameTextBox.Text != string.Empty) && SearchGrid.Visibility != Visibility.Visible))
                    {
                        active = 1;
                    }
                    else
                    {
                        active = 0;
                    }
                    ssidToggle.Active = (active != 0);
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Sets FilterToggle from the stored panel flags. The four branches reduce to two outcomes.
        /// When the filter panel flag is on, the toggle is active regardless of the settings panel
        /// flag. When it is off, the toggle shows whether HasFilterChanges reports changes in the
        /// current display mode's filter. Nothing happens before FilterToggle has been assigned.
        /// </summary>
        private void RefreshActivityIndicator()
        {
            try
            {
                if (FilterToggle != null)
                {
                    if (WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Visibility && !WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Visibility)
                    {
                        FilterToggle.Active = true;
                    }
                    else if (!WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Visibility && WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Visibility)
                    {
                        FilterToggle.Active = (HasFilterChanges(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter, false));
                    }
                    else if (WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Visibility && WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Visibility)
                    {
                        FilterToggle.Active = true;
                    }
                    else if (!WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Visibility && !WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.Visibility)
                    {
                        FilterToggle.Active = (HasFilterChanges(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter, false));
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Lights ModeToggleScan when the grid has any grouped column or shows its group drop area.
        /// It clears the toggle otherwise, and also when DataGrid is null; it does nothing until
        /// ModeToggleScan has been assigned.
        /// </summary>
        private void RefreshGroupIndicator()
        {
            try
            {
                if (ModeToggleScan != null)
                {
                    if (DataGrid != null)
                    {
                        if (DataGrid.GroupColumnDescriptions.Count > 0 || DataGrid.ShowGroupDropArea)
                        {
                            ModeToggleScan.Active = true;
                        }
                        else
                        {
                            ModeToggleScan.Active = false;
                        }
                    }
                    else
                    {
                        ModeToggleScan.Active = false;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Refreshes the status bar's frame count, scan-count visibility and radio text from the
        /// shared view state and the grid view.
        /// </summary>
        private static void UpdateStatusBar2()
        {
            try
            {
                long num = 0L;
                long num2 = 0L;
                num2 = WinFiApp.GetViewState().Radio_Count;
                num = WinFiApp.GetViewState().Frame_Count;
                // Adapter providers show the scan count and Interface providers hide it; for any
                // other provider type, the previous visibility stays.
                bool analyzePacketRunningStatus = WinFiApp.GetViewState().Provider_Type == ProviderKind.Adapter;
                if (analyzePacketRunningStatus)
                {
                    statusBars.AnalyzerStatusBar.ScanCount_Visibility = true;
                }
                else
                {
                    ScanSource provider_Type = WinFiApp.GetViewState().Provider_Type;
                    if (provider_Type == ProviderKind.Interface)
                    {
                        statusBars.AnalyzerStatusBar.ScanCount_Visibility = false;
                    }
                }
                statusBars.AnalyzerStatusBar.Frame_Count = num.ToString();
                // When every loaded network passes the filter (list count equals view record
                // count), that count is written into Current.Radio_Count and shown with the
                // single-number format. Otherwise, the shown record count and the view state's
                // Radio_Count go into the two-number format. For example, 12 networks with 12
                // records gives one number, while 5 records out of 12 gives 5 and the stored
                // Radio_Count.
                if (DataSource.WiFiList.Count == DataGrid.View.Records.Count)
                {
                    WinFiApp.GetViewState().Current.Radio_Count = DataSource.WiFiList.Count;
                    num2 = WinFiApp.GetViewState().Current.Radio_Count;
                    statusBars.Radios = string.Format(ResourceStrings.Get(1626850415), num2);
                }
                else
                {
                    statusBars.Radios = string.Format(ResourceStrings.Get(1626806896), DataGrid.View.Records.Count, num2);
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Assigns the scan buttons, the four band toggles, the two status-bar icons and the
        /// toolbar panel to the static fields that the band and toolbar methods read. It then
        /// queues the toolbar update and draws the band selection. The assignments must come before
        /// those calls, which otherwise reach null fields.
        /// </summary>
        private void InitializeBandFilters()
        {
            try
            {
                StartScanButton = ListToggleA;
                StopScanButton = ListToggleB;
                FilterToggleOne = ChartToggleA;
                FilterToggleTwo = ChartToggleB;
                FilterToggleThree = ChartToggleC;
                FilterToggleFour = ChartToggleD;
                StatusBarVisiblePath = RssiIcon;
                StatusBarHiddenPath = SnrIcon;
                ToolbarPanel = ListPanel;
                QueueBandSelectionUpdate();
                UpdateBandSelection();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Does nothing unless ValidateLicense returns true; otherwise it calls StopScan.
        /// </summary>
        private void OnRescanClick(object sender, RoutedEventArgs e)
        {
            if (ValidateLicense())
            {
                StopScan();
            }
        }

        /// <summary>
        /// When ValidateLicense passes, calls StartScan. If the view state is then ready, it marks
        /// the page dirty so the next RefreshFilterView restores sorting and grouping once, sets
        /// IsAutoStart, and installs MatchesFilter as the grid view's filter predicate. The
        /// predicate step is skipped while the view is still null.
        /// </summary>
        private void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            if (ValidateLicense())
            {
                StartScan();
                if (WinFiApp.GetViewState().Is_Ready)
                {
                    IsDirty = true;
                    IsAutoStart = true;
                    if (DataGrid.View != null)
                    {
                        DataGrid.View.Filter = AnalyzerPage.MatchesFilter;
                    }
                }
            }
        }

        /// <summary>
        /// Each band button writes all three band flags of the current display mode's view profile,
        /// so exactly one combination is stored (here band_24 alone), then redraws the band toggles
        /// and re-filters. Only the live view profile changes, not the saved settings copy that
        /// OnTextFilterTypeChanged also writes under AutoSave.
        /// </summary>
        private void SelectBand24(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ValidateLicense())
                {
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 = false;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 = false;
                    UpdateBandSelection();
                    RefreshFilterView();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Same as SelectBand24, with only band_5 set.
        /// </summary>
        private void SelectBand5(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ValidateLicense())
                {
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 = false;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 = false;
                    UpdateBandSelection();
                    RefreshFilterView();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Same as SelectBand24, with only band_6 set.
        /// </summary>
        private void SelectBand6(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ValidateLicense())
                {
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 = false;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 = false;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 = true;
                    UpdateBandSelection();
                    RefreshFilterView();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Sets all three band flags, which UpdateBandSelection shows as the fourth toggle.
        /// </summary>
        private void SelectAllBands(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ValidateLicense())
                {
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 = true;
                    UpdateBandSelection();
                    RefreshFilterView();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Flips StatusGrid between Visible and Collapsed and stores whether it is now collapsed as
        /// StatusBarHidden. It then shows exactly one of the two status-bar icons to match:
        /// StatusBarVisiblePath while the bar shows, StatusBarHiddenPath while it is hidden.
        /// </summary>
        private void OnStatusBarToggleClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ValidateLicense())
                {
                    StatusGrid.Visibility = ((StatusGrid.Visibility == Visibility.Collapsed) ? Visibility.Visible : Visibility.Collapsed);
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.StatusBarHidden = (StatusGrid.Visibility == Visibility.Collapsed);
                    StatusBarVisiblePath.Visibility = (WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.StatusBarHidden ? Visibility.Collapsed : Visibility.Visible);
                    StatusBarHiddenPath.Visibility = (WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.StatusBarHidden ? Visibility.Visible : Visibility.Collapsed);
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Common re-filter path after a band change. It restores saved sorting and grouping once
        /// after OnViewLoaded marked the page dirty, then applies the filter, rebuilds the radio
        /// count, calls SetServicesActive(false) and reselects the runtime context's network.
        /// </summary>
        private void RefreshFilterView()
        {
            try
            {
                if (IsDirty)
                {
                    // IsDirty is cleared before restoring, so a failure inside
                    // RestoreSortingAndGrouping is logged and not retried on the next call.
                    IsDirty = false;
                    RestoreSortingAndGrouping();
                }
                ApplyFilter(false);
                UpdateStatusBar2();
                SetServicesActive(false);
                if (WinFiApp.GetRuntimeContext().Network != null)
                {
                    DataGrid.SelectedItem = WinFiApp.GetRuntimeContext().Network;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Draws the band toggles from the current profile's three band flags. All four are
        /// cleared, then one is selected for all bands, band_24 only, band_5 only or band_6 only.
        /// Mixed combinations, such as band_24 and band_5 without band_6, or no band at all, leave
        /// every toggle unselected. Exceptions, for example while the toggle fields are still null,
        /// end the method without being logged.
        /// </summary>
        public static void UpdateBandSelection()
        {
            try
            {
                FilterToggleOne.Selected = false;
                FilterToggleTwo.Selected = false;
                FilterToggleThree.Selected = false;
                FilterToggleFour.Selected = false;
                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6)
                {
                    FilterToggleFour.Selected = true;
                }
                else if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 && !WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 && !WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6)
                {
                    FilterToggleOne.Selected = true;
                }
                else if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 && !WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6)
                {
                    FilterToggleTwo.Selected = true;
                }
                else if (!WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_24 && !WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 && WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6)
                {
                    FilterToggleThree.Selected = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queues the toolbar state at Background priority, so it runs after pending
        /// higher-priority dispatcher work such as layout and rendering. ToolbarPanel shows only
        /// once the view state is ready. Of the two scan buttons, StartScanButton shows while the
        /// scan mode is Scanning and StopScanButton shows otherwise.
        /// </summary>
        public static void QueueBandSelectionUpdate()
        {
            try
            {
                // The try covers only this scheduling call; exceptions thrown later inside the
                // delegate are not caught here, though ShowButton and HideButton catch their own.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(delegate ()
                {
                    if (WinFiApp.GetViewState().Is_Ready)
                    {
                        ShowButton(ToolbarPanel);
                    }
                    else
                    {
                        HideButton(ToolbarPanel);
                    }
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == WinFi.helper.AnalyzerMode.Scanning)
                    {
                        ShowButton(StartScanButton);
                        HideButton(StopScanButton);
                    }
                    else
                    {
                        ShowButton(StopScanButton);
                        HideButton(StartScanButton);
                    }
                }));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Restores a button to enabled and fully opaque, the counterpart of DisableButton.
        /// </summary>
        private static void EnableButton(SysCtrls.Button button)
        {
            try
            {
                button.IsEnabled = true;
                button.Opacity = 1.0;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Disabled buttons are also drawn at half opacity, so the state is visible as well as
        /// enforced.
        /// </summary>
        private static void DisableButton(SysCtrls.Button button)
        {
            try
            {
                button.IsEnabled = false;
                button.Opacity = 0.5;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        private static void ShowButton(UIElement button)
        {
            try
            {
                button.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Uses Hidden rather than Collapsed, so the element keeps its layout space and
        /// neighbouring toolbar items do not shift when it disappears.
        /// </summary>
        private static void HideButton(UIElement button)
        {
            try
            {
                button.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Copies ReplayLabelStart, ReplayLabelEnd, ReplayTrackLabel, ReplayStepLabel,
        /// ChannelSlider and SignalPanel into the zoom-named fields; nothing is drawn or refreshed
        /// here.
        /// </summary>
        private void InitializeNavigationFields()
        {
            try
            {
                ZoomInButton = ReplayLabelStart;
                ZoomOutButton = ReplayLabelEnd;
                ResetZoomButton = ReplayTrackLabel;
                FitZoomButton = ReplayStepLabel;
                ZoomSlider = ChannelSlider;
                ZoomPanel = SignalPanel;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }
    }
}
