using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Threading;
using System.Windows.Controls.Primitives;

namespace Spectrum.Views
{
    /// <summary>
    /// Logic behind the tools software settings page.
    /// </summary>
    public sealed partial class GeneralSettingsPage : Page
    {
        #region Constructors

        public GeneralSettingsPage()
        {
            InitializeComponent();

            Language = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentCulture.Name);

            // Settings are applied on Loaded rather than in the constructor.
            Loaded += new RoutedEventHandler(ePageLoaded);
        }

        #endregion Constructors

        #region Methods
        
        /// <summary>
        /// Executes when the <see cref="T:Page" /> is loaded.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ePageLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                AutoSaveToggle.IsChecked = WinFiApp.GetSettingsHost().GetSettings().Profiles.AutoSave;

                cbNewModeSetting.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Profiles.NewMode;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), ex);
            }

            // This is set only after both controls are assigned, so the Checked and
            // SelectionChanged events raised by those assignments do not write back to settings.
            // It is set even if loading fails.
            initialized = true;
        }

        /// <summary>
        /// Executes when the new mode selection changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ejNewModeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (initialized == true)
                {
                    ComboBox cbModeSetting = (ComboBox)sender;

                    if (cbModeSetting != null)
                    {
                        // The combo box index is stored as NewMode. It is written to both the view
                        // profiles and the settings profiles so the two stay equal.
                        WinFiApp.GetSettingsHost().GetViewProfiles().NewMode = cbNewModeSetting.SelectedIndex;
                        WinFiApp.GetSettingsHost().GetSettings().Profiles.NewMode = cbNewModeSetting.SelectedIndex;
                    }
                }
            }
            catch (Exception e1)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), e1);
            }
        }

      
        /// <summary>
        /// Executes when the primary button is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ehRestoreClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clicks before the page has loaded are ignored. When AnalyzerPage.Instance is
                // null, the click does nothing.
                if (initialized == true)
                {
                    if (AnalyzerPage.Instance != null)
                        AnalyzerPage.Instance.ExportProfiles();
                }
            }
            catch (Exception e1)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), e1);
            }
        }

       
        /// <summary>
        /// Executes when the secondary button is clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ehSaveDefaultClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (initialized == true)
                {
                    if (AnalyzerPage.Instance != null)
                        AnalyzerPage.Instance.SaveCurrentProfile();
                }
            }
            catch (Exception e1)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), e1);
            }
        }

        /// <summary>
        /// Executes when the auto save of configs is turned on or off.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ehAutoSaveChange(object sender, RoutedEventArgs e)
        {
            try
            {
                if (initialized == true)
                {
                    ToggleButton toggleButton = (ToggleButton)sender;
                    if (toggleButton != null)
                    {
                        // An indeterminate (null) IsChecked counts as false.
                        WinFiApp.GetSettingsHost().GetSettings().Profiles.AutoSave = AutoSaveToggle.IsChecked.GetValueOrDefault();
                        eiAutoSaveonStart();
                    }
                }
            }
            catch (Exception e1)
            {
                WinFiApp.LogException(ePath, WinFiApp.GetCallerName(), e1);
            }
        }

        /// <summary>
        /// Executes whe autosave of config is started.
        /// </summary>
        private void eiAutoSaveonStart()
        {
            try
            {
                // The saved flag is copied into the view profiles so the two match.
                WinFiApp.GetSettingsHost().GetViewProfiles().AutoSave = WinFiApp.GetSettingsHost().GetSettings().Profiles.AutoSave;

                // AnalyzerPage.EventsEnabled is cleared before the status bar update and set again
                // after it.
                AnalyzerPage.EventsEnabled = false;

                if (AnalyzerPage.Instance != null)
                    AnalyzerPage.Instance.UpdateStatusBar();

                AnalyzerPage.EventsEnabled = true;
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
