using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using WinFi;
using System.Windows.Data;
using System.Windows.Markup;
using Spectrum.Views;
using System.Globalization;
using System.Windows.Media;
using Syncfusion.Data;

namespace Spectrum.Views
{
    public sealed class SignalQualityConverter : IValueConverter
    {
        #region Constructor
        public SignalQualityConverter()
        {
        }
        #endregion


        #region Fileds
        private static string LogSource = StringTable.Get(1626812347);
        #endregion

        #region Methods
        /// <summary>
        ///     Converts the SNR of a network row into its quality mark
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                var model = value as WiFi_Model;
                return ConvertValueToStatus(StringTable.Get(1626850076), model.SNR);
            }
            catch (Exception e)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), e);
            }
            return string.Empty;
        }

        /// <summary>
        ///     Converting back is not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Convert a value into its quality mark by the thresholds of the current profile
        /// </summary>
        private string ConvertValueToStatus(string Value, double CurrentValue)
        {
            try
            {
                int Key = 0;
                #region TypeSwitch
                if (Value == StringTable.Get(1626850057))
                    Key = 0;
                else if (Value == StringTable.Get(1626850076))
                    Key = 1;
                else if (Value == StringTable.Get(1626850145))
                    Key = 2;
                else if (Value == StringTable.Get(1626850162))
                    Key = 3;
                #endregion

                CurrentValue = CurrentValue < 0 ? 100 - Math.Abs(CurrentValue) : CurrentValue;
                if (Value == StringTable.Get(1626850057))
                    CurrentValue = 100 - CurrentValue;

                double Excellent_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Key].Excellent_Start,
                       Good_Start      = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Key].Good_Start,
                       Good_End        = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Key].Good_End,
                       Weak_Start      = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Key].Weak_Start,
                       Weak_End        = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Key].Weak_End,
                       Poor_Start      = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[Key].Poor_Start;

                if (Value == StringTable.Get(1626850057))
                {
                    if (CurrentValue > Poor_Start)
                        return StringTable.Get(1626813802);
                    else if (CurrentValue > Weak_Start && CurrentValue <= Weak_End)
                        return StringTable.Get(1626813799);
                    else if (CurrentValue > Good_Start && CurrentValue <= Good_End)
                        return StringTable.Get(1626813808);
                    else
                        return StringTable.Get(1626813773);
                }
                else if (Value == StringTable.Get(1626850162))
                {
                    if (CurrentValue > Poor_Start)
                        return StringTable.Get(1626813802);
                    else if (CurrentValue > Weak_Start && CurrentValue <= Weak_End)
                        return StringTable.Get(1626813799);
                    else if (CurrentValue > Good_Start && CurrentValue <= Good_End)
                        return StringTable.Get(1626813808);
                    else
                        return StringTable.Get(1626813773);
                }
                else
                {
                    if (CurrentValue < Poor_Start)
                        return StringTable.Get(1626813802);
                    else if (CurrentValue < Weak_Start && CurrentValue >= Weak_End)
                        return StringTable.Get(1626813799);
                    else if (CurrentValue < Good_Start && CurrentValue >= Good_End)
                        return StringTable.Get(1626813808);
                    else
                        return StringTable.Get(1626813773);
                }

            }
            catch (Exception e)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), e);
            }
            return string.Empty;
        }

        #endregion
    }

    public sealed partial class SettingsPage : Page, IComponentConnector
    {
        #region Constructor
        public SettingsPage()
        {
            InitializeComponent();
            this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            this.Loaded += Page04_Loaded;
        }
        #endregion

        #region Fileds
#if HAND_WRITTEN_CONNECT // the markup compiler generates these from SettingsPage.xaml
        internal ComboBox ThemeComboBox;
        internal Slider TransparencySlider;
        internal ComboBox AcrylicColorComboBox;
        internal ComboBox HighlightColorComboBox;
        internal ComboBox PrimaryAccentComboBox;
        internal ComboBox RssiComboBox;
        internal Grid ModeGrid;
        internal ComboBox SnrComboBox;
        internal ComboBox SignalQualityComboBox;
        internal Grid ExpertModeGrid;
        internal ComboBox ChannelUtilizationComboBox;
        internal Button RefreshButton;
#endif
        private static string LogSource = StringTable.Get(1626799563);
#if HAND_WRITTEN_CONNECT
        private bool _contentLoaded;
#endif
        private bool _controlsReady = false;
        #endregion

        #region Methods
        /// <summary>
        ///     Fills the color lists and shows the current settings
        /// </summary>
        private void Page04_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                RssiComboBox.ItemsSource = WinFiApp.ThemeColors;
                SignalQualityComboBox.ItemsSource = WinFiApp.ThemeColors;
                SnrComboBox.ItemsSource = WinFiApp.ThemeColors;
                ChannelUtilizationComboBox.ItemsSource = WinFiApp.ThemeColors;
                AcrylicColorComboBox.ItemsSource = WinFiApp.ThemeColors;
                HighlightColorComboBox.ItemsSource = WinFiApp.ThemeColors;
                Page04_CreateStaticControlAndText();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        ///     Shows the dialog to reset the settings
        /// </summary>
        private void ResetSettings(object sender, RoutedEventArgs e)
        {
            if (_controlsReady)
            {
                StartupDialogs.ShowResetDialog();
            }
        }
        /// <summary>
        ///     Comobo Change Event to Change the Current Theme of the Application
        /// </summary>
        private void ComboTheme_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            try
            {
                if (_controlsReady)
                {
                    ComboBox TheCombo = (ComboBox)sender;
                    if (TheCombo != null)
                    {

                        WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme = TheCombo.SelectedIndex;
                        Page04_CreateStaticControlAndText();
                        var CL = (WinFiApp)Application.Current;
                        CL.ReloadThemeDictionary();
                        WinFiApp.RaiseResetRequested();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        ///     Comobo Change Event to Change the Color of the chosen element in the Current Theme
        /// </summary>
        private void ComboRSSI_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            try
            {
                if (_controlsReady)
                {
                    ComboBox TheCombo = (ComboBox)sender;
                    if (TheCombo != null)
                    {
                        if (TheCombo.Name == StringTable.Get(1626799163))
                            WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].PrimaryAccent = TheCombo.SelectedIndex;

                        else if (TheCombo.Name == StringTable.Get(1626799211))
                            WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].RSSI = TheCombo.SelectedIndex;

                        else if (TheCombo.Name == StringTable.Get(1626799169))
                            WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].SNR = TheCombo.SelectedIndex;

                        else if (TheCombo.Name == StringTable.Get(1626799268))
                            WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].SignalQuality = TheCombo.SelectedIndex;

                        else if (TheCombo.Name == StringTable.Get(1626799258))
                            WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].ChannelUtilization = TheCombo.SelectedIndex;

                        else if (TheCombo.Name == StringTable.Get(1626799305))
                        {
                            WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Color_HighLight = TheCombo.SelectedIndex;
                            WinFiApp.HighlightBrush = WinFiApp.ThemeColors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[
                                                            WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme
                                                        ].Color_HighLight].Color;
                        }
                        WinFiApp CL = (WinFiApp)Application.Current;
                        CL.ReloadThemeDictionary();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        ///     Comobo Change Event to Change the Current Lucency Color Palette 
        /// </summary>
        private void ComboAcrylic_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (_controlsReady)
                {
                    ComboBox TheCombo = (ComboBox)sender;
                    if (TheCombo != null)
                    {
                        if (TheCombo.Name == StringTable.Get(1626792738))
                        {
                            WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[
                                            WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Color_Acrylic = TheCombo.SelectedIndex;
                            WinFiApp.RaiseRefreshRequested();
                            WinFiApp CL = (WinFiApp)Application.Current;
                            CL.ReloadThemeDictionary();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        ///     Method that changes the Lucency Value by listening to user Slider Input
        /// </summary>
        private void OpacitySliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Transperency_Acrylic = e.NewValue;
                WinFiApp.RaiseRefreshRequested();
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            }
        }

        /// <summary>
        ///     Method to show the current settings in the controls
        /// </summary>
        private void Page04_CreateStaticControlAndText()
        {
            try
            {
                _controlsReady = false;
                TransparencySlider.Value = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Transperency_Acrylic;
                ThemeComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme;

                PrimaryAccentComboBox.ItemsSource = WinFiApp.ThemeColors;
                PrimaryAccentComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].PrimaryAccent;


                ModeGrid.Visibility = LicenseActivator.ActivationLevel2() != 0 ? Visibility.Visible : Visibility.Collapsed;
                ExpertModeGrid.Visibility = LicenseActivator.ActivationLevel2() == 2 ? Visibility.Visible : Visibility.Collapsed;

                RssiComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[
                                                WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].RSSI;
                SnrComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[
                                                WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].SNR;
                SignalQualityComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[
                                                WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].SignalQuality;
                ChannelUtilizationComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[
                                                WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].ChannelUtilization;
                AcrylicColorComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[
                                                WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Color_Acrylic;
                HighlightColorComboBox.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[
                                                        WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme
                                                ].Color_HighLight;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            }
            _controlsReady = true;
        }
        #endregion

#if HAND_WRITTEN_CONNECT // generated from SettingsPage.xaml by the markup compiler
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                Uri resourceLocater = new Uri(StringTable.Get(1626792733), UriKind.Relative);
                System.Windows.Application.LoadComponent(this, resourceLocater);
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.ThemeComboBox = (ComboBox)target;
                    this.ThemeComboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboTheme_SelectionChanged);
                    break;
                case 2:
                    this.TransparencySlider = (Slider)target;
                    this.TransparencySlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(this.OpacitySliderValueChanged);
                    break;
                case 3:
                    this.AcrylicColorComboBox = (ComboBox)target;
                    this.AcrylicColorComboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboAcrylic_SelectionChanged);
                    break;
                case 4:
                    this.HighlightColorComboBox = (ComboBox)target;
                    this.HighlightColorComboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboRSSI_SelectionChanged);
                    break;
                case 5:
                    this.PrimaryAccentComboBox = (ComboBox)target;
                    this.PrimaryAccentComboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboRSSI_SelectionChanged);
                    break;
                case 6:
                    this.RssiComboBox = (ComboBox)target;
                    this.RssiComboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboRSSI_SelectionChanged);
                    break;
                case 7:
                    this.ModeGrid = (Grid)target;
                    break;
                case 8:
                    this.SnrComboBox = (ComboBox)target;
                    this.SnrComboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboRSSI_SelectionChanged);
                    break;
                case 9:
                    this.SignalQualityComboBox = (ComboBox)target;
                    this.SignalQualityComboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboRSSI_SelectionChanged);
                    break;
                case 10:
                    this.ExpertModeGrid = (Grid)target;
                    break;
                case 11:
                    this.ChannelUtilizationComboBox = (ComboBox)target;
                    this.ChannelUtilizationComboBox.SelectionChanged += new SelectionChangedEventHandler(this.ComboRSSI_SelectionChanged);
                    break;
                case 12:
                    this.RefreshButton = (System.Windows.Controls.Button)target;
                    this.RefreshButton.Click += new RoutedEventHandler(this.ResetSettings);
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
#endif
    }

    public sealed class WiFiRowComparer : IComparer<object>, ISortDirection
    {
        #region Constructor
        public WiFiRowComparer()
        {
            this.DefaultComparer = Syncfusion.Data.Comparer.Default;
        }
        #endregion

        #region Fileds
        private static string LogSource = StringTable.Get(1626810829);
        private int GetQualityRank(string key)
        {
            try
            {
                if (key.Equals(StringTable.Get(1626813562)))
                    return 0;
                if (key.Equals(StringTable.Get(1626813802)))
                    return 1;
                if (key.Equals(StringTable.Get(1626813799)))
                    return 2;
                if (key.Equals(StringTable.Get(1626813808)))
                    return 3;
                if (key.Equals(StringTable.Get(1626813773)))
                    return 4;
            }
            catch (Exception e)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), e);
            }
            return 0;
        }
        public ListSortDirection SortDirection { get { return _sortDirection; } set { _sortDirection = value; } }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ListSortDirection _sortDirection;
        public Syncfusion.Data.Comparer DefaultComparer;
        #endregion

        #region Methods
        public int Compare(object x, object y)
        {
            try
            {
                if (x.GetType() == typeof(WiFi_Model))
                {
                    int vx = ((WiFi_Model)x).MaxChannelUtilization;
                    int vy = ((WiFi_Model)y).MaxChannelUtilization;
                    int result = DefaultComparer.Compare(vx, vy);      // Use the same explicit comparer (or default, if none is specified) for the individual values
                    if (this.SortDirection == System.ComponentModel.ListSortDirection.Descending)
                        result = -result;                                // Reverse the comparison result if sorting in descending order
                    return result;
                }
                else if (x.GetType() == typeof(Syncfusion.Data.Group))
                {
                    int GpxK = GetQualityRank(((Syncfusion.Data.Group)x).Key.ToString());
                    int GpyK = GetQualityRank(((Syncfusion.Data.Group)y).Key.ToString());
                    int Outcome = GpxK.CompareTo(GpyK);
                    if (Outcome > 0)
                        return this.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? 1 : -1;
                    else if (Outcome == -1)
                        return this.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? -1 : 1;
                    else
                        return 0;
                }

                else
                {
                    int vx = (int)x;
                    int vy = (int)y;
                    int result = DefaultComparer.Compare(vx, vy);      // Use the same explicit comparer (or default, if none is specified) for the individual values
                    if (this.SortDirection == System.ComponentModel.ListSortDirection.Descending)
                        result = -result;                                // Reverse the comparison result if sorting in descending order
                    return result;
                }
            }
            catch (Exception e)
            {
                WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), e);
            }
            return 0;
        }
        #endregion
    }
}
