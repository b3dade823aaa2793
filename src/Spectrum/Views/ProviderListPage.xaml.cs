/*
 * Code-behind for a WPF page that lists providers and lets the user connect to, remove or add
 * them. The Loaded handler restores the auto-scan toggle from settings and binds the list to the
 * shared view state. It hides the scan controls when a command is unsupported, then sets
 * isInitialized so the user-event handlers start acting. Connect and remove refuse to act on the
 * provider that is currently being scanned. Adding or removing a provider writes the settings
 * file, refreshes the view state and rebinds the list. Navigation goes through
 * MainMenuPage.Instance, and dialogs are owned by the current main window.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using System.Collections.Generic;
using WinFi.Provider;
using WinFi.helper;

namespace Spectrum.Views
{
    /// <summary>
    /// Interaktionslogik für ProviderListPage.xaml
    /// </summary>
    public sealed partial class ProviderListPage : Page
    {
        /// <summary>
        /// Passed as the source name to every LogException call in this class.
        /// </summary>
        private static string ClassName = StringTable.Get(1626799657);
        /// <summary>
        /// Stays false until Loaded finishes, so events raised while the page is being set up
        /// trigger no actions. AddTypeComboBox_SelectionChanged also clears it briefly to silence
        /// its own nested selection change.
        /// </summary>
        private bool isInitialized = false;
        /// <summary>
        /// Sets the page's Language from the current thread culture so culture-sensitive bindings
        /// follow the user's locale. All other setup waits for Loaded.
        /// </summary>
        public ProviderListPage()
        {
            InitializeComponent();

            //add language code supporting
            this.Language = XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);

            //Event handler
            this.Loaded    += ProviderListPage_Loaded;
        }
        #region Events

        /// <summary>
        /// Runs each time the page loads. An exception logs and skips the remaining setup steps,
        /// but isInitialized is still set afterwards, so the handlers work in either case.
        /// </summary>
        private void ProviderListPage_Loaded(object sender, RoutedEventArgs e) 
        {
            //init
            try
            {
                // Setting IsChecked in code does not raise Click, and isInitialized is still false
                // here, so this does not write back to settings.
                this.AutoScanToggle.IsChecked = WinFiApp.GetSettingsHost().GetSettings().ProviderPiAutoScan;

                this.ProviderListView.DataContext = WinFiApp.GetViewState();

                // This is the same command check that UpdateButtons makes. When it fails, the scan
                // controls are hidden and Connect and Remove also stay disabled.
                if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863207))==false)
                {
                    this.ScanGrid.Visibility = Visibility.Collapsed;
                    this.AutoScanToggle.Visibility = Visibility.Collapsed;
                    this.ScanLabel.Visibility = Visibility.Collapsed;
                }
                // Sets the initial Connect/Remove state before the user selects anything.
                UpdateButtons();
                // The three add items are enabled here only when ActivationLevel2 returns 2;
                // otherwise they keep the state the XAML gives them.
                if(LicenseActivator.ActivationLevel2() == 2)
                {
                    AddRuckusItem.IsEnabled = true;
                    AddSshItem.IsEnabled = true;
                    AddSshDeviceItem.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
            }
           
            isInitialized = true;
        }
        /// <summary>
        /// Ignored until Loaded has completed.
        /// </summary>
        private void ConnectButton_Click(object sender, RoutedEventArgs e)
        {
            if (isInitialized == true)
            {
                ConnectProvider();
            }
        }
        /// <summary>
        /// Ignored until Loaded has completed.
        /// </summary>
        private void RemoveButton_Click(object sender, RoutedEventArgs e)
        {
            if (isInitialized == true)
            {
                RemoveProvider();
            }
        }

        #endregion
        #region User Events
        /// <summary>
        /// Recomputes whether Connect and Remove apply to the newly selected item.
        /// </summary>
        private void ProviderListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isInitialized == true)
            {
                UpdateButtons();
            }
        }

        private void AddTypeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (isInitialized == true)
                {
                    // The combo box works as a menu: each item's Tag names a provider type, which
                    // AddProvider compares against its known type strings.
                    ComboBoxItem selectedItem = (ComboBoxItem)AddTypeComboBox.SelectedItem;
                    if (selectedItem != null)
                    {
                        // Resetting to index 0 raises SelectionChanged again. Clearing the flag
                        // makes that nested call do nothing, so the first item acts as a resting
                        // entry and the same type can be picked twice in a row. The reset happens
                        // before AddProvider, so the combo box is already back while its dialogs
                        // show.
                        isInitialized = false;
                        AddTypeComboBox.SelectedIndex = 0;
                        isInitialized = true;
                        AddProvider(selectedItem.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // The reset is repeated on failure, for example a null Tag, so the combo box never
                // stays on the chosen entry.
                isInitialized = false;
                AddTypeComboBox.SelectedIndex = 0;
                isInitialized = true;
                WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
            }
        }

        private void AutoScanToggle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (isInitialized == true)
                {
                    // A null sender casts to null and is skipped; a sender that is not a
                    // ToggleButton throws and is logged.
                    ToggleButton toggleButton = (ToggleButton)sender;
                    if (toggleButton != null)
                    {
                        // An indeterminate (null) state is stored as false. This changes only the
                        // in-memory settings; no settings file is written here.
                        WinFiApp.GetSettingsHost().GetSettings().ProviderPiAutoScan = toggleButton.IsChecked.GetValueOrDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion
        #region Land Functions
        /// <summary>
        /// If the analyzer mode is Scanning and the view state's GUID equals the selected
        /// provider's, an error dialog is shown instead of navigating.
        /// </summary>
        void ConnectProvider()
        {
            try
            {

                bool isScanning = false;


                // With no selection the scanning check is skipped, and NavigateTo then receives a
                // null provider.
                WifiProviderModel provider = (WifiProviderModel)ProviderListView.SelectedItem;
                if (provider != null)
                {
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Scanning && WinFiApp.GetViewState().GUID == provider.Guid)
                    {
                        //Scanning is active on this device
                        isScanning = true;
                    }
                }

                if (isScanning == true)
                {
                    MessageDialog errorDialog = new MessageDialog(DialogKind.Error, StringTable.Get(1626799618), StringTable.Get(1626799740));
                    errorDialog.Owner = MainWindow2.GetCurrent();
                    errorDialog.ShowDialog();
                    return;
                }
                else
                {
                    if (MainMenuPage.Instance != null)
                    {
                        // Passes the provider with a null config; AddProvider uses the same target
                        // with a null provider and a new config instead.
                        MainMenuPage.Instance.NavigateTo(10, provider, null);
                    }
                }

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Uses the same scanning guard as ConnectProvider, then asks for confirmation. Only SSH
        /// providers are removed, by matching GUID in the settings' SSHConfigs list; other types
        /// pass the confirmation with no change.
        /// </summary>
        void RemoveProvider()
        {
            try
            {

                bool isScanning = false;

                WifiProviderModel provider = (WifiProviderModel)ProviderListView.SelectedItem;

                if (provider != null)
                {
                    if (WinFiApp.GetSettingsHost().GetSettings().Scan.Mode == AnalyzerMode.Scanning && WinFiApp.GetViewState().GUID == provider.Guid)
                    {
                        //Scanning is active on this device
                        isScanning = true;
                    }
                }

                if (isScanning == true)
                {
                    MessageDialog errorDialog = new MessageDialog(DialogKind.Error, StringTable.Get(1626799618), StringTable.Get(1626799804));
                    errorDialog.Owner = MainWindow2.GetCurrent();
                    errorDialog.ShowDialog();
                    return;
                }
                else
                {

                    MessageDialog questionDialog = new MessageDialog(DialogKind.Question, StringTable.Get(1626799867), StringTable.Get(1626810293));
                    questionDialog.Owner = MainWindow2.GetCurrent();
                    questionDialog.ShowDialog();

                    // GetResult is static and is read after ShowDialog returns, so it reflects the
                    // dialog that just closed.
                    if (MessageDialog.GetResult() == ConfirmResult.Yes)
                    {
                        if (provider.Device_Provider_Type == DeviceProviderType.Ssh)
                        {
                            foreach (var config in WinFiApp.GetSettingsHost().GetSettings().SSHConfigs)
                            {
                                if (config.Guid == provider.Guid)
                                {
                                    // The break right after Remove is required, because continuing
                                    // a foreach over a list that has just been modified throws.
                                    // Only the first config with a matching GUID is removed.
                                    WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Remove(config);
                                    WinFiApp.GetSettingsHost().WriteSettingsFile();
                                    WinFiApp.GetViewState().Refresh();
                                    // Setting DataContext to null and back forces the bindings to
                                    // re-evaluate against the refreshed view state, even though
                                    // the same object is assigned again.
                                    ProviderListView.DataContext = null;
                                    ProviderListView.DataContext = WinFiApp.GetViewState();
                                    break;
                                }
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Dispatches on the Tag string. The first two types build a prefilled SSH_Config with a
        /// fresh GUID and hand it to navigation target 10 without saving it. The third opens a
        /// config window, and its return value decides between adding the config directly and
        /// opening an editor first.
        /// </summary>
        void AddProvider(string providerType)
        {
            try
            {
                if (providerType == StringTable.Get(1626799811))
                {
                    SSH_Config sshConfig = new SSH_Config
                    {
                        AutoDetected = false,

                        Guid = Guid.NewGuid().ToString(),
                        Name = StringTable.Get(1626798835),
                        Description = StringTable.Get(1626798810),
                        IP = string.Empty,
                        Port = IconCatalog.DefaultPort,
                        User = string.Empty,
                        Password = string.Empty,
                        Channels = IconCatalog.WifiChannels,
                        ChannelStayTime = 100,
                         SshCommand_SetMonitorMode = IconCatalog.Text14,
                          SshCommand_ChangeChannel = IconCatalog.Text15,
                           SshCommand_StartCapture = IconCatalog.Text16,
                            SshCommand_StopCapture = IconCatalog.Text17,
                    };

                   
                    if (MainMenuPage.Instance != null)
                    {
                        MainMenuPage.Instance.NavigateTo(10, null, sshConfig);
                    }
                }
                else if (providerType == StringTable.Get(1626799837))
                {
                    // This preset is built only when the file named by this string exists;
                    // otherwise an error dialog is shown and no navigation happens.
                    if (File.Exists(StringTable.Get(1626801546)))
                    {
                        SSH_Config sshConfig = new SSH_Config
                        {
                            Ruckus = true,
                            AutoDetected = false,

                            Guid = Guid.NewGuid().ToString(),
                            Name = StringTable.Get(1626799400),
                            Description = StringTable.Get(1626799416),
                            IP = IconCatalog.Text18,
                            Port = IconCatalog.Count03,
                            User = StringTable.Get(1626799389),
                            Password = StringTable.Get(1626799465),
                            Channels = IconCatalog.Channels2GHz,
                            ChannelStayTime = 500,
                            SshCommand_SetMonitorMode = string.Empty,
                            SshCommand_ChangeChannel = IconCatalog.Text22,
                            SshCommand_StartCapture = IconCatalog.Text23,
                            SshCommand_StopCapture = IconCatalog.Text24,
                        };

                       
                        if (MainMenuPage.Instance != null)
                        {
                            MainMenuPage.Instance.NavigateTo(10, null, sshConfig);
                        }
                    }
                    else
                    {
                        MessageDialog errorDialog = new MessageDialog(DialogKind.Error, StringTable.Get(1626799462), StringTable.Get(1626799439));
                        errorDialog.Owner = MainWindow2.GetCurrent();
                        errorDialog.ShowDialog();
                    }
                }
                else if (providerType == StringTable.Get(1626799543))
                {
                    SshConfigWindow configWindow = new SshConfigWindow();
                    configWindow.Owner = MainWindow2.GetCurrent();
                    configWindow.ShowDialog();

                    // One return value adds the config, a second opens the edit window, and any
                    // other value leaves settings unchanged.
                    if (SshConfigWindow.GetConfig().GetReturnValue() == StringTable.Get(1626805807))
                    {
                        //Add Ssh Config
                        if(WinFiApp.GetSettingsHost().GetSettings().SSHConfigs == null)
                        {
                            // A missing list is created first so that the Add below cannot run on
                            // null.
                            WinFiApp.GetSettingsHost().GetSettings().SSHConfigs = new System.Collections.Generic.List<SSH_Config>();
                        }

                        WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Add(SshConfigWindow.GetConfig().GetSshConfig());
                        // The settings file is written at once, then the view state is refreshed
                        // and the list rebound so that the new entry shows.
                        WinFiApp.GetSettingsHost().WriteSettingsFile();
                        WinFiApp.GetViewState().Refresh();
                        ProviderListView.DataContext = null;
                        ProviderListView.DataContext = WinFiApp.GetViewState();
                    }
                    else if (SshConfigWindow.GetConfig().GetReturnValue() == StringTable.Get(1626804658))
                    {
                        //Edit Ssh Config
                        SshConfigWindow2 editWindow = new SshConfigWindow2(SshConfigWindow.GetConfig().GetSshConfig());
                        // The editor is constructed from the first window's config, and its own
                        // return value decides whether anything is saved.
                        editWindow.Owner = MainWindow2.GetCurrent();
                        editWindow.ShowDialog();

                        if (SshConfigWindow2.GetCurrentSession().GetReturnValue() == StringTable.Get(1626805854))
                        {
                            //Add edited ssh config

                            if (WinFiApp.GetSettingsHost().GetSettings().SSHConfigs == null)
                            {
                                WinFiApp.GetSettingsHost().GetSettings().SSHConfigs = new System.Collections.Generic.List<SSH_Config>();
                            }

                            WinFiApp.GetSettingsHost().GetSettings().SSHConfigs.Add(SshConfigWindow.GetConfig().GetSshConfig());
                            WinFiApp.GetSettingsHost().WriteSettingsFile();


                            //Refresh the list

                            WinFiApp.GetViewState().Refresh();

                            ProviderListView.DataContext = null;
                            ProviderListView.DataContext = WinFiApp.GetViewState();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Both buttons start disabled and drawn at half opacity. They are enabled with the full
        /// SurfaceBrush only when the command is supported and the selected provider is SSH or
        /// Mobile.
        /// </summary>
        void UpdateButtons()
        {
            try
            {
                ConnectButton.IsEnabled = false;
                RemoveButton.IsEnabled = false;

                // Each button gets a new brush with SurfaceBrush's RGB but alpha 128 of 255, about
                // 50%; for example, an opaque white surface (255,255,255,255) becomes
                // (128,255,255,255).
                ConnectButton.Foreground = new SolidColorBrush(Color.FromArgb(128, WinFiApp.SurfaceBrush.Color.R, WinFiApp.SurfaceBrush.Color.G, WinFiApp.SurfaceBrush.Color.B));
                RemoveButton.Foreground = new SolidColorBrush(Color.FromArgb(128, WinFiApp.SurfaceBrush.Color.R, WinFiApp.SurfaceBrush.Color.G, WinFiApp.SurfaceBrush.Color.B));

                if (WinFiApp.IsSupportedCommand(StringTable.Get(1626863207)) == true)
                {
                    // A selected item that is not a WifiProviderModel throws here and is logged,
                    // leaving both buttons disabled.
                    WifiProviderModel provider = (WifiProviderModel)ProviderListView.SelectedItem;

                    if(provider != null)
                    {
                        if (provider.Device_Provider_Type == DeviceProviderType.Ssh || provider.Device_Provider_Type == DeviceProviderType.Mobile)
                        {
                            ConnectButton.IsEnabled = true;
                            RemoveButton.IsEnabled = true;

                            ConnectButton.Foreground = WinFiApp.SurfaceBrush;
                            RemoveButton.Foreground = WinFiApp.SurfaceBrush;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion
    }
}
