/*
 * Runs the analyzer page's collapsible info panel and its filter side panel. Hiding the panel,
 * whether from a tab name, from detaching tabs into their own window or from the hide handler,
 * repeats one set of steps: collapse the host, stretch InfoPanelLayout over rows 0 to 2, clear
 * InfoToggle, store Visibility = false and reapply the saved row height. Filter edits write into
 * the current display mode's view profile, then recompute expander AllowDrop flags, which
 * UpdateDropHint turns into CancelButton visibility, then reapply the grid filter and notify other
 * pages through SetServicesActive. Handlers return early while EventsEnabled is false, and the
 * bulk filter methods clear it while they write so those handlers stay quiet.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using WinFi.helper;

#endregion

namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage : Page
    {
        /// <summary>
        /// Acts on a tab name in three ways. The first two StringTable.aca values both hide the
        /// info panel with the shared collapse steps. The third only hides ProgressGrid and stops
        /// the indeterminate bar. Any other name changes nothing. The == comparison is ordinal and
        /// case-sensitive, so the name must match exactly.
        /// </summary>
        private void ApplyTabVisibility(string tabName)
        {
            try
            {
                if (tabName == StringTable.aca(1626851852))
                {
                    InfoPanelHost.Visibility = Visibility.Collapsed;
                    // Row 0 with RowSpan 3 lets InfoPanelLayout cover all three grid rows while
                    // the panel host is collapsed; ShowInfoPanel puts the span back to 1.
                    InfoPanelLayout.SetValue(Grid.RowProperty, 0);
                    InfoPanelLayout.SetValue(Grid.RowSpanProperty, 3);
                    InfoToggle.Active = false;
                    // The hidden state goes into the layout settings, so whatever reads
                    // InfoPanel.Visibility later sees the panel as closed.
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.Visibility = false;
                    // The row gets the stored pixel height, not zero, so the height last chosen
                    // through expand or restore survives a hide and show cycle.
                    InfoPanelRow.Height = new GridLength(WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height,
                        GridUnitType.Pixel);
                }
                else
                {
                    // This second name runs the same collapse steps as the first; every copy of
                    // these steps in this file must be changed together.
                    if (tabName == StringTable.aca(1626818976))
                    {
                        InfoPanelHost.Visibility = Visibility.Collapsed;
                        InfoPanelLayout.SetValue(Grid.RowProperty, 0);
                        InfoPanelLayout.SetValue(Grid.RowSpanProperty, 3);
                        InfoToggle.Active = false;
                        WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.Visibility = false;
                        InfoPanelRow.Height = new GridLength(WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height,
                            GridUnitType.Pixel);
                    }
                    else
                    {
                        // This name leaves the panel alone and only stops the progress display.
                        // Setting IsIndeterminate to false ends the bar's endless animation as
                        // well as hiding its grid.
                        if (tabName == StringTable.aca(1626852167))
                        {
                            ProgressGrid.Visibility = Visibility.Collapsed;
                            ProgressBar.IsIndeterminate = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Each method in this file logs through logSource with its caller name and
                // swallows the exception. A failure partway through leaves every earlier UI or
                // settings change in place.
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Moves every tab of the host window into a new DetachedWindow, then hides the progress
        /// display and collapses the info panel here. The tabs are copied into a new collection
        /// first because the host is cleared and given an empty collection before the new window is
        /// built.
        /// </summary>
        private void DetachTabsToWindow(object sender, RoutedEventArgs e)
        {
            try
            {
                // This is a separate collection, so the detached window's Tabs and the host's Tabs
                // are never the same object, even after the host is cleared.
                var tabs = new ObservableCollection<WinFiTab>();
                foreach (var tab in ProgressHost.GetHostWindow().Tabs)
                {
                    tabs.Add(tab);
                }

                // ClearTabs runs before Tabs is replaced, so the host drops its current tabs
                // before it gets a fresh empty collection.
                ProgressHost.ClearTabs();
                ProgressHost.GetHostWindow().Tabs = new ObservableCollection<WinFiTab>();
                var detachedWindow = new DetachedWindow(new WinFi_Window
                {
                    CurrentTab = ProgressHost.GetHostWindow().CurrentTab.ToString(),
                    WindowState = new WinFi.helper.WindowState
                    {
                        top = (MainWindow2.GetCurrent().Top + InfoPanelLayout.ActualHeight + StatusGrid.ActualHeight + 36) *
                              MainWindow2.GetCurrent().DpiScale,
                        left = MainWindow2.GetCurrent().Left *
                               MainWindow2.GetCurrent().DpiScale,
                        width = (InfoPanelHost.ActualWidth + 2) *
                                MainWindow2.GetCurrent().DpiScale,
                        height = (InfoPanelHost.ActualHeight + 2) *
                                 MainWindow2.GetCurrent().DpiScale
                    },
                    Tabs = tabs
                });
                // RefreshTabs is called on the window after Show.
                detachedWindow.Show();
                detachedWindow.RefreshTabs();
                // Clearing the host's CurrentTab after the window is built does not affect the
                // detached window, which already holds its own string.
                ProgressHost.GetHostWindow().CurrentTab = string.Empty;
                // From here the steps are the progress stop from ApplyTabVisibility plus the usual
                // collapse steps, so the page ends in the same state as after a hide.
                ProgressGrid.Visibility = Visibility.Collapsed;
                ProgressBar.IsIndeterminate = false;
                InfoPanelHost.Visibility = Visibility.Collapsed;
                InfoPanelLayout.SetValue(Grid.RowProperty, 0);
                InfoPanelLayout.SetValue(Grid.RowSpanProperty, 3);
                InfoToggle.Active = false;
                WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.Visibility = false;
                InfoPanelRow.Height = new GridLength(WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height,
                    GridUnitType.Pixel);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Grows the panel row to nearly the whole content grid. It stores the current row height
        /// in oldHeight and sets height to MainContentGrid.ActualHeight - 37. Example: a 600 pixel
        /// grid gives a 563 pixel row. Running expand twice overwrites oldHeight with the already
        /// expanded height.
        /// </summary>
        private void OnExpandInfoPanel(object sender, RoutedEventArgs e)
        {
            try
            {
                // Height.Value is a pixel count only because every assignment to InfoPanelRow in
                // this file uses GridUnitType.Pixel.
                WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.oldHeight = InfoPanelRow.Height.Value;
                WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height = MainContentGrid.ActualHeight - 37;
                InfoPanelRow.Height = new GridLength(WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height,
                    GridUnitType.Pixel);
                QueueDeferredRefresh();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Copies oldHeight back into height and applies it to the row. oldHeight itself is left
        /// unchanged, so repeated restores all give the same height until the next expand.
        /// </summary>
        private void OnRestoreInfoPanel(object sender, RoutedEventArgs e)
        {
            try
            {
                WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height =
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.oldHeight;
                InfoPanelRow.Height = new GridLength(WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height,
                    GridUnitType.Pixel);
                QueueDeferredRefresh();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Button handler for the same collapse steps used in ApplyTabVisibility and
        /// DetachTabsToWindow.
        /// </summary>
        private void OnHideInfoPanel(object sender, RoutedEventArgs e)
        {
            try
            {
                InfoPanelHost.Visibility = Visibility.Collapsed;
                InfoPanelLayout.SetValue(Grid.RowProperty, 0);
                InfoPanelLayout.SetValue(Grid.RowSpanProperty, 3);
                InfoToggle.Active = false;
                WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.Visibility = false;
                InfoPanelRow.Height = new GridLength(WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height,
                    GridUnitType.Pixel);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// This and the two forwarders below pass sender and event args unchanged to ProgressHost's
        /// partner control, for drop, mouse move and mouse down. The page itself does no tab-drag
        /// handling.
        /// </summary>
        private void ForwardDragEvent(object sender, DragEventArgs e)
        {
            try
            {
                ProgressHost.GetPartnerControl().OnTabDrop(sender, e);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        private void ForwardMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ProgressHost.GetPartnerControl().OnTabMouseMove(sender, e);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        private void ForwardMouseButton(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ProgressHost.GetPartnerControl().OnTabMouseDown(sender, e);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Calls five static refresh entry points on other pages in a fixed order. One try block
        /// covers all five, so an exception in any call skips those after it.
        /// </summary>
        private static void InitializeServices()
        {
            try
            {
                DiagnosticsGate.SelectionChanged();
                LogTabActions.SelectionChanged();
                GraphSettingsPage.RefreshPage();
                WifiScanPage.RefreshFromNetwork(false);
                SpectrumSettingsPage.RefreshGraphs();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Only SpectrumSettingsPage.RequestRefresh receives the active flag; the other four calls
        /// take no argument. Every caller in this file passes false. As in InitializeServices, one
        /// failure stops the rest of the sequence.
        /// </summary>
        private static void SetServicesActive(bool active)
        {
            try
            {
                SpectrumSettingsPage.RequestRefresh(active);
                WifiScanPage.ReloadNetwork();
                DiagnosticsGate.ScanChanged();
                LogTabActions.ScanChanged();
                GraphSettingsPage.RefreshDetails();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Reverses the collapse steps. It makes the host visible, sets InfoPanelLayout's RowSpan
        /// to 1, turns InfoToggle on, stores Visibility = true, then hands the tabs and current tab
        /// to ProgressHost and refreshes its tab source. The row height is not touched, so the
        /// stored height applies.
        /// </summary>
        public void ShowInfoPanel(ObservableCollection<WinFiTab> tabs, string currentTab)
        {
            try
            {
                MainWindow2.GetCurrent().ftp = Visibility.Visible;
                InfoPanelHost.Visibility = Visibility.Visible;
                InfoPanelLayout.SetValue(Grid.RowProperty, 0);
                InfoPanelLayout.SetValue(Grid.RowSpanProperty, 1);
                InfoToggle.Active = true;
                // UpdateLayout forces a synchronous layout pass on the page before the tabs are
                // added.
                UpdateLayout();
                WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.Visibility = true;
                ProgressHost.AddTabs(tabs, currentTab);
                ProgressHost.RefreshTabSource();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Rebuilds the whole filter panel in order: text filter first (which also reapplies the
        /// grid filter), then expanders and their AllowDrop flags, then the filter controls.
        /// UpdateDropHint comes last so CancelButton reflects the flags set by the earlier steps.
        /// </summary>
        private void RefreshFilters()
        {
            try
            {
                LoadTextFilter();
                ResetExpanders();
                RefreshFilterControls();
                UpdateDropHint();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Opens the three filter groups. The cast throws InvalidCastException for a sender that is
        /// not a Button; the catch logs it. The null check only covers a null sender.
        /// </summary>
        private void OnExpandFilterGroups(object sender, RoutedEventArgs e)
        {
            var enabled = EventsEnabled;
            if (enabled)
            {
                try
                {
                    var button = (Button) sender;
                    if (button != null)
                    {
                        SetExpanderState(ExpanderSecurity, true);
                        SetExpanderState(ExpanderBands, true);
                        SetExpanderState(ExpanderUtil, true);
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Mirror of OnExpandFilterGroups that closes the same three expanders.
        /// </summary>
        private void OnCollapseFilterGroups(object sender, RoutedEventArgs e)
        {
            var enabled = EventsEnabled;
            if (enabled)
            {
                try
                {
                    var button = (Button) sender;
                    if (button != null)
                    {
                        SetExpanderState(ExpanderSecurity, false);
                        SetExpanderState(ExpanderBands, false);
                        SetExpanderState(ExpanderUtil, false);
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Works as an OR over fourteen expanders. CancelButton is collapsed first and becomes
        /// visible only if the command check passes and at least one expander has AllowDrop set. If
        /// the command is not supported the button stays collapsed whatever the flags say.
        /// </summary>
        private void UpdateDropHint()
        {
            try
            {
                CancelButton.Visibility = Visibility.Collapsed;

                // The command key is one StringTable.aca value; checking it here means unsupported
                // setups never see the button.
                var supported = WinFiApp.IsSupportedCommand(StringTable.aca(1626863175));
                if (supported)
                {
                    if (ExpanderProfiles.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderFlags.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderRssi.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderSnr.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderSignal.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderBands.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderNetworks.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderListA.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderListB.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ChannelExpander.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ChannelWidthExpander.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderListE.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (AccessPointsExpander.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }

                    if (ExpanderUtil.AllowDrop)
                    {
                        CancelButton.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Reads the Tag of the ToggleButton that templates the clicked Button. One Tag value
        /// enables every filter and a second calls ResetFilters2; any other Tag does nothing. A
        /// null TemplatedParent makes the null check skip the work. A null Tag throws in ToString,
        /// and the catch logs it.
        /// </summary>
        private void OnSelectBandPreset(object sender, RoutedEventArgs e)
        {
            var enabled = EventsEnabled;
            if (enabled)
            {
                try
                {
                    var toggle =
                        (ToggleButton) ((Button) sender).TemplatedParent;
                    if (toggle != null)
                    {
                        // The same StringTable key is compared with expander names in
                        // OnExpanderToggled, where it selects Expander_Filter_Characteristics.
                        if (toggle.Tag.ToString() == StringTable.aca(1626801638))
                        {
                            // EnableAllFilters checks EventsEnabled again; it is known to be true
                            // here, so the call goes ahead.
                            EnableAllFilters();
                        }
                        else
                        {
                            if (toggle.Tag.ToString() == StringTable.aca(1626801605))
                            {
                                ResetFilters2();
                            }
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
        /// Splits on the Tag. The four group keys, which are the same ones EnableFilterGroup
        /// branches on, re-enable that whole group. Any other non-empty Tag is passed to
        /// ClearFilterFor, and an empty Tag is ignored.
        /// </summary>
        private void OnToggleFilterPreset(object sender, RoutedEventArgs e)
        {
            var enabled = EventsEnabled;
            if (enabled)
            {
                try
                {
                    var toggle =
                        (ToggleButton) ((Button) sender).TemplatedParent;
                    if (toggle != null)
                    {
                        // Array.IndexOf returns -1 when the Tag is not in the four-element array,
                        // so >= 0 means a group match.
                        if (Array.IndexOf(new[] { StringTable.aca(1626801159), StringTable.aca(1626801273), StringTable.aca(1626801240), StringTable.aca(1626801340) }, toggle.Tag.ToString()) >= 0)
                        {
                            EnableFilterGroup(toggle.Tag.ToString());
                        }
                        else
                        {
                            if (toggle.Tag.ToString() != string.Empty)
                            {
                                ClearFilterFor(toggle.Tag.ToString());
                            }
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
        /// Re-enables all filters and then calls ResetFilters2. EnableAllFilters sets EventsEnabled
        /// to true when it finishes, so ResetFilters2 runs with events on.
        /// </summary>
        private void OnResetFilters(object sender, RoutedEventArgs e)
        {
            var enabled = EventsEnabled;
            if (enabled)
            {
                try
                {
                    EnableAllFilters();
                    ResetFilters2();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        /// <summary>
        /// Loads the text filter from the current display mode's view profile into the UI and then
        /// applies it. The stored filter type is limited by activation level: level 0 forces 0,
        /// level 1 caps it at 1, and other levels keep it. Example: stored type 3 at level 1
        /// selects index 1. The limit affects only the combo box, not the profile.
        /// </summary>
        private void LoadTextFilter()
        {
            try
            {
                SsidTextBox.Text = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                    .Filter.TextFilterValue;
                var filterType = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[
                    WinFiApp.GetDisplayMode()].Filter.TextFilterType;
                // ActivationLevel2 is called once for the first test and again for the level-1
                // test.
                if (LicenseActivator.ActivationLevel2() == 0)
                {
                    filterType = 0;
                }
                else
                {
                    if (LicenseActivator.ActivationLevel2() == 1 && filterType > 1)
                    {
                        filterType = 1;
                    }
                }

                BandComboBox.SelectedIndex = filterType;
                // The toggle is on when FileNameTextBox has text or SearchGrid is visible. The
                // SSID text itself is not part of this test.
                SsidToggleB.Active = FileNameTextBox.Text != string.Empty || SearchGrid.Visibility == Visibility.Visible;
                // ApplyTextFilter reads SsidTextBox.Text, so it must run after the text is loaded
                // above.
                ApplyTextFilter();
                // UpdateFilterTypeLabel reads the stored profile type, not the limited combo
                // index.
                UpdateFilterTypeLabel();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Writes the SSID text back into the view profile, and also into the saved settings
        /// profile when AutoSave is on. It then parses the text into FilterValues and reapplies the
        /// grid filter.
        /// </summary>
        private void ApplyTextFilter()
        {
            try
            {
                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.TextFilterValue =
                    SsidTextBox.Text;
                if (WinFiApp.GetSettingsHost().GetViewProfiles().AutoSave)
                {
                    WinFiApp.GetSettingsHost().GetSettings().Profiles.Profiles[WinFiApp.GetDisplayMode()].Filter.TextFilterValue =
                        SsidTextBox.Text;
                }

                var filterText = string.Empty;
                // One StringTable value is treated the same as an empty box, so that text never
                // becomes a filter term.
                if (SsidTextBox.Text == StringTable.aca(1626842379))
                {
                    filterText = string.Empty;
                }
                else
                {
                    filterText = SsidTextBox.Text;
                }

                // FilterValues is null, not an empty array, when there is no filter text.
                if (string.IsNullOrEmpty(filterText))
                {
                    FilterValues = null;
                }
                else
                {
                    // Split keeps empty entries. Example: "home&guest" gives {"home", "guest"},
                    // and "a&&b" gives {"a", "", "b"}.
                    FilterValues = filterText.Split(new[] {'&'});
                }

                UpdateDropHint();
                // The grid-dependent steps are skipped while DataGrid is null. The profile is
                // still updated and the drop hint refreshed.
                if (DataGrid != null)
                {
                    ApplyFilter(false);
                    UpdateStatusBar2();
                    SetServicesActive(false);
                    // SyncSelection runs only when the runtime context has a current network.
                    if (WinFiApp.GetRuntimeContext().Network != null)
                    {
                        SyncSelection();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Maps the stored TextFilterType 0 to 5 to one StringTable value each and puts it in
        /// FilterField. A type outside 0 to 5 leaves FilterField unchanged. Each branch reads the
        /// profile again from the settings host.
        /// </summary>
        private void UpdateFilterTypeLabel()
        {
            try
            {
                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[
                    WinFiApp.GetDisplayMode()].Filter.TextFilterType == 0)
                {
                    FilterField = StringTable.aca(1626847156);
                }
                else
                {
                    if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[
                        WinFiApp.GetDisplayMode()].Filter.TextFilterType == 1)
                    {
                        FilterField = StringTable.aca(1626845139);
                    }
                    else
                    {
                        if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[
                            WinFiApp.GetDisplayMode()].Filter.TextFilterType == 2)
                        {
                            FilterField = StringTable.aca(1626844801);
                        }
                        else
                        {
                            if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[
                                WinFiApp.GetDisplayMode()].Filter.TextFilterType == 3)
                            {
                                FilterField = StringTable.aca(1626844880);
                            }
                            else
                            {
                                if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[
                                    WinFiApp.GetDisplayMode()].Filter.TextFilterType == 4)
                                {
                                    FilterField = StringTable.aca(1626844606);
                                }
                                else
                                {
                                    if (WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[
                                        WinFiApp.GetDisplayMode()].Filter.TextFilterType == 5)
                                    {
                                        FilterField = StringTable.aca(1626833067);
                                    }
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
        /// Resets the filter side panel to match settings. ExpanderSecurity takes the Threshold
        /// flag and BandCombo goes to index 0. The three threshold calls then use index 0 so the
        /// metric source, selections and labels agree with the combo.
        /// </summary>
        private void ResetExpanders()
        {
            try
            {
                ExpanderSecurity.IsExpanded = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Threshold;
                BandCombo.SelectedIndex = 0;
                ApplyExpanderStates();
                ApplySignalMetricSource(0);
                LoadThresholdSelections(0);
                SetThresholdLabels(0);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// UpdateExpanderDrop runs first, so AllowDrop and the drop hint are current before the
        /// expanders open. Each expander pairs with the same group as in UpdateExpanderDrop:
        /// ExpanderFlags with RSSI, ExpanderRssi with SNR, ExpanderSnr with Signal, ExpanderSignal
        /// with channel utilization.
        /// </summary>
        private void ApplyExpanderStates()
        {
            try
            {
                UpdateExpanderDrop();
                ExpanderBands.IsExpanded =
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Characteristics;
                ExpanderFlags.IsExpanded =
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Characteristics_RSSI;
                ExpanderRssi.IsExpanded =
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Characteristics_SNR;
                ExpanderSnr.IsExpanded =
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Characteristics_Signal;
                ExpanderSignal.IsExpanded =
                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Characteristics_ChannelUtilization;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Saves an expander's IsExpanded into layout settings by matching its Name against six
        /// StringTable values. An expander whose name matches none of them is not saved. A sender
        /// that is not an Expander throws InvalidCastException, which is logged.
        /// </summary>
        private void OnExpanderToggled(object sender, RoutedEventArgs e)
        {
            var enabled = EventsEnabled;
            if (enabled)
            {
                try
                {
                    var expander = (Expander) sender;
                    if (expander != null)
                    {
                        if (expander.Name == StringTable.aca(1626801638))
                        {
                            WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Characteristics =
                                expander.IsExpanded;
                        }
                        else
                        {
                            if (expander.Name == StringTable.aca(1626801198))
                            {
                                WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel.Expander_Filter_Threshold =
                                    expander.IsExpanded;
                            }
                            else
                            {
                                if (expander.Name == StringTable.aca(1626801159))
                                {
                                    WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel
                                            .Expander_Filter_Characteristics_RSSI =
                                        expander.IsExpanded;
                                }
                                else
                                {
                                    if (expander.Name == StringTable.aca(1626801273))
                                    {
                                        WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel
                                                .Expander_Filter_Characteristics_SNR =
                                            expander.IsExpanded;
                                    }
                                    else
                                    {
                                        if (expander.Name == StringTable.aca(1626801240))
                                        {
                                            WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel
                                                    .Expander_Filter_Characteristics_Signal =
                                                expander.IsExpanded;
                                        }
                                        else
                                        {
                                            if (expander.Name == StringTable.aca(1626801340))
                                            {
                                                WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.FilterPanel
                                                        .Expander_Filter_Characteristics_ChannelUtilization =
                                                    expander.IsExpanded;
                                            }
                                        }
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
        }

        /// <summary>
        /// Sets AllowDrop on each group expander to true when at least one of its four quality
        /// flags (excellent, good, weak, poor) is off, meaning the group is filtering something.
        /// Example: good_SNR false makes ExpanderRssi.AllowDrop true, which makes ExpanderBands
        /// true, which UpdateDropHint shows as a visible CancelButton.
        /// </summary>
        private void UpdateExpanderDrop()
        {
            try
            {
                ExpanderFlags.AllowDrop =
                    !(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                          .Filter.excellent_RSSI &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                          .Filter.good_RSSI &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                          .Filter.weak_RSSI &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                          .poor_RSSI);
                ExpanderRssi.AllowDrop =
                    !(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_SNR &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_SNR &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.poor_SNR);
                ExpanderSnr.AllowDrop =
                    !(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                          .Filter.excellent_Signal &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.good_Signal &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.weak_Signal &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                          .Filter.poor_Signal);
                ExpanderSignal.AllowDrop =
                    !(WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                          .Filter.excellent_ChannelUtilization &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                          .Filter.good_ChannelUtilization &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                          .Filter.weak_ChannelUtilization &&
                      WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                          .poor_ChannelUtilization);
                // ExpanderBands ORs the four group flags and ignores the band_24, band_5 and
                // band_6 flags.
                ExpanderBands.AllowDrop = ExpanderFlags.AllowDrop || ExpanderRssi.AllowDrop || ExpanderSnr.AllowDrop ||
                                          ExpanderSignal.AllowDrop;
                // UpdateDropHint must follow the flag updates, because it only reads AllowDrop
                // values.
                UpdateDropHint();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Turns on all three band flags and all sixteen quality flags in the current display
        /// mode's view profile, then runs the shared refresh sequence. EventsEnabled is cleared
        /// during the writes, so handlers in this page that check it return early while the
        /// checkboxes reload.
        /// </summary>
        private void EnableAllFilters()
        {
            var enabled = EventsEnabled;
            if (enabled)
            {
                try
                {
                    EventsEnabled = false;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .band_24 = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_5 = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.band_6 = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .excellent_RSSI = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .good_RSSI = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .weak_RSSI = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .poor_RSSI = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.excellent_SNR = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .good_SNR = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .weak_SNR = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .poor_SNR = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .excellent_Signal = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .good_Signal = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .weak_Signal = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .poor_Signal = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .excellent_ChannelUtilization = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .good_ChannelUtilization = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .weak_ChannelUtilization = true;
                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter
                        .poor_ChannelUtilization = true;
                    // Refresh order: AllowDrop flags, checkbox states from the profile, grid
                    // filter, status bar, other pages, and finally reselecting the current network
                    // in the grid.
                    UpdateExpanderDrop();
                    LoadNetworkFilterChecks();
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

            // Runs after the try block and outside the guard, so EventsEnabled is true on exit
            // whatever its value on entry and whether or not an exception was logged.
            EventsEnabled = true;
        }

        /// <summary>
        /// Turns on all four quality flags of the group named by groupName, then runs the same
        /// refresh sequence as EnableAllFilters. A name outside the four keys changes no flags but
        /// still refreshes, and EventsEnabled is again forced to true at the end.
        /// </summary>
        private void EnableFilterGroup(string groupName)
        {
            var enabled = EventsEnabled;
            if (enabled)
            {
                try
                {
                    EventsEnabled = false;
                    if (groupName == StringTable.aca(1626801159))
                    {
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                            .Filter.excellent_RSSI = true;
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                            .Filter.good_RSSI = true;
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                            .Filter.weak_RSSI = true;
                        WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                            .Filter.poor_RSSI = true;
                    }
                    else
                    {
                        if (groupName == StringTable.aca(1626801273))
                        {
                            WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                .Filter.excellent_SNR = true;
                            WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                .Filter.good_SNR = true;
                            WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                .Filter.weak_SNR = true;
                            WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                .Filter.poor_SNR = true;
                        }
                        else
                        {
                            if (groupName == StringTable.aca(1626801240))
                            {
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                    .Filter.excellent_Signal = true;
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                    .Filter.good_Signal = true;
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                    .Filter.weak_Signal = true;
                                WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                    .Filter.poor_Signal = true;
                            }
                            else
                            {
                                if (groupName == StringTable.aca(1626801340))
                                {
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                        .Filter.excellent_ChannelUtilization = true;
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                        .Filter.good_ChannelUtilization = true;
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                        .Filter.weak_ChannelUtilization = true;
                                    WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()]
                                        .Filter.poor_ChannelUtilization = true;
                                }
                            }
                        }
                    }

                    UpdateExpanderDrop();
                    LoadNetworkFilterChecks();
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

            EventsEnabled = true;
        }

        /// <summary>
        /// Passes the combo box's SelectedIndex to the three threshold methods in the same order
        /// ResetExpanders uses. EventsEnabled is off around the calls so their control updates do
        /// not re-enter guarded handlers. A SelectedIndex of -1, meaning no selection, is passed
        /// through unchanged.
        /// </summary>
        private void OnFilterIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            var enabled = EventsEnabled;
            if (enabled)
            {
                try
                {
                    var comboBox = (ComboBox) sender;
                    if (comboBox != null)
                    {
                        EventsEnabled = false;
                        ApplySignalMetricSource(comboBox.SelectedIndex);
                        LoadThresholdSelections(comboBox.SelectedIndex);
                        SetThresholdLabels(comboBox.SelectedIndex);
                        EventsEnabled = true;
                    }
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
                }
            }
        }
    }
}
