/*
 * Runs a multi-step wizard window that builds an SSH capture configuration and, at the end,
 * registers it as an SshCaptureProvider in the application's view state. Window_Loaded seeds a
 * static RemoteCaptureTarget with default SSH_Config values and shows the start step. ShowStep
 * then stores the current step key in Paso, collapses every panel and shows the one matching that
 * key, while the Next and Previous handlers map each key to the step after or before it. The step
 * panels and text-box handlers read and write the SSH_Config held by the static this1 field, which
 * GetConfig and SetConfig also expose and which every instance of the window shares. Every handler
 * catches its own exceptions and logs them through WinFiApp.LogException with Path as the source,
 * so failures are logged rather than passed to the WPF dispatcher.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using WinFi.Provider;

namespace Spectrum.Views
{
    /// <summary>
    /// Logique d'interaction pour SshConfigWindow.xaml
    /// </summary>
    public sealed partial class SshConfigWindow : ConfigWindowBase
    {
        /// <summary>
        /// Source name passed to every WinFiApp.LogException call in this class.
        /// </summary>
        static string Path = ResourceStrings.aca(1626804607);
        /// <summary>
        /// Static, so the configuration being built outlives the window and is shared by all
        /// instances; Window_Loaded replaces it on every load, so anything set earlier through
        /// SetConfig is discarded once a window loads.
        /// </summary>
        private static RemoteCaptureTarget this1;
        /// <summary>
        /// Set only at the end of a successful Window_Loaded; HelpButton_Click does nothing until
        /// then.
        /// </summary>
        bool IsP2 = false;
        /// <summary>
        /// Key of the step currently shown; written only by ShowStep and compared by the Next and
        /// Previous handlers.
        /// </summary>
        string Paso;
        /// <summary>
        /// Records whether the credentials step was reached from the auth step or the host step, so
        /// Previous from credentials returns there; set by ShowAuthPanel and ShowHostPanel.
        /// </summary>
        string ILastStep;
        /// <summary>
        /// Ping results recorded by ShowAuthPanel; Cisco_Port_OK is true only when the first
        /// predefined host does not answer and the second one does.
        /// </summary>
        bool Cisco_IP_OK = false;
        bool Cisco_Port_OK = false;

        public SshConfigWindow()
        {
            InitializeComponent();
            // WPF formats bound values as en-US unless Language is set, so this makes number
            // formatting in the window follow the current thread culture.
            this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);

            this.Loaded += Window_Loaded;
        }

        /// <summary>
        /// Returns the static target, which survives the window, so callers can still read it after
        /// the wizard closes; it is null until a window has loaded or SetConfig has been called.
        /// </summary>
        public static RemoteCaptureTarget GetConfig()
        {
            return this1;
        }

        /// <summary>
        /// Replaces the shared target; a later Window_Loaded overwrites it again with a fresh one.
        /// </summary>
        public static void SetConfig(RemoteCaptureTarget config)
        {
            this1 = config;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each load starts from a new target, so values from an earlier wizard run are not
                // carried over.
                this1 = new RemoteCaptureTarget();
                this1.SetHost(ResourceStrings.aca(1626804649));
                // The defaults come from IconCatalog and match the set ShowAuthPanel applies when
                // only the second host answers; the Guid generated here is the one Finish gives
                // the provider.
                this1.SetSshConfig(new SSH_Config()
                {
                    AutoDetected = false,
                    Guid = Guid.NewGuid().ToString(),
                    Name = IconCatalog.Text12,
                    Description = IconCatalog.Text13,
                    IP = IconCatalog.Text11,
                    Port = IconCatalog.DefaultSshPort,
                    User = IconCatalog.Text01,
                    Password = IconCatalog.Text02,

                    Channels = IconCatalog.WifiChannels,
                    ChannelStayTime = 100,

                    SshCommand_SetMonitorMode = IconCatalog.Text14,
                    SshCommand_ChangeChannel = IconCatalog.Text15,
                    SshCommand_StartCapture = IconCatalog.Text16,
                    SshCommand_StopCapture = IconCatalog.Text17
                });

                // Opens the wizard on the step that ShowStep maps to the start panel.
                this.ShowStep(ResourceStrings.aca(1626804644));

                IsP2 = true;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Writes a host value into the target before closing, unlike ExitButton_Click,
                // which closes without touching the configuration.
                this1.SetHost(ResourceStrings.aca(1626804658));
                this.Close();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Maps the current step to the one before it: close to start, edit to close, key to edit,
        /// auth to key, host to edit, credentials to whichever of auth or host set ILastStep, and
        /// both name and finish to credentials. Any other key leaves the step unchanged.
        /// </summary>
        private void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool is1 = ((this.Paso == ResourceStrings.aca(1626804609)) ? true : false);
                if (is1)
                {
                    this.ShowStep(ResourceStrings.aca(1626804644));
                }
                else
                {
                    bool is2 = ((this.Paso == ResourceStrings.aca(1626804636)) ? true : false);
                    if (is2)
                    {
                        this.ShowStep(ResourceStrings.aca(1626804609));
                    }
                    else
                    {
                        bool is3 = ((this.Paso == ResourceStrings.aca(1626804719)) ? true : false);
                        if (is3)
                        {
                            this.ShowStep(ResourceStrings.aca(1626804636));
                        }
                        else
                        {
                            bool is4 = ((this.Paso == ResourceStrings.aca(1626804735)) ? true : false);
                            if (is4)
                            {
                                this.ShowStep(ResourceStrings.aca(1626804719));
                            }
                            else
                            {
                                bool is5 = ((this.Paso == ResourceStrings.aca(1626804674)) ? true : false);
                                if (is5)
                                {
                                    this.ShowStep(ResourceStrings.aca(1626804636));
                                }
                                else
                                {
                                    bool is6 = ((this.Paso == ResourceStrings.aca(1626804268)) ? true : false);
                                    if (is6)
                                    {
                                        // Returns to the auth or host step, whichever was shown
                                        // most recently before credentials.
                                        this.ShowStep(this.ILastStep);
                                    }
                                    else
                                    {
                                        bool is7 = ((this.Paso == ResourceStrings.aca(1626804286)) ? true : false);
                                        if (is7)
                                        {
                                            this.ShowStep(ResourceStrings.aca(1626804268));
                                        }
                                        else
                                        {
                                            bool is8 = ((this.Paso == ResourceStrings.aca(1626804225)) ? true : false);
                                            if (is8)
                                            {
                                                // Previous from finish goes back to credentials, not
                                                // to name.
                                                this.ShowStep(ResourceStrings.aca(1626804268));
                                            }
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
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Maps the current step to the one after it: start to close, close to edit, key to auth,
        /// auth to credentials, host to credentials, credentials to name and name to finish, while
        /// finish runs Finish. The edit step has no entry here, so leaving it forward depends on
        /// FirstStepButton and SecondStepButton.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool is1 = ((this.Paso == ResourceStrings.aca(1626804644)) ? true : false);
                if (is1)
                {
                    this.ShowStep(ResourceStrings.aca(1626804609));
                }
                else
                {
                    bool is2 = ((this.Paso == ResourceStrings.aca(1626804609)) ? true : false);
                    if (is2)
                    {
                        this.ShowStep(ResourceStrings.aca(1626804636));
                    }
                    else
                    {
                        bool is3 = ((this.Paso == ResourceStrings.aca(1626804719)) ? true : false);
                        if (is3)
                        {
                            this.ShowStep(ResourceStrings.aca(1626804735));
                        }
                        else
                        {
                            bool is4 = ((this.Paso == ResourceStrings.aca(1626804735)) ? true : false);
                            if (is4)
                            {
                                this.ShowStep(ResourceStrings.aca(1626804268));
                            }
                            else
                            {
                                bool is5 = ((this.Paso == ResourceStrings.aca(1626804674)) ? true : false);
                                if (is5)
                                {
                                    this.ShowStep(ResourceStrings.aca(1626804268));
                                }
                                else
                                {
                                    bool is6 = ((this.Paso == ResourceStrings.aca(1626804268)) ? true : false);
                                    if (is6)
                                    {
                                        this.ShowStep(ResourceStrings.aca(1626804286));
                                    }
                                    else
                                    {
                                        bool is7 = ((this.Paso == ResourceStrings.aca(1626804286)) ? true : false);
                                        if (is7)
                                        {
                                            this.ShowStep(ResourceStrings.aca(1626804225));
                                        }
                                        else
                                        {
                                            bool is8 = ((this.Paso == ResourceStrings.aca(1626804225)) ? true : false);
                                            if (is8)
                                            {
                                                // Finish adds the provider and closes the window, so
                                                // no step follows.
                                                Finish();
                                            }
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
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Sets Paso before touching any panel so the navigation handlers always compare against
        /// the step now shown. All nine panels are collapsed first so that at most one is visible,
        /// and a key that matches none of the nine leaves them all collapsed.
        /// </summary>
        private void ShowStep(string step)
        {
            try
            {
                this.Paso = step;

                this.startPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.closePanel.Visibility = System.Windows.Visibility.Collapsed;
                this.editPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.keyPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.authPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.hostPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.credentialsPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.finishPanel.Visibility = System.Windows.Visibility.Collapsed;
                this.namePanel.Visibility = System.Windows.Visibility.Collapsed;

                bool is1 = ((step == ResourceStrings.aca(1626804644)) ? true : false);
                if (is1)
                {
                    this.ShowStartPanel();
                }
                else
                {
                    bool is2 = ((step == ResourceStrings.aca(1626804609)) ? true : false);
                    if (is2)
                    {
                        this.ShowClosePanel();
                    }
                    else
                    {
                        bool is3 = ((step == ResourceStrings.aca(1626804636)) ? true : false);
                        if (is3)
                        {
                            this.ShowEditPanel();
                        }
                        else
                        {
                            bool is4 = ((step == ResourceStrings.aca(1626804719)) ? true : false);
                            if (is4)
                            {
                                this.ShowKeyPanel();
                            }
                            else
                            {
                                bool is5 = ((step == ResourceStrings.aca(1626804735)) ? true : false);
                                if (is5)
                                {
                                    this.ShowAuthPanel();
                                }
                                else
                                {
                                    bool is6 = ((step == ResourceStrings.aca(1626804674)) ? true : false);
                                    if (is6)
                                    {
                                        this.ShowHostPanel();
                                    }
                                    else
                                    {
                                        bool is7 = ((step == ResourceStrings.aca(1626804268)) ? true : false);
                                        if (is7)
                                        {
                                            this.ShowCredentialsPanel();
                                        }
                                        else
                                        {
                                            bool is8 = ((step == ResourceStrings.aca(1626804286)) ? true : false);
                                            if (is8)
                                            {
                                                this.ShowNamePanel();
                                            }
                                            else
                                            {
                                                bool is9 = ((step == ResourceStrings.aca(1626804225)) ? true : false);
                                                if (is9)
                                                {
                                                    this.ShowFinishPanel();
                                                }
                                            }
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
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        #region Start
        /// <summary>
        /// Only Next is enabled because the start step has no step before it.
        /// </summary>
        private void ShowStartPanel()
        {
            try
            {
                this.DisableNavigation();
                this.SetButtonState(this.nextButton, true);
                this.startPanel.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Both directions are open: Previous goes back to start and Next goes on to edit.
        /// </summary>
        private void ShowClosePanel()
        {
            try
            {
                this.DisableNavigation();
                this.SetButtonState(this.previousButton, true);
                this.SetButtonState(this.nextButton, true);
                this.closePanel.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Passes a string from ResourceStrings to the shell with UseShellExecute, so the operating
        /// system opens it with its registered handler; clicks before Window_Loaded has finished
        /// are ignored.
        /// </summary>
        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if(IsP2 == true)
                {
                    System.Diagnostics.Process.Start(new ProcessStartInfo(ResourceStrings.aca(1626804250)) { UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        #region Edit
        /// <summary>
        /// Only Previous is enabled; the user moves on through FirstStepButton, which leads to the
        /// key step, or SecondStepButton, which leads to the host step.
        /// </summary>
        private void ShowEditPanel()
        {
            try
            {
                this.DisableNavigation();
                this.SetButtonState(this.previousButton, true);
                this.editPanel.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Enters the predefined branch, which runs key, then auth, then credentials.
        /// </summary>
        private void FirstStepButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.ShowStep(ResourceStrings.aca(1626804719));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Enters the manual branch, where the user types the host and port before going on to
        /// credentials.
        /// </summary>
        private void SecondStepButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.ShowStep(ResourceStrings.aca(1626804674));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region Predefined
        private void ShowKeyPanel()
        {
            try
            {
                this1.GetSshConfig().IP = this1.GetSshConfig().IP;
                this1.GetSshConfig().Port = Convert.ToInt32(this1.GetSshConfig().Port.ToString());

                // From here Next goes to auth, which chooses the predefined command set, and
                // Previous goes back to edit.
                this.DisableNavigation();
                this.SetButtonState(this.previousButton, true);
                this.SetButtonState(this.nextButton, true);
                this.keyPanel.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void ShowAuthPanel()
        {
            try
            {
                // Set first so that Previous from credentials comes back to this step.
                this.ILastStep = ResourceStrings.aca(1626804735);
                // Pings the first predefined host with a 50 ms timeout; the second host is pinged
                // only when the first does not answer.
                this.Cisco_IP_OK = WinFiApp.PingHost(IconCatalog.Text04, 50);
                this.Cisco_Port_OK = !this.Cisco_IP_OK ? WinFiApp.PingHost(IconCatalog.Text11, 50) : false;
                // Example: if the first host is silent and the second answers, Cisco_Port_OK is
                // true and the Text11 to Text17 values are used. If the first host answers, or
                // neither answers, the Text04 to Text10 values are used. Channels are set the same
                // way in both branches.
                bool is1 = this.Cisco_Port_OK;
                if (is1)
                {
                    this1.GetSshConfig().Name = IconCatalog.Text12;
                    this1.GetSshConfig().IP = IconCatalog.Text11;
                    this1.GetSshConfig().Description = IconCatalog.Text13;
                    this1.GetSshConfig().SshCommand_SetMonitorMode = IconCatalog.Text14;
                    this1.GetSshConfig().SshCommand_ChangeChannel = IconCatalog.Text15;
                    this1.GetSshConfig().SshCommand_StartCapture = IconCatalog.Text16;
                    this1.GetSshConfig().SshCommand_StopCapture = IconCatalog.Text17;
                    this1.GetSshConfig().Channels = IconCatalog.WifiChannels;
                }
                else
                {
                    this1.GetSshConfig().Name = IconCatalog.Text05;
                    this1.GetSshConfig().IP = IconCatalog.Text04;
                    this1.GetSshConfig().Description = IconCatalog.Text06;
                    this1.GetSshConfig().SshCommand_SetMonitorMode = IconCatalog.Text07;
                    this1.GetSshConfig().SshCommand_ChangeChannel = IconCatalog.Text08;
                    this1.GetSshConfig().SshCommand_StartCapture = IconCatalog.Text09;
                    this1.GetSshConfig().SshCommand_StopCapture = IconCatalog.Text10;
                    this1.GetSshConfig().Channels = IconCatalog.WifiChannels;
                }

                this1.GetSshConfig().IP = this1.GetSshConfig().IP;
                this1.GetSshConfig().Port = Convert.ToInt32(this1.GetSshConfig().Port.ToString());

                this.DisableNavigation();
                this.SetButtonState(this.previousButton, true);
                this.SetButtonState(this.nextButton, true);
                this.authPanel.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void ChooseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Repeats the two pings from ShowAuthPanel so the result reflects reachability at
                // the moment of the click; the second ping runs only when the first fails, so is2
                // is always false when is1 is true.
                bool is1 = WinFiApp.PingHost(IconCatalog.Text04, 50);
                bool is2 = !is1 ? WinFiApp.PingHost(IconCatalog.Text11, 50) : false;
                bool is3 = is1 | is2;
                // Moves on to credentials only if one of the hosts answered; otherwise the dialog
                // is shown and the wizard stays on the auth step.
                if (is3)
                {
                    MessageDialog w = new MessageDialog(DialogStyle.Information, ResourceStrings.aca(1626804345), ResourceStrings.aca(1626804315));
                    w.Owner = MainWindow2.GetCurrent();
                    w.ShowDialog();
                    this.ShowStep(ResourceStrings.aca(1626804268));
                }
                else
                {
                    MessageDialog w = new MessageDialog(DialogStyle.Information, ResourceStrings.aca(1626804400), ResourceStrings.aca(1626804374));
                    w.Owner = MainWindow2.GetCurrent();
                    w.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region Host
        private void ShowHostPanel()
        {
            try
            {
                // Set so that Previous from credentials returns to the host step.
                this.ILastStep = ResourceStrings.aca(1626804674);
                // Filling the boxes raises their TextChanged handlers, which write the same values
                // back into the configuration.
                this.hostTextBox.Text = this1.GetSshConfig().IP;
                this.portTextBox.Text = this1.GetSshConfig().Port.ToString();

                this.DisableNavigation();
                this.SetButtonState(this.previousButton, true);
                this.SetButtonState(this.nextButton, true);
                this.hostPanel.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void HostTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // Copies every edit straight into the config's IP, so the text CheckButton pings
                // is the text that gets saved.
                this1.GetSshConfig().IP = this.hostTextBox.Text;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void PortTextBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            try
            {
                // This runs before the typed text is inserted. When the pattern matches, the input
                // is marked handled and so rejected, and Port is set from the box text as it was
                // before this keystroke. Convert.ToInt32 throws on empty or non-numeric text, and
                // that exception is only logged.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(ResourceStrings.aca(1626804438));
                bool is1 = regex.IsMatch(e.Text);
                bool is2 = is1;
                if (is2)
                {
                    this1.GetSshConfig().Port = Convert.ToInt32(this.portTextBox.Text.ToString());
                }
                e.Handled = is1;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void PortTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            short port;
            // Parses as a signed 16-bit value: "22" sets Port to 22, while "40000" is above 32767,
            // fails to parse and leaves Port unchanged; empty text also leaves it unchanged.
            if (short.TryParse(this.portTextBox.Text, out port))
            {
                this1.GetSshConfig().Port = port;
            }
        }

        private void CheckButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pings the typed host with a 2500 ms timeout, much longer than the 50 ms used for
                // the predefined hosts; the port plays no part. Success moves on to credentials
                // and failure keeps the user on the host step.
                bool is1 = WinFiApp.PingHost(this.hostTextBox.Text, 2500);
                if (is1)
                {
                    MessageDialog w = new MessageDialog(DialogStyle.Information, ResourceStrings.aca(1626806052), ResourceStrings.aca(1626804315));
                    w.Owner = MainWindow2.GetCurrent();
                    w.ShowDialog();
                    this.ShowStep(ResourceStrings.aca(1626804268));
                }
                else
                {
                    MessageDialog w = new MessageDialog(DialogStyle.Information, ResourceStrings.aca(1626806042), ResourceStrings.aca(1626806133));
                    w.Owner = MainWindow2.GetCurrent();
                    w.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region Credentials
        private void ShowCredentialsPanel()
        {
            try
            {
                // Loads the stored user and password; the TextChanged events this raises write the
                // same values back.
                this.userTextBox.Text = this1.GetSshConfig().User;
                this.passwordTextBox.Text = this1.GetSshConfig().Password;

                this.DisableNavigation();
                this.SetButtonState(this.previousButton, true);
                this.SetButtonState(this.nextButton, true);
                this.credentialsPanel.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void TestButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Tries a connection with the whole current configuration, including what was
                // typed on this step; only a successful attempt moves on to the name step.
                bool is1 = IconCatalog.TryConnect(this1.GetSshConfig());
                if (is1)
                {
                    MessageDialog w = new MessageDialog(DialogStyle.Information, ResourceStrings.aca(1626806197), ResourceStrings.aca(1626804315));
                    w.Owner = MainWindow2.GetCurrent();
                    w.ShowDialog();
                    this.ShowStep(ResourceStrings.aca(1626804286));
                }
                else
                {
                    MessageDialog w = new MessageDialog(DialogStyle.Information, ResourceStrings.aca(1626806163), ResourceStrings.aca(1626806266));
                    w.Owner = MainWindow2.GetCurrent();
                    w.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void UserTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // Skips the write while the shared target is still null, because TextChanged can
                // fire before Window_Loaded has created it.
                bool is1 = this1 != null;
                if (is1)
                {
                    this1.GetSshConfig().User = this.userTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void PasswordTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // Same null guard as the user box: the password is copied as plain text from the
                // box into the config on each change.
                bool is1 = this1 != null;
                if (is1)
                {
                    this1.GetSshConfig().Password = this.passwordTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region Name
        private void ShowNamePanel()
        {
            try
            {
                this.DisableNavigation();
                this.SetButtonState(this.previousButton, true);
                this.SetButtonState(this.nextButton, true);
                // Prefills name and description from the config, so the predefined or default
                // values show unless the user edits them.
                this.nameTextBox.Text = this1.GetSshConfig().Name;
                this.descriptionTextBox.Text = this1.GetSshConfig().Description;
                this.namePanel.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void NameTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // Guarded like the credential boxes, so a change raised while the shared target is
                // null is ignored.
                bool is1 = this1 != null;
                if (is1)
                {
                    this1.GetSshConfig().Name = this.nameTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void DescriptionTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                bool is1 = this1 != null;
                if (is1)
                {
                    this1.GetSshConfig().Description = this.descriptionTextBox.Text;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion

        #region Finish
        private void ShowFinishPanel()
        {
            try
            {
                // Next on this step calls Finish, and Previous returns to credentials.
                this.DisableNavigation();
                this.SetButtonState(this.previousButton, true);
                this.SetButtonState(this.nextButton, true);
                this.finishPanel.Visibility = System.Windows.Visibility.Visible;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void Finish()
        {
            try
            {
                this1.SetHost(ResourceStrings.aca(1626805807));
                // The provider gets the whole SSH_Config plus its name, description and the Guid
                // created in Window_Loaded, and is added to WinFiApp's view state with an 18 by 18
                // SSH device icon.
                WinFiApp.GetViewState().Items.Add(new SshCaptureProvider(this1.GetSshConfig())
                {
                    Name = this1.GetSshConfig().Name,
                    Description = this1.GetSshConfig().Description,
                    Guid = this1.GetSshConfig().Guid,
                    Icon = new IconGeometry()
                    {
                        Data = IconGeometries.SshDevicePath,
                        Width = 18,
                        Height = 18
                    }
                });
                // Reached only if building and adding the provider succeeded; if either throws,
                // the window stays open and the error is logged.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Each Show method calls this first and then re-enables only the buttons that its step
        /// allows.
        /// </summary>
        private void DisableNavigation()
        {
            try
            {
                this.SetButtonState(this.previousButton, false);
                this.SetButtonState(this.nextButton, false);
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }

        private void SetButtonState(Button button, bool enabled)
        {
            try
            {
                // Enabled buttons use the surface brush itself; disabled buttons get a new brush
                // with the same RGB at alpha 128 of 255, about half opacity, so they look dimmed.
                bool is1 = enabled;
                if(is1)
                {
                    button.IsEnabled = true;
                    button.Foreground = WinFiApp.SurfaceBrush;
                }
                else
                {
                    button.IsEnabled = false;
                    button.Foreground = new SolidColorBrush(
                        Color.FromArgb(128, WinFiApp.SurfaceBrush.Color.R, WinFiApp.SurfaceBrush.Color.G, WinFiApp.SurfaceBrush.Color.B));
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(Path, WinFiApp.GetCallerName(), ex);
            }
        }
        #endregion
        #endregion
    }
}
