using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Threading;

namespace Spectrum.Views
{
    /// <summary>
    /// Logic behind the about page.
    /// </summary>
    public sealed partial class AboutPage : Page
    {
        #region Constructors
        public AboutPage()
        {
            InitializeComponent();

            Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentCulture.Name);

            Loaded += new RoutedEventHandler(ePageLoadedHandler);

            WinFiApp.AddResetRequested(new WinFiApp.ResetHandler(ehThemeChanged));
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Executes when the <see cref="T:Page" /> is loaded.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ePageLoadedHandler(object sender, RoutedEventArgs e)
        {
            try
            {
                // Add Version
                VersionLabel.Content = string.Format((LicenseActivator.ActivationLevel2() == 0) ? "Version: {0}.{1}" : (LicenseActivator.ActivationLevel2() == 1) ? "نسخه: {0}.{1}" : "Ver: {0}.{1}", Assembly.GetExecutingAssembly().GetName().Version.Major, Assembly.GetExecutingAssembly().GetName().Version.Minor);
                FullVersionLabel.Content = Assembly.GetExecutingAssembly().GetName().Version.ToString();

                ehThemeChanged();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), ex);
            }

            initialized = true;
        }
        /// <summary>
        /// Executes when the background images are changed.
        /// </summary>
        private void ehThemeChanged()
        {
            ehUpdateBackground();
        }

        /// <summary>
        /// Executes when the check for updates button is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ehCheckUpdatesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (initialized == true)
                    WinFiApp.Session.StartUpdateCheck();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Executes when the release notes are viewed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ehReleaseNotesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (initialized == true)
                {
                    Process.Start(new ProcessStartInfo("https://www.vendor.example/support/update-winfi-notes/?v=" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "&g=") { UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Executes when the license activate page is opened.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ehLicenseClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (initialized == true)
                {
                    Process.Start(new ProcessStartInfo("https://dashboard.vendor.example/?App=wfi") { UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Executes when the license manual page is openned.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ehManualClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (initialized == true)
                {
                    Process.Start(new ProcessStartInfo("https://www.vendor.example/support/software-support/wifi-analyzer-knowledge/#cat-environment-variables") { UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Executes when the background images changed.
        /// </summary>
        private void ehUpdateBackground()
        {
            try
            {
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)delegate
                {
                    if (WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0)
                    {
                        LightLogo.Visibility = Visibility.Visible;
                        DarkLogo.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        LightLogo.Visibility = Visibility.Collapsed;
                        DarkLogo.Visibility = Visibility.Visible;
                    }
                }
                );
            }
            catch (Exception e)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), e);
            }
        }

        #endregion Methods
        #region Fields
        private static string ePath = "";

        private bool initialized = false;
        #endregion Fields
    }
}
