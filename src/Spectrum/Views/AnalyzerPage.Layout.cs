using System.Windows;
using System.Windows.Controls;

namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage
    {
        /// <summary>Shows or hides the filter panel and the settings panel at their saved widths.</summary>
        private void ApplyFilterSettingsVisibility()
        {
            WinFi.helper.AnalyzerLayout layout = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer;
            FilterPanelGrid.Visibility = layout.FilterPanel.Visibility ? Visibility.Visible : Visibility.Collapsed;
            FilterSplitter.Visibility = FilterPanelGrid.Visibility;
            ColumnA.Width = new GridLength(layout.FilterPanel.Visibility ? layout.FilterPanel.width : 0d);
            DetailsGrid.Visibility = layout.SettingsPanel.Visibility ? Visibility.Visible : Visibility.Collapsed;
            ProgressSplitter.Visibility = DetailsGrid.Visibility;
            ColumnC.Width = new GridLength(layout.SettingsPanel.Visibility ? layout.SettingsPanel.width : 0d);
            ModeToggleA.Active = layout.SettingsPanel.Visibility;
        }

        /// <summary>Shows or hides the info panel (the detail tabs below the list) as the layout settings say.</summary>
        private void ApplyInfoPanelLayout()
        {
            bool visible = WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.Visibility;
            InfoPanelHost.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            InfoPanelLayout.SetValue(Grid.RowProperty, 0);
            InfoPanelLayout.SetValue(Grid.RowSpanProperty, visible ? 1 : 3);
            InfoPanelRow.Height = new GridLength(WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height, GridUnitType.Pixel);
            InfoToggle.Active = visible;
            ProgressGrid.Visibility = Visibility.Collapsed;
            ProgressBar.IsIndeterminate = false;
            UpdateInfoPanelVisibility();
        }

        /// <summary>A narrow filter panel shows the threshold metric's caption on a line of its own, a wide one beside the metric.</summary>
        private void ApplySidebarLayout()
        {
            BandLabel.Visibility = GridBandRow.ActualWidth > 200d ? Visibility.Visible : Visibility.Collapsed;
            SidebarLabelB.Visibility = GridBandRow.ActualWidth > 200d ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>A narrow settings panel puts each label above its field, a wide one beside it.</summary>
        private void ApplyDetailsLayout()
        {
            bool narrow = DetailsGrid.ActualWidth <= 280d;
            foreach (Grid grid in new[] { SettingsGridA, SettingsGridB, SettingsGridC, SettingsGridD, SettingsGridE, SettingsGridF, SettingsGridG })
            {
                UIElement field = grid.Children[1];
                Grid.SetRow(field, narrow ? 1 : 0);
                Grid.SetColumn(field, narrow ? 0 : 1);
                Grid.SetColumnSpan(field, narrow ? 2 : 1);
            }
        }

        /// <summary>Keeps the saved width of the settings panel while it is not being dragged.</summary>
        private void TrackDetailsWidth()
        {
            if (!IsResizing && DetailsGrid.Visibility == Visibility.Visible)
            {
                WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.SettingsPanel.width = DetailsGrid.ActualWidth;
            }
        }

        /// <summary>Saves the profile in use as the stored one.</summary>
        public void SaveCurrentProfile()
        {
            SaveProfile();
        }
    }
}
