using System.Windows;
using System.Windows.Controls;
using WinFi.Provider;

namespace Spectrum.Views
{
    /// <summary>
    /// The toolbox tab: a menu of the settings, licence and about pages beside the page it shows.
    /// Page 9 is the capture-provider list, page 10 a remote device's configuration.
    /// </summary>
    public sealed class MainMenuPage : Page
    {
        public static MainMenuPage Instance { get; private set; }

        private const int ProvidersPage = 9;

        private const int SshConfigurationPage = 10;

        private readonly ListBox menu = new ListBox { MinWidth = 160, Margin = new Thickness(0, 0, 8, 0) };

        private readonly Frame content = new Frame { NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden };

        public MainMenuPage()
        {
            Instance = this;
            foreach (string entry in new[] { "General", "Archive", "Prefetcher", "Updates", "Theme Colors", "Capture Providers", "License", "About" })
            {
                menu.Items.Add(entry);
            }
            menu.SelectionChanged += (sender, e) => ShowPage(menu.SelectedIndex);

            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            Grid.SetColumn(content, 1);
            grid.Children.Add(menu);
            grid.Children.Add(content);
            Content = grid;
            menu.SelectedIndex = 0;
        }

        private void ShowPage(int index)
        {
            switch (index)
            {
                case 0: content.Content = new GeneralSettingsPage(); break;
                case 1: content.Content = new ArchiveSettingsPage(); break;
                case 2: content.Content = new PrefetcherSettingsPage(); break;
                case 3: content.Content = new RefreshPage(); break;
                case 4: content.Content = new SettingsPage(); break;
                case 5: content.Content = new ProviderListPage(); break;
                case 6: content.Content = new LicensePage(); break;
                case 7: content.Content = new AboutPage(); break;
            }
        }

        public void SelectMenuIndex(int index)
        {
            menu.SelectedIndex = index;
        }

        /// <summary>Opens a page: the provider list, a remote device's configuration, or a menu entry.</summary>
        public void NavigateTo(int page, WifiProviderModel provider, SSH_Config config)
        {
            if (page == SshConfigurationPage)
            {
                menu.SelectedIndex = -1;
                content.Content = new SshConfigPage(provider, config);
            }
            else if (page == ProvidersPage)
            {
                SelectMenuIndex(5);
            }
            else
            {
                SelectMenuIndex(page);
            }
        }
    }
}
