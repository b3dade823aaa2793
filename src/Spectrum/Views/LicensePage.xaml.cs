/*
 * Shows the licence state and provides buttons for activation, help, dialogs and licence reset. On
 * load, UpdatePanels chooses which panel is visible from the activation level and whether a key is
 * stored. Until that first load has finished, most button handlers do nothing. Online activation
 * builds a LicensingClient and subscribes its completion and exception events. The completion
 * handler writes the client's key, hardware ID and expiry into the licence document and saves it.
 * Both handlers send their UI work back through the page dispatcher.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using SoftActivate.Licensing;

namespace Spectrum.Views
{
    /// <summary>
    /// Interaction logic for LicensePage.xaml
    /// </summary>
    public sealed partial class LicensePage : Page
    {
        #region Constructor

        /// <summary>
        /// The page uses the current thread culture for XAML formatting and defers panel setup to
        /// the Loaded event.
        /// </summary>
        public LicensePage()
        {
            InitializeComponent();

            this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);

            this.Loaded += new RoutedEventHandler(OnLoad);
        }

        #endregion
        private const string CLASS_NAME = "ControlServices";

        bool isLoaded = false;

        #region Private Menbers

        /// <summary>
        /// The client is kept in a field because OnActivateComplete reads the key, hardware ID and
        /// expiry from the same instance that BeginActivation created.
        /// </summary>
        LicensingClient licensingClient = null;

        #endregion

        #region OnLoaded Event Handler



        /// <summary>
        /// isLoaded is set after the try/catch, so the buttons become active even if UpdatePanels
        /// throws.
        /// </summary>
        private void OnLoad(object sender, RoutedEventArgs e)
        {
            try
            {
                UpdatePanels();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
            isLoaded = true;
        }

        private void Update_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (isLoaded)
                {
                    // ShowDialog blocks until the activation window closes. Its owner is the
                    // current main window, which keeps the dialog modal to it.
                    Window dialog;
                    dialog = new ActivationPage();
                    dialog.Owner = MainWindow2.GetCurrent();
                    dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }
        private void BYOD_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }
        private void REPORT_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                if (isLoaded)
                {
                    StartupDialogs.ShowInitialDialog();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }

        }
        private void StartActivation_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                if (isLoaded)
                {
                    BeginActivation();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }

        }
        private void btnTriangulation_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                if (isLoaded)
                {
                    StartupDialogs.ShowInitialDialog();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }

        }

        /// <summary>
        /// The reset flips the desired edition: level 1 asks for 2, and level 2 asks for 1. At any
        /// other level the desired edition is left unchanged and only the reset flag is set.
        /// </summary>
        private void btnLicenceReset_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (isLoaded)
                {
                    WinFiApp.GetSettingsHost().GetSettings().Reset = true;

                    if (LicenseActivator.ActivationLevel2() == 1)
                    {
                        WinFiApp.GetSettingsHost().GetSettings().DesiredEdition = 2;
                    }
                    else
                    {
                        if (LicenseActivator.ActivationLevel2() == 2)
                        {
                            WinFiApp.GetSettingsHost().GetSettings().DesiredEdition = 1;
                        }
                    }

                    // The settings are saved before the final call, so the reset flag and edition
                    // are already stored whatever happens after the message.
                    WinFiApp.GetSettingsHost().SaveSettings();

                    StartupDialogs.ShowMessageAndExit("Restarting WinFi...", "WinFi Restarting..");
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }

        }

        #endregion

        #region Activator Event Handlers

        /// <summary>
        /// Both event handlers are attached before BeginAcquireLicense, so a completion or
        /// exception raised by that call has a subscriber.
        /// </summary>
        private void BeginActivation()
        {
            try
            {
                LicenseTemplate template = LicenseActivator.CreateOfflineTemplate();

                licensingClient = new LicensingClient("https://licensing.example/", template, "<PRODUCT_ID>", null, 20632);
                licensingClient.OnLicensingException += new LicensingExceptionEventHandler(OnActivateException);
                licensingClient.OnLicensingComplete += new LicensingCompleteEventHandler(OnActivateComplete);
                licensingClient.BeginAcquireLicense();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }

        void OnActivateComplete()
        {
            try
            {
                // The licence document has to exist before the setters write into it.
                // SaveLicenseDocument then writes all the fields at once, after the trial flag is
                // cleared.
                LicenseActivator.EnsureLicenseDocument();
                LicenseActivator.ActivationKey("<PRODUCT_ID>");
                LicenseActivator.ProductId(licensingClient.ActivationKey);
                LicenseActivator.HardwareId(licensingClient.HardwareId);
                LicenseActivator.StoredExpiry2(licensingClient.LicenseExpirationDate);
                LicenseActivator.IsTrialMode2(false);

                LicenseActivator.SaveLicenseDocument();

                // The follow-up runs through the page dispatcher, so any dialog it opens runs on
                // the page's UI thread.
                this.Dispatcher.BeginInvoke(new Action(ShowActivationResult));
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }

        }


        void OnActivateFailed()
        {


            StartupDialogs.ShowMessageAndExit("Activation Failed.  Please check your ID and password.",
                                              "Activation Failed");
        }

        void OnActivateException(Exception error)
        {
            try
            {
                // The exception is captured in a closure, and the message box is shown on the
                // page's dispatcher thread, not the thread that raised the event.
                this.Dispatcher.BeginInvoke(new Action(
                    delegate ()
                    {
                        ActivatorExceptionHandler(error);
                    }
                    ));

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }

        void ActivatorExceptionHandler(Exception ex)
        {
            try
            {
                // The exception message is joined directly to the prefix, with no separator.
                MessageBox.Show("Activation Failed" + ex.Message);
            }
            catch (Exception ex1)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex1);
            }
        }

        void ShowActivationResult()
        {
            OnActivateFailed();
        }
        #endregion

        private void Activation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                HelpDialog dialog;
                dialog = new HelpDialog();
                dialog.Owner = MainWindow2.GetCurrent();
                dialog.ShowDialog();
            }
            catch
            {

            }
        }


        #region Private Methods

        /// <summary>
        /// Only handles the panels for the license state.
        /// </summary>
        private void UpdatePanels()
        {
            // All three panels are collapsed first, so after this call only one of DefaultPanel or
            // LicensedPanel is visible. ActivePanel is not collapsed here.
            try
            {

                ActivationPanel.Visibility = Visibility.Collapsed;
                DefaultPanel.Visibility = Visibility.Collapsed;
                LicensedPanel.Visibility = Visibility.Collapsed;

                if (LicenseActivator.ActivationLevel2() == 0)
                {
                    // Level 0 shows only the default panel and leaves the key, hardware and expiry
                    // labels unfilled.
                    DefaultPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    LicensedPanel.Visibility = Visibility.Visible;

                    // With a stored key, the active view shows the report status and clears the
                    // message. Without one, the activation view shows the stored user name and
                    // email.
                    if (LicenseActivator.IsKeyStored2())
                    {
                        ActivePanel.Visibility = Visibility.Visible;

                        StatusLabel.Content = WinFiApp.Report.Status;

                        MessageLabel.Content = string.Empty;

                        // Only levels 1 and 2 set the edition text. Any other level keeps whatever
                        // text was there before.
                        if (LicenseActivator.ActivationLevel2() == 1)
                        {
                            EditionText.Text = "Control_ServicesUploadActive_thirdmonth_SemiPro";
                        }
                        else
                        {
                            if (LicenseActivator.ActivationLevel2() == 2)
                            {
                                EditionText.Text = "Control_ServicesUploadActive_thirdmonth_Pro";
                            }
                        }


                    }
                    else
                    {
                        ActivationPanel.Visibility = Visibility.Visible;

                        StatusLabel.Content = LicenseActivator.UserName();

                        MessageLabel.Content = LicenseActivator.UserEmail();
                    }
                    // These three labels are filled in both licensed cases, whether or not a key
                    // is stored.
                    KeyLabel.Content = LicenseActivator.ActivationKey();
                    HardwareLabel.Content = LicenseActivator.HardwareId();
                    ExpiryLabel.Content = LicenseActivator.StoredExpiry2();


                }

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }

        #endregion
    }
}
