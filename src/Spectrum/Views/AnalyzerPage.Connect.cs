using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using Syncfusion.UI.Xaml.Grid;
namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage : Page, global::System.Windows.Markup.IComponentConnector, global::System.Windows.Markup.IStyleConnector
    {
#if HAND_WRITTEN_CONNECT // generated from AnalyzerPage.xaml by the markup compiler
        [global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 7:
                    this.StatusLabel = (global::System.Windows.Controls.Label)target;
                    break;
                case 8:
                    this.SettingsSection = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 9:
                    this.ChartHostGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 10:
                    this.ChartPanel = (global::System.Windows.Controls.StackPanel)target;
                    break;
                case 11:
                    this.ChartToggleA = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 12:
                    this.ChartToggleB = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 13:
                    this.ChartToggleC = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 14:
                    this.ChartToggleD = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 15:
                    this.ChartToggleE = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 16:
                    this.RssiIcon = (global::System.Windows.Shapes.Path)target;
                    break;
                case 17:
                    this.SnrIcon = (global::System.Windows.Shapes.Path)target;
                    break;
                case 18:
                    this.StatusGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 19:
                    this.SidebarGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 20:
                    this.FooterGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 21:
                    this.HeaderPanel = (global::System.Windows.Controls.StackPanel)target;
                    break;
                case 22:
                    this.ChannelChartHost = (global::Spectrum.Views.PlacementComboBox)target;
                    break;
                case 23:
                    this.ContentGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 24:
                    this.ListPanel = (global::System.Windows.Controls.StackPanel)target;
                    break;
                case 25:
                    this.ListToggleA = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 26:
                    this.ListToggleB = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 27:
                    this.FilterPanelStack = (global::System.Windows.Controls.StackPanel)target;
                    break;
                case 28:
                    this.BandPanel = (global::System.Windows.Controls.StackPanel)target;
                    break;
                case 29:
                    this.SecurityPanel = (global::System.Windows.Controls.StackPanel)target;
                    break;
                case 30:
                    this.SignalPanel = (global::System.Windows.Controls.StackPanel)target;
                    break;
                case 31:
                    this.ReplayLabelStart = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 32:
                    this.ReplayLabelEnd = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 33:
                    this.ReplayTrackLabel = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 34:
                    this.ReplayStepLabel = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 35:
                    this.ChannelPanel = (global::System.Windows.Controls.StackPanel)target;
                    break;
                case 36:
                    this.ChannelToggle = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 37:
                    this.ChannelGridA = (global::System.Windows.Controls.Grid)target;
                    break;
                case 38:
                    this.ChannelGridB = (global::System.Windows.Controls.Grid)target;
                    break;
                case 39:
                    this.ChannelGridC = (global::System.Windows.Controls.Grid)target;
                    break;
                case 40:
                    this.ChannelSlider = (global::System.Windows.Controls.Slider)target;
                    this.ChannelSlider.ValueChanged += new global::System.Windows.RoutedPropertyChangedEventHandler<double>(this.OnIndexSliderChanged);
                    this.ChannelSlider.PreviewMouseUp += new global::System.Windows.Input.MouseButtonEventHandler(this.OnScanSliderMouseUp);
                    break;
                case 41:
                    this.ChannelBorder = (global::System.Windows.Controls.Border)target;
                    break;
                case 42:
                    this.ChannelLabel = (global::System.Windows.Controls.Label)target;
                    break;
                case 43:
                    this.ChannelGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 44:
                    this.BandToggleA = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 45:
                    this.BandToggleB = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 46:
                    this.BandToggleC = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 47:
                    this.BandToggleD = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 48:
                    this.SearchGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 49:
                    this.BandComboBox = (global::System.Windows.Controls.ComboBox)target;
                    this.BandComboBox.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnTextFilterTypeChanged);
                    break;
                case 50:
                    this.BandItemA = (global::System.Windows.Controls.ComboBoxItem)target;
                    break;
                case 51:
                    this.BandItemB = (global::System.Windows.Controls.ComboBoxItem)target;
                    break;
                case 52:
                    this.BandItemC = (global::System.Windows.Controls.ComboBoxItem)target;
                    break;
                case 53:
                    this.BandItemD = (global::System.Windows.Controls.ComboBoxItem)target;
                    break;
                case 54:
                    this.BandBorder = (global::System.Windows.Controls.Border)target;
                    break;
                case 55:
                    this.SsidTextBox = (global::System.Windows.Controls.TextBox)target;
                    this.SsidTextBox.TextChanged += new global::System.Windows.Controls.TextChangedEventHandler(this.OnSearchTextChanged);
                    break;
                case 56:
                    this.SsidToggleA = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 57:
                    this.SsidToggleB = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 58:
                    this.ScanOptionsGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 59:
                    this.EmptyPanel = (global::Spectrum.Views.PlacementComboBox2)target;
                    break;
                case 60:
                    this.ContentGrid2 = (global::System.Windows.Controls.Grid)target;
                    break;
                case 61:
                    this.FilterTextBox = (global::System.Windows.Controls.TextBox)target;
                    this.FilterTextBox.KeyDown += new global::System.Windows.Input.KeyEventHandler(this.OnSearchKeyDown);
                    break;
                case 62:
                    this.FilterToggle2 = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 63:
                    this.FilterHostGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 64:
                    this.FilterViewHost = (global::Spectrum.Views.ColumnResizer)target;
                    break;
                case 65:
                    this.ColumnA = (global::System.Windows.Controls.ColumnDefinition)target;
                    break;
                case 66:
                    this.ColumnB = (global::System.Windows.Controls.ColumnDefinition)target;
                    break;
                case 67:
                    this.ColumnC = (global::System.Windows.Controls.ColumnDefinition)target;
                    break;
                case 68:
                    this.ColumnHostGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 69:
                    this.FilterPanelGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 70:
                    this.ClearButton = (global::System.Windows.Controls.Button)target;
                    this.ClearButton.Click += new global::System.Windows.RoutedEventHandler(this.OnExpandFilterGroups);
                    break;
                case 71:
                    this.ApplyButton = (global::System.Windows.Controls.Button)target;
                    this.ApplyButton.Click += new global::System.Windows.RoutedEventHandler(this.OnCollapseFilterGroups);
                    break;
                case 72:
                    this.CancelButton = (global::System.Windows.Controls.Button)target;
                    this.CancelButton.Click += new global::System.Windows.RoutedEventHandler(this.OnResetFilters);
                    break;
                case 73:
                    this.ExpanderBands = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderBands.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    this.ExpanderBands.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    break;
                case 74:
                    this.ExpanderSecurity = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderSecurity.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    this.ExpanderSecurity.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    break;
                case 75:
                    this.GridBandRow = (global::System.Windows.Controls.Grid)target;
                    this.GridBandRow.SizeChanged += new global::System.Windows.SizeChangedEventHandler(this.OnInfoPanelSizeChanged);
                    break;
                case 76:
                    this.BandCombo = (global::System.Windows.Controls.ComboBox)target;
                    this.BandCombo.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnFilterIndexChanged);
                    break;
                case 77:
                    this.BandLabel = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 78:
                    this.GridSecurityRow = (global::System.Windows.Controls.Grid)target;
                    break;
                case 79:
                    this.ExcellentStartBox = (global::System.Windows.Controls.ComboBox)target;
                    this.ExcellentStartBox.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThresholdChanged);
                    break;
                case 80:
                    this.SecondRowLabel = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 81:
                    this.GridSignalRow = (global::System.Windows.Controls.Grid)target;
                    break;
                case 82:
                    this.GoodStartBox = (global::System.Windows.Controls.ComboBox)target;
                    this.GoodStartBox.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThresholdChanged);
                    break;
                case 83:
                    this.GoodEndBox = (global::System.Windows.Controls.ComboBox)target;
                    this.GoodEndBox.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThresholdChanged);
                    break;
                case 84:
                    this.SidebarLabelB = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 85:
                    this.GridChannelRow = (global::System.Windows.Controls.Grid)target;
                    break;
                case 86:
                    this.ChannelComboA = (global::System.Windows.Controls.ComboBox)target;
                    this.ChannelComboA.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThresholdChanged);
                    break;
                case 87:
                    this.ChannelComboB = (global::System.Windows.Controls.ComboBox)target;
                    this.ChannelComboB.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThresholdChanged);
                    break;
                case 88:
                    this.ChannelLabelB = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 89:
                    this.GridUtilRow = (global::System.Windows.Controls.Grid)target;
                    break;
                case 90:
                    this.PoorStartBox = (global::System.Windows.Controls.ComboBox)target;
                    this.PoorStartBox.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThresholdChanged);
                    break;
                case 91:
                    this.ExpanderFlags = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderFlags.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    this.ExpanderFlags.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    break;
                case 92:
                    this.ExcellentRssiCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.ExcellentRssiCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.ExcellentRssiCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 93:
                    this.GoodRssiCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.GoodRssiCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.GoodRssiCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 94:
                    this.HiddenCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.HiddenCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.HiddenCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 95:
                    this.PoorRssiCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.PoorRssiCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.PoorRssiCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 96:
                    this.ExpanderRssi = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderRssi.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    this.ExpanderRssi.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    break;
                case 97:
                    this.ExcellentRssiCheck2 = (global::System.Windows.Controls.CheckBox)target;
                    this.ExcellentRssiCheck2.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.ExcellentRssiCheck2.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 98:
                    this.GoodRssiCheck2 = (global::System.Windows.Controls.CheckBox)target;
                    this.GoodRssiCheck2.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.GoodRssiCheck2.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 99:
                    this.WeakRssiCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.WeakRssiCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.WeakRssiCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 100:
                    this.PoorRssiCheck2 = (global::System.Windows.Controls.CheckBox)target;
                    this.PoorRssiCheck2.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.PoorRssiCheck2.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 101:
                    this.ExpanderSnr = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderSnr.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    this.ExpanderSnr.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    break;
                case 102:
                    this.ExcellentSignalCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.ExcellentSignalCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.ExcellentSignalCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 103:
                    this.GoodSignalCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.GoodSignalCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.GoodSignalCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 104:
                    this.WeakSignalCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.WeakSignalCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.WeakSignalCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 105:
                    this.PoorSignalCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.PoorSignalCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.PoorSignalCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 106:
                    this.ExpanderSignal = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderSignal.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    this.ExpanderSignal.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderToggled);
                    break;
                case 107:
                    this.ExcellentChannelUtilizationCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.ExcellentChannelUtilizationCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.ExcellentChannelUtilizationCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 108:
                    this.GoodChannelUtilizationCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.GoodChannelUtilizationCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.GoodChannelUtilizationCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 109:
                    this.WeakChannelUtilizationCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.WeakChannelUtilizationCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.WeakChannelUtilizationCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 110:
                    this.PoorChannelUtilizationCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.PoorChannelUtilizationCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.PoorChannelUtilizationCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 111:
                    this.ExpanderUtil = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderUtil.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    this.ExpanderUtil.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    break;
                case 112:
                    this.ExpanderProfiles = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderProfiles.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    this.ExpanderProfiles.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    break;
                case 113:
                    this.Band24Check = (global::System.Windows.Controls.CheckBox)target;
                    this.Band24Check.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.Band24Check.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 114:
                    this.Band5Check = (global::System.Windows.Controls.CheckBox)target;
                    this.Band5Check.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.Band5Check.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 115:
                    this.Band6Check = (global::System.Windows.Controls.CheckBox)target;
                    this.Band6Check.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.Band6Check.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 116:
                    this.BandOtherCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.BandOtherCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    this.BandOtherCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnFilterCheckChanged);
                    break;
                case 117:
                    this.ExpanderNetworks = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderNetworks.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    this.ExpanderNetworks.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    break;
                case 118:
                    this.NetworkListA = (global::System.Windows.Controls.ListView)target;
                    this.NetworkListA.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnQuickFilterSelectionChanged);
                    break;
                case 119:
                    this.ExpanderListA = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderListA.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    this.ExpanderListA.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    break;
                case 120:
                    this.NetworkListB = (global::System.Windows.Controls.ListView)target;
                    this.NetworkListB.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnQuickFilterSelectionChanged);
                    break;
                case 121:
                    this.ExpanderListB = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderListB.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    this.ExpanderListB.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    break;
                case 122:
                    this.Ieee80211List = (global::System.Windows.Controls.ListView)target;
                    this.Ieee80211List.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnQuickFilterSelectionChanged);
                    break;
                case 123:
                    this.ChannelExpander = (global::System.Windows.Controls.Expander)target;
                    this.ChannelExpander.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    this.ChannelExpander.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    break;
                case 124:
                    this.ChannelList = (global::System.Windows.Controls.ListView)target;
                    this.ChannelList.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnQuickFilterSelectionChanged);
                    break;
                case 125:
                    this.ChannelWidthExpander = (global::System.Windows.Controls.Expander)target;
                    this.ChannelWidthExpander.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    this.ChannelWidthExpander.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    break;
                case 126:
                    this.ChannelWidthList = (global::System.Windows.Controls.ListView)target;
                    this.ChannelWidthList.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnQuickFilterSelectionChanged);
                    break;
                case 127:
                    this.ExpanderListE = (global::System.Windows.Controls.Expander)target;
                    this.ExpanderListE.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    this.ExpanderListE.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    break;
                case 128:
                    this.NetworkListF = (global::System.Windows.Controls.ListView)target;
                    this.NetworkListF.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnQuickFilterSelectionChanged);
                    break;
                case 129:
                    this.AccessPointsExpander = (global::System.Windows.Controls.Expander)target;
                    this.AccessPointsExpander.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    this.AccessPointsExpander.Expanded += new global::System.Windows.RoutedEventHandler(this.OnExpanderExpanded);
                    break;
                case 130:
                    this.AccessPointsList = (global::System.Windows.Controls.ListView)target;
                    this.AccessPointsList.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnQuickFilterSelectionChanged);
                    break;
                case 131:
                    this.FilterSplitter = (global::System.Windows.Controls.GridSplitter)target;
                    this.FilterSplitter.DragDelta += new global::System.Windows.Controls.Primitives.DragDeltaEventHandler(this.OnFilterPanelDragDelta);
                    this.FilterSplitter.DragCompleted += new global::System.Windows.Controls.Primitives.DragCompletedEventHandler(this.OnFilterPanelDragCompleted);
                    break;
                case 132:
                    this.MainContentGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 133:
                    this.InfoPanelRow = (global::System.Windows.Controls.RowDefinition)target;
                    break;
                case 134:
                    this.ScanSessionGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 135:
                    this.ColumnsGrid = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)target;
                    this.ColumnsGrid.SelectionChanged += new global::System.EventHandler<Syncfusion.UI.Xaml.Grid.GridSelectionChangedEventArgs>(this.OnSelectionChanged);
                    break;
                case 136:
                    this.ResultsContextMenuItem = (global::System.Windows.Controls.MenuItem)target;
                    break;
                case 137:
                    ((global::System.Windows.Controls.GridSplitter)target).DragDelta += new global::System.Windows.Controls.Primitives.DragDeltaEventHandler(this.OnInfoPanelDragDelta);
                    ((global::System.Windows.Controls.GridSplitter)target).DragCompleted += new global::System.Windows.Controls.Primitives.DragCompletedEventHandler(this.OnInfoPanelDragCompleted);
                    break;
                case 138:
                    this.ResultsGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 139:
                    this.ResultsToggleA = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 140:
                    this.ResultsToggleB = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 141:
                    this.ResultsToggleC = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 142:
                    this.ResultsToggleD = (global::Spectrum.Views.PanelToggle)target;
                    break;
                case 143:
                    this.ProgressGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 144:
                    this.ProgressBar = (global::System.Windows.Controls.ProgressBar)target;
                    break;
                case 145:
                    this.ProgressHost = (global::Spectrum.Views.DraggableTabControl)target;
                    break;
                case 146:
                    this.ProgressSplitter = (global::System.Windows.Controls.GridSplitter)target;
                    this.ProgressSplitter.DragDelta += new global::System.Windows.Controls.Primitives.DragDeltaEventHandler(this.OnSettingsPanelDragDelta);
                    this.ProgressSplitter.DragCompleted += new global::System.Windows.Controls.Primitives.DragCompletedEventHandler(this.OnSettingsPanelDragCompleted);
                    break;
                case 147:
                    this.DetailsGrid = (global::System.Windows.Controls.Grid)target;
                    this.DetailsGrid.SizeChanged += new global::System.Windows.SizeChangedEventHandler(this.OnLayoutSizeChanged);
                    break;
                case 148:
                    this.SettingsExpander = (global::System.Windows.Controls.Expander)target;
                    this.SettingsExpander.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnSettingsExpanderChanged);
                    this.SettingsExpander.Expanded += new global::System.Windows.RoutedEventHandler(this.OnSettingsExpanderChanged);
                    break;
                case 149:
                    this.SettingsGridA = (global::System.Windows.Controls.Grid)target;
                    break;
                case 150:
                    this.DetailLabelA = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 151:
                    this.DetailComboA = (global::System.Windows.Controls.ComboBox)target;
                    this.DetailComboA.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnZoomChanged);
                    break;
                case 152:
                    this.SettingsGridB = (global::System.Windows.Controls.Grid)target;
                    break;
                case 153:
                    this.DetailLabelB = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 154:
                    this.DetailComboB = (global::System.Windows.Controls.ComboBox)target;
                    this.DetailComboB.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnUnreachableComboChanged);
                    break;
                case 155:
                    this.SettingsGridC = (global::System.Windows.Controls.Grid)target;
                    break;
                case 156:
                    this.DetailLabelC = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 157:
                    this.DetailComboC = (global::System.Windows.Controls.ComboBox)target;
                    this.DetailComboC.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnUnreachableComboChanged);
                    break;
                case 158:
                    this.SettingsGridD = (global::System.Windows.Controls.Grid)target;
                    break;
                case 159:
                    this.DetailLabelD = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 160:
                    this.DetailComboD = (global::System.Windows.Controls.ComboBox)target;
                    this.DetailComboD.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnUnreachableComboChanged);
                    break;
                case 161:
                    this.SettingsGridE = (global::System.Windows.Controls.Grid)target;
                    break;
                case 162:
                    this.DetailLabelE = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 163:
                    this.DetailBorderA = (global::System.Windows.Controls.Border)target;
                    break;
                case 164:
                    this.SettingsTextA = (global::System.Windows.Controls.TextBox)target;
                    this.SettingsTextA.TextChanged += new global::System.Windows.Controls.TextChangedEventHandler(this.OnRegExMacGroupingChanged);
                    break;
                case 165:
                    this.SettingsGridF = (global::System.Windows.Controls.Grid)target;
                    break;
                case 166:
                    this.DetailLabelF = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 167:
                    this.DetailBorderB = (global::System.Windows.Controls.Border)target;
                    break;
                case 168:
                    this.SettingsTextB = (global::System.Windows.Controls.TextBox)target;
                    this.SettingsTextB.TextChanged += new global::System.Windows.Controls.TextChangedEventHandler(this.OnHiddenSsidsTextChanged);
                    break;
                case 169:
                    this.SettingsGridG = (global::System.Windows.Controls.Grid)target;
                    break;
                case 170:
                    this.DetailLabelG = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 171:
                    this.DetailComboE = (global::System.Windows.Controls.ComboBox)target;
                    this.DetailComboE.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnScanIntervalChanged);
                    break;
                case 172:
                    this.DetailBorderC = (global::System.Windows.Controls.Border)target;
                    break;
                case 173:
                    this.SettingsCheck = (global::System.Windows.Controls.CheckBox)target;
                    this.SettingsCheck.Checked += new global::System.Windows.RoutedEventHandler(this.OnShowHeaderToolTipsChanged);
                    this.SettingsCheck.Unchecked += new global::System.Windows.RoutedEventHandler(this.OnShowHeaderToolTipsChanged);
                    break;
                case 174:
                    this.SettingsExpanderB = (global::System.Windows.Controls.Expander)target;
                    this.SettingsExpanderB.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnSettingsExpanderChanged);
                    this.SettingsExpanderB.Expanded += new global::System.Windows.RoutedEventHandler(this.OnSettingsExpanderChanged);
                    break;
                case 175:
                    this.SettingsComboF = (global::System.Windows.Controls.ComboBox)target;
                    this.SettingsComboF.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnColumnSelectorSortChanged);
                    break;
                case 176:
                    this.NetworkListView = (global::System.Windows.Controls.ListView)target;
                    break;
                case 177:
                    this.SettingsExpanderC = (global::System.Windows.Controls.Expander)target;
                    this.SettingsExpanderC.Collapsed += new global::System.Windows.RoutedEventHandler(this.OnSettingsExpanderChanged);
                    this.SettingsExpanderC.Expanded += new global::System.Windows.RoutedEventHandler(this.OnSettingsExpanderChanged);
                    break;
                case 178:
                    this.SettingsBorderD = (global::System.Windows.Controls.Border)target;
                    break;
                case 179:
                    this.SettingsLabelH = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 180:
                    this.SettingsComboG = (global::System.Windows.Controls.ComboBox)target;
                    this.SettingsComboG.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThemeColorChanged);
                    break;
                case 181:
                    this.SettingsLabelI = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 182:
                    this.SettingsComboH = (global::System.Windows.Controls.ComboBox)target;
                    this.SettingsComboH.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThemeColorChanged);
                    break;
                case 183:
                    this.SettingsLabelJ = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 184:
                    this.SettingsComboI = (global::System.Windows.Controls.ComboBox)target;
                    this.SettingsComboI.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThemeColorChanged);
                    break;
                case 185:
                    this.SettingsGridH = (global::System.Windows.Controls.Grid)target;
                    break;
                case 186:
                    this.SettingsLabelK = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 187:
                    this.SettingsComboJ = (global::System.Windows.Controls.ComboBox)target;
                    this.SettingsComboJ.SelectionChanged += new global::System.Windows.Controls.SelectionChangedEventHandler(this.OnThemeColorChanged);
                    break;
                case 188:
                    this.InfoGrid = (global::System.Windows.Controls.Grid)target;
                    break;
                case 189:
                    this.InfoLabelA = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 190:
                    this.InfoLabelB = (global::System.Windows.Controls.TextBlock)target;
                    break;
                case 191:
                    this.InfoButton = (global::System.Windows.Controls.Button)target;
                    this.InfoButton.Click += new global::System.Windows.RoutedEventHandler(this.OnPlaceholderClick);
                    break;
                default:
                    this.isComponentLoaded = true;
                    break;
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
          ((global::System.Windows.Controls.ScrollViewer)(target)).Initialized += new global::System.EventHandler(this.OnScrollViewerLoaded);
                    break;
                case 2:
                    ((global::Syncfusion.UI.Xaml.Grid.VisualContainer)(target)).Initialized += new global::System.EventHandler(this.OnGridLoaded);
                    break;
                case 3:
                    ((global::System.Windows.Controls.Button)(target)).Click += new global::System.Windows.RoutedEventHandler(this.OnSelectBandPreset);
                    break;
                case 4:
                    ((global::System.Windows.Controls.Button)(target)).Click += new global::System.Windows.RoutedEventHandler(this.OnToggleFilterPreset);
                    break;
                case 5:
                    ((global::System.Windows.Controls.CheckBox)(target)).Checked += new global::System.Windows.RoutedEventHandler(this.OnColumnVisibilityToggled);
                    ((global::System.Windows.Controls.CheckBox)(target)).Unchecked += new global::System.Windows.RoutedEventHandler(this.OnColumnVisibilityToggled);
                    break;
                case 6:
                    ((global::System.Windows.Controls.Border)(target)).MouseLeftButtonDown += new global::System.Windows.Input.MouseButtonEventHandler(this.ForwardMouseButton);
                    ((global::System.Windows.Controls.Border)(target)).MouseMove += new global::System.Windows.Input.MouseEventHandler(this.ForwardMouseMove);
                    ((global::System.Windows.Controls.Border)(target)).DragOver += new global::System.Windows.DragEventHandler(this.ForwardDragEvent);
                    break;
            }
        }

#endif

        private void WireUpScanHandlers()
        {
          if (!this.TryAttachCallbacks(!WinFiApp.PrefetchRequested))
            this.ShowScanningStatus();
          else
            this.ResetFilters();
          WinFiApp.GetViewState().AddCurrentChanged(new InterfaceListViewModel.CurrentChangedHandler(_ => this.ApplyVisibilityRules()));
          WinFiApp.GetViewState().AddGuidRemoved(new InterfaceListViewModel.GuidRemovedHandler(_ => this.ResetFilters()));
          WinFiApp.GetViewState().AddGuidAdded(new InterfaceListViewModel.GuidAddedHandler(_ => this.RefreshScanIfActive()));
          WinFiApp.AddConnectionChanged(new WinFiApp.ConnectionChangedHandler(this.SetScanningState));
          if (!WinFiApp.PrefetchRequested)
            return;
          WinFiApp.SetActive(true);
        }

        private void OpenScanFile()
        {
            this.StartReplay(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName);
        }

        private void RefreshScanFile()
        {
            this.StartReplay(WinFiApp.GetSettingsHost().GetSettings().Scan.FileName);
        }

        private void UpdateInfoPanelVisibility()
        {
            if (WinFiApp.GetSettingsHost().GetSettings().Layout.Analyzer.InfoPanel.height >= this.MainContentGrid.ActualHeight - 50.0)
            {
                this.ResultsToggleB.Visibility = Visibility.Collapsed;
                this.ResultsToggleC.Visibility = Visibility.Visible;
            }
            else
            {
                this.ResultsToggleB.Visibility = Visibility.Visible;
                this.ResultsToggleC.Visibility = Visibility.Collapsed;
            }
        }

        private void ShowConnectingStatus()
        {
            this.SetInterfaceState(ResourceStrings.GetString(1626806320));
        }

        private void ShowScanningStatus2()
        {
            this.SetInterfaceState(ResourceStrings.GetString(1626806273));
        }

        private void ShowReadyStatus()
        {
            this.SetInterfaceState(ResourceStrings.GetString(1626818053));
        }

        private void ShowErrorStatus()
        {
            this.SetInterfaceState(ResourceStrings.GetString(1626796549));
        }

        private void ShowIdleStatus()
        {
            this.SetInterfaceState(ResourceStrings.GetString(1626807135));
        }

        private void ResetScanView()
        {
          ZoomSlider.Visibility = Visibility.Visible;
          EventsEnabled = false;
          this.ChannelChartHost.SelectedIndex = -1;
          this.ChannelChartHost.SelectedIndex = 0;
          EventsEnabled = true;
          this.RefreshScanIndex();
          this.SetInterfaceState(ResourceStrings.GetString(1626818053));
        }

        private void ShowCompletedStatus()
        {
            this.SetInterfaceState(ResourceStrings.GetString(1626807135));
        }

        private void ResetAndShowReadyStatus()
        {
          this.RefreshScanIndex();
          this.SetInterfaceState(ResourceStrings.GetString(1626818053));
        }

        private void ResetSessionCount()
        {
          this.RefreshScanIndex();
          statusBars.SessionStatusBar.Session_Count = ResourceStrings.GetString(1626796329);
          this.SetInterfaceState(ResourceStrings.GetString(1626807135));
        }

        private void ShowStoppedStatus()
        {
            this.SetInterfaceState(ResourceStrings.GetString(1626796567));
        }

        private void ShowFirstMessageDialog()
        {
            this.SetInterfaceState(ResourceStrings.GetString(1626796620));
            new MessageDialog(DialogStyle.Warning, ResourceStrings.GetString(1626796321), ResourceStrings.GetString(1626796296))
            {
                Owner = MainWindow2.GetCurrent()
            }.ShowDialog();
        }

        private void ShowSecondMessageDialog()
        {
            this.SetInterfaceState(ResourceStrings.GetString(1626796620));
            new MessageDialog(DialogStyle.Warning, ResourceStrings.GetString(1626796387), ResourceStrings.GetString(1626796363))
            {
                Owner = MainWindow2.GetCurrent()
            }.ShowDialog();
        }

        private void LoadThemeColorSelections()
        {
            this.SettingsComboG.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Selection;
            this.SettingsComboH.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Font_Connected;
            this.SettingsComboI.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Font_Available;
            this.SettingsComboJ.SelectedIndex = WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Font_Unreachable;
        }
    }
}
