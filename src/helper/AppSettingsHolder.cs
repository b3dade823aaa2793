using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WinFi.Provider;

namespace WinFi.helper
{
    [Serializable]
    public class AppSettingsHolder
    {
        public AppSettingsHolder() { }
        public string VendorVersion { get; set; }
        public string MacAgesVersion { get; set; }
        public string ToolTipsVersion { get; set; }
        public string HiddenSsidsText { get; set; }
        public Layout Layout { get; set; }
        public ViewProfiles Profiles { get; set; }
        public Visuals Visuals { get; set; }
        public Graphs Graphs { get; set; }
        public ScanSettings Scan { get; set; }
        public ArchiveSettings Archive { get; set; }
        public PrefetcherSettings Prefetcher { get; set; }
        public PCAPSupport PCAPSupport { get; set; }
        public LastFileSettings LastFileSettings { get; set; }
        public List<SSH_Config> SSHConfigs { get; set; }
        public bool UpdateAvailable { get; set; }
        public int UpdateInterval { get; set; }
        public DateTime LastUpdateTime { get; set; }
        /// <summary>Where the update check reads the latest version; empty: no check.</summary>
        public string UpdateAddress { get; set; }
        public bool ProviderPiAutoScan { get; set; }
        public bool Reset { get; set; }
        public int LastEdition { get; set; }
        public int DesiredEdition { get; set; }
        public int Zoom { get; set; }
    }

    [Serializable]
    public class AnalyzerLayout
    {
        public AnalyzerLayout() { }
        public bool ShowSearchBox { get; set; }
        public bool StatusBarHidden { get; set; }
        public FilterPanelLayout FilterPanel { get; set; }
        public SettingsPanelLayout SettingsPanel { get; set; }
        public InfosLayout InfoPanel { get; set; }
        public InfosLayout LastKnownGood_InfoPanel { get; set; }
    }

    [Serializable]
    public class FilterPanelLayout
    {
        public FilterPanelLayout() { }
        public bool Visibility { get; set; }
        public double width { get; set; }
        public bool Expander_Filter_Characteristics { get; set; }
        public bool Expander_Filter_Characteristics_RSSI { get; set; }
        public bool Expander_Filter_Characteristics_SNR { get; set; }
        public bool Expander_Filter_Characteristics_Signal { get; set; }
        public bool Expander_Filter_Characteristics_ChannelUtilization { get; set; }
        public bool Expander_Filter_Data { get; set; }
        public bool Expander_Filter_Data_Networks { get; set; }
        public bool Expander_Filter_Data_SSID { get; set; }
        public bool Expander_Filter_Data_Vendor { get; set; }
        public bool Expander_Filter_Data_802_11 { get; set; }
        public bool Expander_Filter_Data_Channel { get; set; }
        public bool Expander_Filter_Data_ChannelWidth { get; set; }
        public bool Expander_Filter_Data_Security { get; set; }
        public bool Expander_Filter_Data_AccessPoints { get; set; }
        public bool Expander_Filter_Threshold { get; set; }
    }

    /// <summary>The network list's settings in a view profile.</summary>
    [Serializable]
    public class DataGrid
    {
        public DataGrid() { }
        public int FrozenColumns { get; set; }
        public int UnreachableTimeout { get; set; }
        public int UnreachableCounter { get; set; }
        public int ColumnSelectorSort { get; set; }
        public string RegExMacGrouping { get; set; }
        public ObservableCollection<WinFiDataGridColumn> Columns { get; set; }
        public bool ShowHeaderToolTips { get; set; }
        public ObservableCollection<string> Grouping { get; set; }
        public ObservableCollection<Sorting> Sorting { get; set; }
    }

    [Serializable]
    public class FilterSettings
    {
        public FilterSettings() { }
        public int TextFilterType { get; set; }
        public string TextFilterValue { get; set; }
        public Threshold[] Thresholds { get; set; }
        public bool open_networks { get; set; }
        public bool secured_networks { get; set; }
        public bool hidden_networks { get; set; }
        public bool unreachable_networks { get; set; }
        public bool band_24 { get; set; }
        public bool band_5 { get; set; }
        public bool band_6 { get; set; }
        public bool excellent_RSSI { get; set; }
        public bool good_RSSI { get; set; }
        public bool weak_RSSI { get; set; }
        public bool poor_RSSI { get; set; }
        public bool excellent_SNR { get; set; }
        public bool good_SNR { get; set; }
        public bool weak_SNR { get; set; }
        public bool poor_SNR { get; set; }
        public bool excellent_Signal { get; set; }
        public bool good_Signal { get; set; }
        public bool weak_Signal { get; set; }
        public bool poor_Signal { get; set; }
        public bool excellent_ChannelUtilization { get; set; }
        public bool good_ChannelUtilization { get; set; }
        public bool weak_ChannelUtilization { get; set; }
        public bool poor_ChannelUtilization { get; set; }
    }

    [Serializable]
    public class Graphs
    {
        public Graphs() { }
        public SpectrumGraphSettings Spectrum { get; set; }
        public DashboardGraphSettings Dashboard { get; set; }
        public DetailsSignalGraphSettings DetailsSignals { get; set; }
    }

    [Serializable]
    public class DashboardGraphSettings
    {
        public DashboardGraphSettings() { }
        public int Colors { get; set; }
        public int DashboardType { get; set; }
        public int SignalType { get; set; }
    }

    [Serializable]
    public class DetailsSignalGraphSettings
    {
        public DetailsSignalGraphSettings() { }
        public int Colors { get; set; }
    }

    [Serializable]
    public class ArchiveSettings
    {
        public ArchiveSettings() { }
        public bool HDD { get; set; }
        public bool ZIP { get; set; }
    }

    public enum AnalyzerMode
    {
        Stopped,
        Scanning,
        Replay
    }
}

namespace WinFi.Provider
{
    /// <summary>A remote capture device reached over SSH.</summary>
    [Serializable]
    public class SSH_Config
    {
        public SSH_Config() { }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Guid { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string SshCommand_SetMonitorMode { get; set; }
        public string SshCommand_ChangeChannel { get; set; }
        public string SshCommand_StartCapture { get; set; }
        public string SshCommand_StopCapture { get; set; }
        public int ChannelStayTime { get; set; }
        public List<int> Channels { get; set; }
        public bool AutoDetected { get; set; }
        public bool Ruckus { get; set; }
    }
}

/// <summary>
/// Size limits of one grid column: MinWidth is kept as the height, MaxWidth as the left.
/// </summary>
[Serializable]
public class WindowLayout
{
    private double height;
    private double left;

    public double Width { get; set; }

    public double GetHeight() { return height; }

    public void SetHeight(double value) { height = value; }

    public double GetLeft() { return left; }

    public void SetLeft(double value) { left = value; }
}
