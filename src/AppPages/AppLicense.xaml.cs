/*
 * The activation window gathers a name, email, hardware ID, product key and activation code, and
 * checks them offline through LicenseActivator. On success it writes them into the license
 * document, clears trial mode, saves the document and the settings, then ends the process. The
 * constructor fills the hardware ID box, and ehFor_Activate later reads it back with the user's
 * input. Two handlers show and hide an overlay grid, and the pay link opens a browser. Exceptions
 * are logged through WinFiApp.LogException and not shown to the user.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Threading;

namespace Spectrum.Views
{
    /// <summary>
    /// Logic behind the page of license page.
    /// </summary>
    public sealed partial class ActivationPage : AcrylicWindowBase
    {
        #region Constructors
        public ActivationPage()
        {
            // This must run first, because the named controls such as HardwareIdBox are not
            // created until it does.
            InitializeComponent();

            // XAML defaults to en-US, so the current thread culture is applied here to make
            // bindings and formatting follow it.
            Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentCulture.Name);
            
            // When ActivationLevel2 returns 0, the ID comes from SoftActivate's KeyHelper;
            // otherwise it comes from LicenseActivator.
            if (LicenseActivator.ActivationLevel2() == 0)
            {
                HardwareIdBox.Text = SoftActivate.Licensing.KeyHelper.GetCurrentHardwareId();
            }
            else
            {
                HardwareIdBox.Text = LicenseActivator.HardwareId();
            }
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Executes when the activate program button is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ehActivateClick(object sender, RoutedEventArgs e)
        {
            ehFor_Activate();
        }

        /// <summary>
        /// Shows the overlay.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void egCancel(object sender, RoutedEventArgs e)
        {
            // The grid stays visible until egDisableReleaseNotesClick collapses it again.
            OverlayGrid.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Executes when the overlay close button is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void egDisableReleaseNotesClick(object sender, RoutedEventArgs e)
        {
            OverlayGrid.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Executes when the pay link is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ejePayClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // UseShellExecute lets the operating system open the URL in the default browser.
                // If that fails, the error is only logged.
                Process.Start(new ProcessStartInfo("https://www.vendor.example/") { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Executes for activate the product licesne.
        /// </summary>
        private void ehFor_Activate()
        {
            try
            {
                // The texts are read as they are, untrimmed, so a value of only spaces still
                // passes the emptiness check below.
                string text = LicenseNameBox.Text;
                string text2 = LicenseEmailBox.Text;
                string text3 = HardwareIdBox.Text;
                string text4 = ProductKeyBox.Text;
                string text5 = ActivationCodeBox.Text;

                // All five values must be non-empty; if any one is empty, the user gets the
                // "ensure that you have input all" message.
                bool flag = !string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2) && !string.IsNullOrEmpty(text3) && !string.IsNullOrEmpty(text4) && !string.IsNullOrEmpty(text5);

                if (flag)
                {
                    // The arguments go in the order name, email, key, hardware ID, activation
                    // code, which is not the order they were read in.
                    bool VesrionCheck = LicenseActivator.ValidateOfflineKey(text, text2, text4, text3, text5);

                    // Activation needs a passing validation and an ActivationLevel2 above 0. If
                    // either is missing, the user gets the "Invalid license data" dialog, with
                    // WinFiApp.Report.Status as its detail text.
                    if (VesrionCheck == true && LicenseActivator.ActivationLevel2() > 0)
                    {
                        // The document is ensured before the setters below write into it, and it
                        // is saved only after trial mode is cleared.
                        LicenseActivator.EnsureLicenseDocument();

                        LicenseActivator.UserName(text);
                        LicenseActivator.UserEmail(text2);
                        LicenseActivator.ActivationKey(text4);
                        // ProductId is given the activation code text.
                        LicenseActivator.ProductId(text5);
                        LicenseActivator.HardwareId(text3);

                        LicenseActivator.IsTrialMode2(false);
                        LicenseActivator.SaveLicenseDocument();

                        MessageDialog MessageBox = new MessageDialog(DialogKind.Information, "Your license has been activated successfully.", "Thank you for choosing WiFi Analyzer software for your network monitoring, analysis, and troubleshooting purposes.")
                        {
                            Owner = MainWindow2.GetCurrent()
                        };
                        // ShowDialog blocks, so the shutdown steps wait until the user closes the
                        // message.
                        MessageBox.ShowDialog();


                        // Settings are written before the process exits so that they persist.
                        WinFiApp.GetSettingsHost().WriteSettingsFile();

                        Hide();

                        // The tray icon is hidden first so that it does not stay in the
                        // notification area after exit.
                        MainWindow2.GetCurrent().HideTrayIcon();

                        System.Windows.Application.Current.Shutdown();
                        // Environment.Exit ends the process at once with code 0, without waiting
                        // for the dispatcher to finish its shutdown.
                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageDialog MessageBox = new MessageDialog(DialogKind.Information, "Invalid license data", WinFiApp.Report.Status)
                        {
                            Owner = MainWindow2.GetCurrent()
                        };
                        MessageBox.ShowDialog();
                    }
                }
                else
                {
                    MessageDialog MessageBox = new MessageDialog(DialogKind.Information, "Invalid license data", "Please ensure that you have input all your product details correctly.")
                    {
                        Owner = MainWindow2.GetCurrent()
                    };
                    MessageBox.ShowDialog();
                }
            }
            catch (Exception e)
            {
                // Any failure during activation is only logged, and the window stays open.
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), e);
            }
        }
        #endregion Methods

        #region Fields
        private static string ePath = "";
        #endregion Fields
    }
}
