/*
 * Manages the settings page for the signal graph: a colour picker, a status area shown when there
 * is no network data, and redraw or hide calls to the graph control. The constructor copies the
 * XAML elements into static fields so that the static refresh methods can be called without a page
 * reference. Those methods act on whichever page was built last. Startup runs in a fixed order:
 * controls are assigned, the saved colour is shown, and then the first refresh runs either
 * straight away or from the Loaded event. A loaded flag stops the picker's initial selection from
 * being written back to the settings.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using WinFi.helper;

namespace Spectrum.Views
{
    /// <summary>
    /// Interaction logic for GraphSettingsPage.xaml
    /// </summary>
    public sealed partial class GraphSettingsPage : Page
    {
        #region Constructor / Loaded

        /// <summary>
        /// The order matters here: the static fields must be set before OnLoad, because
        /// RefreshDetails reads them. The loaded flag must be false before LoadColorSelection so
        /// that the selection-changed handler ignores the initial index.
        /// </summary>
        public GraphSettingsPage()
        {
            InitializeComponent();

            
            // WPF formats bound values with en-US unless a language is set, so the page takes the
            // current thread culture instead.
            this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);

            // Only the most recently built page is tracked, and the static refresh and foreground
            // methods act on that one.
            instance = this;
            loaded = false;
            AssignStatusControls();
            AssignGraphControls();
            LoadColorSelection();

            // Activation levels 0 and 1 both get a right margin of 90, and any other level gets
            // 135.
            if (LicenseActivator.ActivationLevel2() == 0)
            {
                RootGrid.Margin = new Thickness(10, 1, 90, 0);
            }
            else
            {
                if (LicenseActivator.ActivationLevel2() == 1)
                {
                    RootGrid.Margin = new Thickness(10, 1, 90, 0);
                }
                else
                {
                    RootGrid.Margin = new Thickness(10, 1, 135, 0);
                }
            }

            // With the prefetcher on, the page loads during construction and does not wait to be
            // shown. Otherwise loading waits for WPF's Loaded event.
            if (WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher)
            {
                OnLoad();
            }
            else
            {
                this.Loaded += new RoutedEventHandler(OnLoad);
            }
        }

        #endregion
        #region Fields, Properties & Constants

        /// <summary>
        /// These static copies of XAML elements let the static methods reach the controls. They
        /// stay null until the constructor has assigned them, and every user checks for null.
        /// </summary>
        private static GraphSettingsPage instance;
        private static Grid ControlGrid;
        private static Grid ServicesGrid;
        private static TextBlock ErrorMessageLabel;
        private static Grid SignalsGrid;
        private static DragCaptureControl SignalsView;

        /// <summary>
        /// This stays false until the first RefreshDetails has run, and it gates
        /// OnColorsSelectionChanged.
        /// </summary>
        private bool loaded = false;

        private const string CLASS_NAME = "ControlDetailsSignals";

        #endregion


        private void OnLoad(object sender, RoutedEventArgs e)
        {
            OnLoad();
        }

        /// <summary>
        /// The theme dictionary is reloaded on every call, but the details refresh runs only the
        /// first time. After that it sets loaded, which lets later colour changes be saved.
        /// </summary>
        private void OnLoad()
        {
            try
            {

                WinFiApp global = (WinFiApp)Application.Current;

                global.ReloadThemeDictionary();

                if (!loaded)
                {
                    RefreshDetails();
                    loaded = true;

                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }

        #region Helper Functions

        /// <summary>
        /// onload page, load controlSettings
        /// </summary>
        private void LoadColorSelection()
        {
            try
            {

                // The stored colour setting is an index into the combo box items. If it is out of
                // range, the exception is logged and the selection is left as it was.
                ColorComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Graphs.DetailsSignals.Colors;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }

        }

        /// <summary>
        /// Stores the selected colors in the user settings
        /// </summary>
        private void OnColorsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This skips the change raised when LoadColorSelection sets the initial index. Without
            // the check, the startup value would be written back and the graph refreshed before
            // the first load.
            if (loaded == true)
            {
                try
                {
                    WinFiApp.GetSettingsHost().GetSettings().Graphs.DetailsSignals.Colors = ColorComboBox.SelectedIndex;
                    // This refresh hides the graph preview and does not redraw it.
                    RefreshDetails();
                }
                catch (Exception ex)
                {
                    WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
                }
            }
        }

        private void AssignStatusControls()
        {
            try
            {
                ControlGrid = PrimaryGrid;
                ServicesGrid = RootGrid;
                ErrorMessageLabel = StatusText;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// This swaps the page to the status area only when the status grid is collapsed. If the
        /// message is already showing, a new text is ignored. Nothing happens while either grid
        /// field is still null.
        /// </summary>
        private static void ShowStatusMessage(string strmessage)
        {

            try
            {
                if ((ControlGrid != null) &&
                    (ServicesGrid != null))
                {
                    if (ControlGrid.Visibility == Visibility.Collapsed)
                    {
                        // The text change is queued on the application dispatcher, but the
                        // visibility changes run at once on the calling thread.
                        Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                                                 new Action(delegate
                                                                 {
                                                                     ErrorMessageLabel.Text = strmessage;
                                                                 }));
                        ControlGrid.Visibility = Visibility.Visible;
                        ServicesGrid.Visibility = Visibility.Collapsed;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }

        }

        /// <summary>
        /// This is the reverse of ShowStatusMessage. It acts only when the status grid is not
        /// collapsed, which means repeated calls leave the grids unchanged.
        /// </summary>
        private static void HideStatusMessage()
        {
            try
            {
                if ((ControlGrid != null) &&
                    (ServicesGrid != null))
                {
                    if (ControlGrid.Visibility != Visibility.Collapsed)
                    {
                        ControlGrid.Visibility = Visibility.Collapsed;
                        ServicesGrid.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }

        private void AssignGraphControls()
        {
            try
            {
                SignalsView = GraphControl;
                SignalsGrid = DetailsGrid;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }

     
        #endregion
        #region Event Handlers


        /// <summary>
        /// Used to repaint or reload the data height, color, etc.
        /// Called when data is changed
        /// </summary>
        public static void RefreshPage()
        {
            // When network data exists, this clears the status message and redraws the preview
            // only if the details grid is on screen. Without data, it shows the no-data message.
            // In both cases the colour picker's foreground is updated afterwards.
            try
            {
                if (WinFiApp.GetRuntimeContext().Network != null)
                {
                    HideStatusMessage();

                    bool initXMLLoaded = IsDetailsVisible();

                    if (initXMLLoaded)
                    {
                        SignalsView.RedrawPreview();
                    }


                }
                else
                {
                    ShowStatusMessage("No Data Available for graph");
                }
                UpdateColorsForeground();

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }


        /// <summary>
        /// Used to repaint our data.
        /// </summary>
        public static void RefreshDetails()
        {
            // This works like RefreshPage, except that it hides the preview instead of redrawing
            // it and does not touch the colour picker's foreground.
            try
            {
                if (WinFiApp.GetRuntimeContext().Network != null)
                {
                    HideStatusMessage();

                    bool initXMLLoaded = IsDetailsVisible();

                    if (initXMLLoaded)
                    {
                        SignalsView.HidePreview();
                    }
                }
                else
                {
                    ShowStatusMessage("No Data Available for graph");
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }

        }


        /// <summary>
        /// Used to check if this page is the current page.
        /// </summary>
        public static bool IsDetailsVisible()
        {
            // The result is false when the grid has not been assigned yet or when the on-screen
            // check throws, so callers skip drawing in those cases.
            bool result;

            try
            {
                if (SignalsGrid != null)
                {
                    result = ElementVisibility.IsOnScreen(SignalsGrid);
                }
                else
                {
                    result = false;
                }

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Sets the foreground of the color selection depending on the open tabs
        /// </summary>
        private static void UpdateColorsForeground()
        {
            // The picker's foreground is chosen by resource reference, so it follows later theme
            // dictionary reloads. The first key is used when no settings tab is open, and the
            // second when one is.
            try
            {
                if (instance != null)
                {

                    bool flag = IsSettingsTabClosed();

                    if (flag)
                        instance.ColorComboBox.SetResourceReference(Control.ForegroundProperty, "GraphTextBackgroundForeground");
                    else
                        instance.ColorComboBox.SetResourceReference(Control.ForegroundProperty, "GraphTextBackgroundApRightClickForeground");
                }

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
            }
        }

        private static bool IsSettingsTabClosed()
        {
            bool result;

            try
            {
                // If any link in the chain to the analyzer's tab list is missing, the loop is
                // skipped and the result is true.
                if (AnalyzerPage.Instance?.ProgressHost?.GetTabView()?.Tabs != null)
                {
                    foreach (WinFiTab CurrentTab in AnalyzerPage.Instance.ProgressHost.GetTabView().Tabs)
                    {
                        if (CurrentTab.Name == "SHOW SETTINGS")
                        {
                            // A single tab with this exact name, compared case-sensitively, is
                            // enough to count the settings tab as open.
                            return false;
                        }
                    }
                }

                result = true;

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(CLASS_NAME, WinFiApp.GetCallerName(), ex);
                // On an exception the result is false, so the picker gets the open-tab foreground.
                result = false;
            }

            return result;
        }


        #endregion


    }
}
