/*
 * Shows an editable metadata record for the provider that is currently active, and copies edits
 * from its text boxes back into the bound model. The constructor caches control references in
 * static fields and then either runs the load routine at once (when the prefetcher setting is on)
 * or waits for the Loaded event. The load routine subscribes to activation changes and handles the
 * current item. Each activation either shows an overlay with a status message or, through the
 * dispatcher, binds the provider's metadata model and reveals the main grid. Static helpers use
 * the cached fields so that other code can query the fields grid and the tab state without holding
 * a page reference.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using WinFi.helper;

namespace Spectrum.Views
{
    /// <summary>
    /// Interaction logic for HostEditPage.xaml
    /// </summary>
    public sealed partial class HostEditPage : Page
    {
        /// <summary>
        /// Holds the most recently constructed page, and each construction overwrites it; the
        /// static tab check uses it only to confirm that a page exists.
        /// </summary>
        private static HostEditPage pageInstance;
        /// <summary>
        /// These are static aliases of the overlay, main grid and status text, filled by
        /// SetControls so that the static System_Loaded can switch them; until they are set,
        /// System_Loaded does nothing.
        /// </summary>
        private static Grid overlayGrid;
        private static Grid contentGrid;
        private static TextBlock messageText;
        /// <summary>
        /// This is filled in the constructor, before any loading, so IsActiveGridReady can answer
        /// even before Page_Loaded has run.
        /// </summary>
        private static Grid fieldsGrid;
        private static string logSource = StringTable.GetString(1626797666);
        /// <summary>
        /// This guards Page_Loaded so that subscription and first activation run once per instance,
        /// even though WPF can raise Loaded more than once.
        /// </summary>
        private bool dataLoaded = false;

        public HostEditPage()
        {
            InitializeComponent();
            pageInstance = this;
            dataLoaded = false;
            // Uses the thread's current culture for the page's XAML language, so bound values are
            // formatted in that culture rather than in the WPF default.
            this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            SetDeviceControls();
            // The right margin depends on the activation level: levels 0 and 1 both give 90, and
            // any other value gives 135.
            if (LicenseActivator.ActivationLevel2() == 0)
            {
                MainGrid.Margin = new Thickness(10, 1, 90, 0);
            }
            else if (LicenseActivator.ActivationLevel2() == 1)
            {
                MainGrid.Margin = new Thickness(10, 1, 90, 0);
            }
            else
            {
                MainGrid.Margin = new Thickness(10, 1, 135, 0);
            }


            // With the prefetcher on, loading runs synchronously inside the constructor, before
            // the page enters the visual tree; otherwise it is deferred to the Loaded event.
            if (WinFiApp.GetSettingsHost().GetSettings().Prefetcher.usePrefetcher)
            {
                Page_Loaded();
            }
            else
            {
                Loaded += new RoutedEventHandler(Page_Loaded);
            }
        }

        //   Page Loaded
        //  ~~~~~~~~~~~~~~~
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Page_Loaded();
        }

        /// <summary>
        /// The theme dictionary is reloaded on every call. dataLoaded is set only after all the
        /// first-load steps finish, so if one of them throws, the next call runs them all again.
        /// </summary>
        private void Page_Loaded()
        {
            try
            {
                WinFiApp app = (WinFiApp)System.Windows.Application.Current;
                app.ReloadThemeDictionary();
                if (!dataLoaded)
                {
                    SetControls();
                    PrepareData();
                    // Registers for later activation changes and then handles the current item
                    // right away, so the page does not wait for the next change to show something.
                    WinFiApp.GetViewState().AddItemActivated(new InterfaceListViewModel.ItemActivatedHandler(OnItemActivated));
                    OnItemActivated(WinFiApp.GetViewState().Current);
                    dataLoaded = true;
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// There are three outcomes. A null provider shows the overlay with one message. A provider
        /// without metadata shows a message chosen by whether it is DETECTED. Any other provider
        /// gets its metadata model bound as DataContext.
        /// </summary>
        private void OnItemActivated(WifiProviderModel provider)
        {
            try
            {
                if (provider == null)
                {
                    System_Loaded(StringTable.GetString(1626797659));
                    return;
                }
                else if (!provider.Has_Meta_Data)
                {
                    // The message choice is queued at Background priority; System_Loaded then
                    // queues its own UI change on top of that.
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(
                delegate ()
                {
                    if (provider.Provider_Type == ProviderKind.DETECTED)
                    {
                        System_Loaded(StringTable.GetString(1626797716));
                    }
                    else
                    {
                        System_Loaded(StringTable.GetString(1626797659));
                    }
                }));
                    return;
                }

                // Binding runs later at Background priority, after pending higher-priority
                // dispatcher work. Swapping DataContext here and collapsing the overlay is what
                // reveals the editable fields.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(
              delegate ()
              {
                  DataContext = provider.Meta_Data_UI_Model;
                  LoadingPanel.Visibility = Visibility.Collapsed;
                  MainGrid.Visibility = Visibility.Visible;
              }));

            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Copies the box text into the model only when it differs, and then marks the record
        /// IsSelected. If the model name and the box are both empty, nothing happens. For example,
        /// a model name "A" with a box showing "AB" sets Name to "AB" and IsSelected to true. A
        /// DataContext that is not EnvironmentInfo throws inside the try block, and the exception
        /// is logged.
        /// </summary>
        private void NameBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (DataContext == null)
                {
                    return;
                }

                if (!String.IsNullOrEmpty((DataContext as EnvironmentInfo).Name) || !String.IsNullOrEmpty(NameBox.Text))
                {
                    if ((DataContext as EnvironmentInfo).Name != NameBox.Text)
                    {
                        (DataContext as EnvironmentInfo).IsSelected = true;
                        (DataContext as EnvironmentInfo).Name = NameBox.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Writes Location only while the model or NameBox holds a name. For example, typing a
        /// location while both names are empty leaves the model unchanged.
        /// </summary>
        private void LocationBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (DataContext == null)
                {
                    return;
                }

                if (!String.IsNullOrEmpty((DataContext as EnvironmentInfo).Name) || !String.IsNullOrEmpty(NameBox.Text))
                {
                    if ((DataContext as EnvironmentInfo).Location != LocationBox.Text)
                    {
                        (DataContext as EnvironmentInfo).IsSelected = true;
                        (DataContext as EnvironmentInfo).Location = LocationBox.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// This follows the same name gate as the location handler, then writes Computer and marks
        /// IsSelected when the text differs.
        /// </summary>
        private void ComputerBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (DataContext == null)
                {
                    return;
                }

                if (!String.IsNullOrEmpty((DataContext as EnvironmentInfo).Name) || !String.IsNullOrEmpty(NameBox.Text))
                {
                    if ((DataContext as EnvironmentInfo).Computer != ComputerBox.Text)
                    {
                        (DataContext as EnvironmentInfo).IsSelected = true;
                        (DataContext as EnvironmentInfo).Computer = ComputerBox.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// This follows the same name gate, then writes User and marks IsSelected when the text
        /// differs.
        /// </summary>
        private void UserBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (DataContext == null)
                {
                    return;
                }

                if (!String.IsNullOrEmpty((DataContext as EnvironmentInfo).Name) || !String.IsNullOrEmpty(NameBox.Text))
                {
                    if ((DataContext as EnvironmentInfo).User != UserBox.Text)
                    {
                        (DataContext as EnvironmentInfo).IsSelected = true;
                        (DataContext as EnvironmentInfo).User = UserBox.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// This follows the same name gate, then writes Note and marks IsSelected when the text
        /// differs.
        /// </summary>
        private void NoteBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (DataContext == null)
                {
                    return;
                }

                if (!String.IsNullOrEmpty((DataContext as EnvironmentInfo).Name) || !String.IsNullOrEmpty(NameBox.Text))
                {
                    if ((DataContext as EnvironmentInfo).Note != NoteBox.Text)
                    {
                        (DataContext as EnvironmentInfo).IsSelected = true;
                        (DataContext as EnvironmentInfo).Note = NoteBox.Text;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Page_Loaded calls this before any activation is handled, because System_Loaded silently
        /// skips its work while these aliases are null.
        /// </summary>
        private void SetControls()
        {
            try
            {
                overlayGrid = LoadingPanel;
                contentGrid = MainGrid;
                messageText = StatusText;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Shows the overlay with the given message and hides the content, but only if the overlay
        /// is currently collapsed. While the overlay is already visible, a new message does not
        /// replace the shown text. The visibility check runs on the calling thread, and the UI
        /// change is queued to the dispatcher.
        /// </summary>
        private static void System_Loaded(string message)
        {
            try
            {
                if (overlayGrid != null && contentGrid != null)
                {
                    if (overlayGrid.Visibility == Visibility.Collapsed)
                    {
                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(
                             delegate ()
                             { // show user control overlay with message
                                 messageText.Text = message;
                                 overlayGrid.Visibility = System.Windows.Visibility.Visible;
                                 contentGrid.Visibility = Visibility.Collapsed;
                             }));
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        private void SetDeviceControls()
        {
            try
            {
                fieldsGrid = FieldsGrid;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// This public wrapper lets other code trigger the tab check and keeps any exception logged
        /// here.
        /// </summary>
        public static void RefreshTabs()
        {
            try
            {
                CheckTabs();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        public static void PrepareData()
        {
            try
            {
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Returns false when the fields grid has not been captured yet or when the check throws;
        /// otherwise it reports whether the grid is on screen.
        /// </summary>
        public static bool IsActiveGridReady()
        {
            try
            {
                if (fieldsGrid != null)
                {
                    return ElementVisibility.IsOnScreen(fieldsGrid);
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

            return false;
        }

        /// <summary>
        /// The tab search runs only once a page has been constructed.
        /// </summary>
        private static void CheckTabs()
        {
            try
            {
                if (pageInstance != null)
                {
                    IsTabAbsent();
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        /// Walks the tabs of the analyzer's active tab view and returns false at the first tab
        /// whose Name matches the table string. It returns true when no tab matches or when any
        /// link of the chain is null, and false if an exception is logged.
        /// </summary>
        private static bool IsTabAbsent()
        {
            try
            {
                // The null-conditional chain guards every step, and then the loop asks
                // Active_Tab_View for the tabs a second time.
                if (AnalyzerPage.Instance?.ProgressHost?.Active_Tab_View()?.Tabs != null)
                {
                    foreach (WinFiTab tab in AnalyzerPage.Instance.ProgressHost.Active_Tab_View().Tabs)
                    {
                        if (tab.Name == StringTable.GetString(1626862996))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
            }

            return false;
        }
    }
}
