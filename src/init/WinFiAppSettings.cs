using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi.helper;

public static class SettingsDefaults
{

    public static ObservableCollection<WinFiTab> DefaultTabs = new ObservableCollection<WinFiTab>
    {
        new WinFiTab{ Name= "Network List",  Url="/frameworks/AnalyzerFramework/controls/NetworkList",             Icon = new WinFiIcon()
        {
            Width = 16,
            Height = 16,
            PathGeometry = IconGeometries.wifi
        } },
        new WinFiTab{ Name= "Details",       Url="/frameworks/AnalyzerFramework/controls/NetworkDetails",          Icon = new WinFiIcon()
        {
            Width = 16,
            Height = 16,
            PathGeometry = IconGeometries.antenna
        } },
        new WinFiTab{ Name= "Spectrum",      Url="/frameworks/AnalyzerFramework/controls/SpectrumView",            Icon = new WinFiIcon()
        {
            Width = 24,
            Height = 16,
            PathGeometry = IconGeometries.Spectrum
        } },
        new WinFiTab{ Name= "Dashboards",    Url="/frameworks/AnalyzerFramework/controls/Dasboard",               Icon = new WinFiIcon()
        {
            Width = 16,
            Height = 16,
            PathGeometry = IconGeometries.dashoard
        } },
        new WinFiTab{ Name= "SSIDs",        Url="/frameworks/AnalyzerFramework/controls/SSIDs",                 Icon = new WinFiIcon()
        {
            Width = 16,
            Height = 16,
            PathGeometry = IconGeometries.SSIDs
        } },
        new WinFiTab{ Name= "DHCP",         Url="/frameworks/DHCPFramework/DHCP",              Icon = new WinFiIcon()
        {
            Width = 16,
            Height = 16,
            PathGeometry = IconGeometries.DHCP
        } } };

    public static ObservableCollection<WinFiTab> BuildTabs()
    {
        ObservableCollection<WinFiTab> tabs = new ObservableCollection<WinFiTab>
        {
                new WinFiTab{ Name= "",              Url="/frameworks/ToolBar/ToolBarFramework",             Icon = new WinFiIcon()
                {
                    Width = 16,
                    Height = 16,
                    PathGeometry = IconGeometries.Toolbox
                } },
                new WinFiTab{ Name= "Analyzer",              Url="/frameworks/AnalyzerFramework/AnalyzerFramework", Icon = new WinFiIcon()
                {
                    Width = 22,
                    Height = 16,
                    PathGeometry = IconGeometries.Analyzer
                } },
        };

        if (WinFiApp.DebugMode)
        {
            tabs.Add(new WinFiTab{ Name= "Debug",              Url="/frameworks/Debug/Debug",             Icon = new WinFiIcon()
            {
                Width = 16,
                Height = 16,
                PathGeometry = IconGeometries.Debug
            } });
        }
        return tabs;
    }

    public static AppSettingsHolder CreateDefaultSettings(double FontSize)
    {
        AppSettingsHolder appSettingsHolder = new AppSettingsHolder();
        appSettingsHolder.VendorVersion = "";
        appSettingsHolder.MacAgesVersion = "";
        appSettingsHolder.ToolTipsVersion = "";
        appSettingsHolder.HiddenSsidsText = "";

        appSettingsHolder.Layout = CreateLayout(FontSize);
        appSettingsHolder.Profiles = CreateViewProfiles(FontSize);
        appSettingsHolder.Visuals = CreateVisuals();
        appSettingsHolder.Graphs = CreateGraphs();
        appSettingsHolder.Scan = CreateScanSettings();
        appSettingsHolder.Archive = CreateArchiveSettings();
        appSettingsHolder.Prefetcher = CreatePrefetcherSettings();

        appSettingsHolder.UpdateAvailable = false;
        appSettingsHolder.UpdateInterval = 2;
        appSettingsHolder.LastUpdateTime = DateTime.Now;
        appSettingsHolder.ProviderPiAutoScan = false;

        appSettingsHolder.Reset = false;
        appSettingsHolder.LastEdition = -1;
        appSettingsHolder.DesiredEdition = -1;
        appSettingsHolder.Zoom = 5;

        appSettingsHolder.PCAPSupport = CreatePcapSupport();
        return appSettingsHolder;
    }
    public static Layout CreateLayout(double FontSize)
    {
        Layout layout = new Layout();
        try
        {
            layout = new Layout();
            layout.Tab = "Analyzer";
            layout.FontSize = FontSize;

            layout.ToolWindow_Analyzer = new WinFi_Window
            {
                CurrentTab = "Network List",
                WindowState = new WindowState(),
                Tabs = DefaultTabs
            };

            layout.Window_Main = new WinFi_Window
            {
                CurrentTab = "Analyzer",
                WindowState = new WindowState { isOpen = true, maximized = false, width = 0, height = 0, left = 0, top = 0 },
                Tabs = BuildTabs()
            };

            layout.ExternalToolWindows_Analyzer = new List<WinFi_Window>();
            layout.Window_Main_External = new List<WinFi_Window>();

            layout.Analyzer = new AnalyzerLayout();
            layout.Analyzer.ShowSearchBox = false;
            layout.Analyzer.StatusBarHidden = false;
            layout.Analyzer.FilterPanel = new FilterPanelLayout { Visibility = false, width = 165,
                                              Expander_Filter_Characteristics = false,
                                              Expander_Filter_Data_Networks = false,
                                              Expander_Filter_Characteristics_RSSI = false,
                                              Expander_Filter_Characteristics_SNR = false,
                                              Expander_Filter_Characteristics_Signal = false,
                                              Expander_Filter_Characteristics_ChannelUtilization = false,
                                              Expander_Filter_Data = false,
                                              Expander_Filter_Data_SSID = false,
                                              Expander_Filter_Data_Vendor = false,
                                              Expander_Filter_Data_802_11 = false,
                                              Expander_Filter_Data_Channel = false,
                                              Expander_Filter_Data_ChannelWidth = false,
                                              Expander_Filter_Data_Security = false,
                                              Expander_Filter_Data_AccessPoints = false,
                                              Expander_Filter_Threshold = false
                                          };
            layout.Analyzer.SettingsPanel = new SettingsPanelLayout { Visibility = false, width = 180,
                                              Expander_Settings_Visuals = false,
                                              Expander_Settings_Visuals_Theme = false,
                                              Expander_Settings_NetworkList = false,
                                              Expander_Settings_NetworkList_Columns = false,
                                              Expander_Settings_Profiles = false
            };
            layout.Analyzer.InfoPanel = new InfosLayout() { Visibility = true, height = 165, oldHeight = 165, Section = 2, NotesMode = 1 };


        } catch ( Exception ex)
        {

        }
        return layout;
    }

    public static ViewProfiles CreateViewProfiles(double FontSize)
    {
        ViewProfiles viewProfiles = new ViewProfiles();
        ViewProfile viewProfile;
        try
        {
            viewProfiles.AutoSave = true;
            viewProfiles.NewMode = 0;
            viewProfiles.Profiles = new List<ViewProfile>();
            viewProfiles.CurrentProfile = 0;

            //Create Default Profile
            viewProfile = new ViewProfile();
            viewProfile.Name = "(Default)";
            viewProfile.DataGrid = CreateDataGridSettings(FontSize);
            viewProfile.Filter = CreateFilterSettings();

            viewProfiles.Profiles.Add(viewProfile);

        } catch ( Exception ex)
        {

        }
        return viewProfiles;
    }

    public static DataGrid CreateDataGridSettings(double FontSize)
    {
        DataGrid dataGrid = new DataGrid();
        try
        {
            dataGrid.FrozenColumns = 0;
            dataGrid.UnreachableTimeout = 1;
            dataGrid.UnreachableCounter = 5;
            dataGrid.RegExMacGrouping = "(([0-9a-f]{2}[:-][0-9a-f]{2}[:-][0-9a-f]{2}[:-])[0-9a-f]{2}[:-][0-9a-f]{2}[:-][0-9a-f]{2}[:-])";
            dataGrid.Columns = CreateDataGridColumns(FontSize);
            dataGrid.ColumnSelectorSort = 0;
            dataGrid.ShowHeaderToolTips = true;

        }
        catch(Exception ex) { }

        return dataGrid;
    }

    public static FilterSettings CreateFilterSettings()
    {
        FilterSettings filterSettings = new FilterSettings();
        Threshold[] Thresholds;
        try
        {
            Thresholds = new Threshold[4];
            Thresholds[0] = new Threshold { Excellent_Start = 50, Good_Start = 50, Good_End = 67, Weak_Start = 67, Weak_End = 75, Poor_Start = 75 };
            Thresholds[1] = new Threshold { Excellent_Start = 30, Good_Start = 30, Good_End = 25, Weak_Start = 25, Weak_End = 20, Poor_Start = 20 };
            Thresholds[2] = new Threshold { Excellent_Start = 90, Good_Start = 90, Good_End = 50, Weak_Start = 50, Weak_End = 20, Poor_Start = 20 };
            Thresholds[3] = new Threshold { Excellent_Start = 20, Good_Start = 20, Good_End = 50, Weak_Start = 50, Weak_End = 65, Poor_Start = 65 };
            filterSettings = new FilterSettings
            {
                Thresholds = Thresholds,
                open_networks = true,
                secured_networks = true,
                hidden_networks = true,
                unreachable_networks = true,
                band_24 = true,
                band_5 = true,
                band_6 = true,
                excellent_RSSI = true,
                good_RSSI = true,
                weak_RSSI = true,
                poor_RSSI = true,
                excellent_SNR = true,
                good_SNR = true,
                weak_SNR = true,
                poor_SNR = true,
                excellent_Signal = true,
                good_Signal = true,
                weak_Signal = true,
                poor_Signal = true,
                excellent_ChannelUtilization = true,
                good_ChannelUtilization = true,
                weak_ChannelUtilization = true,
                poor_ChannelUtilization = true,
            };

        } catch ( Exception ex)
        {

        }
        return filterSettings;
    }

    public static Visuals CreateVisuals()
    {
        Visuals visuals = new Visuals();
        ThemeColors[] themeColors;
        try
        {
            themeColors = new ThemeColors[2];
            themeColors[0] = new ThemeColors
            {
                PrimaryAccent = 103,
                Selection = 79,
                RSSI = 201,
                SNR = 117,
                SignalQuality = 159,
                ChannelUtilization = 131,
                Font_Connected = 201,
                Font_Available = 236,
                Font_Unreachable = 239,
                Color_Acrylic = 253,
                Transperency_Acrylic = 75,
                Color_HighLight = 240,
            };

            themeColors[1] = new ThemeColors
            {
                PrimaryAccent = 105,
                Selection = 72,
                RSSI = 209,
                SNR = 125,
                SignalQuality = 97,
                ChannelUtilization = 139,
                Font_Connected = 205,
                Font_Available = 254,
                Font_Unreachable = 240,
                Color_Acrylic = 253,
                Transperency_Acrylic = 75,
                Color_HighLight = 240,
            };

            visuals = new Visuals
            {
                Theme = 0,
                Colors = themeColors,
            };
        } catch (Exception ex)
        {

        }
        return visuals;
    }

    public static Graphs CreateGraphs ()
    {
        Graphs graph = new Graphs();
        try
        {

            graph.Spectrum = new SpectrumGraphSettings
            {
                is3D = false,
                SignalType = 0,
                CaptionType = 1,
                AutoHideUNIIs = true,
                Caption_CoChannels = false,
                Caption_OverlappingChannels = false,
                Caption_Others = false
            };

            graph.Dashboard = new DashboardGraphSettings
            {
                Colors = 0,
                DashboardType = 2,
                SignalType = 0
            };

            graph.DetailsSignals = new DetailsSignalGraphSettings
            {
                Colors = 0
            };

        }
        catch (Exception ex) { }
        return graph;
    }

    public static ScanSettings CreateScanSettings()
    {
        ScanSettings scanSettings = new ScanSettings();
        try
        {
            scanSettings.Mode = AnalyzerMode.Scanning;
            scanSettings.FileName = string.Empty;
            scanSettings.InterfaceGuid = string.Empty;
            scanSettings.ScanInterval = 5;

        } catch ( Exception ex)
        {

        }
        return scanSettings;
    }

    public static PCAPSupport CreatePcapSupport()
    {
        PCAPSupport pCAPSupport = new PCAPSupport();
        try
        {
            pCAPSupport.BSSEntry = false;

        } catch ( Exception ex ) { }
        return pCAPSupport;
    }


    public static ArchiveSettings CreateArchiveSettings()
    {
        ArchiveSettings archiveSettings = new ArchiveSettings();
        try
        {
            archiveSettings.HDD = true;
            archiveSettings.ZIP = false;

        } catch ( Exception ex)
        {

        }
        return archiveSettings;
    }

    public static ObservableCollection<WinFiDataGridColumn> CreateDataGridColumns(double FontSize)
    {
        ObservableCollection<WinFiDataGridColumn> columns = new ObservableCollection<WinFiDataGridColumn>();
        Dictionary<string, WindowLayout> CollectionWidth;

         int arrayit = 1;
         try
         {
             //Creation of Columns
             CollectionWidth = CreateColumnSizes()[FontSize].GetEntries();
             arrayit = 1;
             columns.Add(new WinFiDataGridColumn  {  ID = "SSID", DisplayIndex = arrayit, Header = "SSID", MenuText = "SSID", Width = CollectionWidth["SSID"].Width, MinWidth = CollectionWidth["SSID"].GetHeight(), MaxWidth = CollectionWidth["SSID"].GetLeft(), SortMemberPath = "SSID", CellTemplate = "SSID", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SSIDToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ChannelUtilizationStatic", DisplayIndex = arrayit, Header = "Utilz", MenuText = "Channel Utilization", Width = CollectionWidth["ChannelUtilizationStatic"].Width, MinWidth = CollectionWidth["ChannelUtilizationStatic"].GetHeight(), MaxWidth = CollectionWidth["ChannelUtilizationStatic"].GetLeft(), SortMemberPath = "ChannelUtilizationStatic", CellTemplate = "ChannelUtilizationStatic", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelUtilizationStaticToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ChannelUtilizationPercent", DisplayIndex = arrayit, Header = "Channel Utilization as %", MenuText = "Channel Utilization as %", Width = CollectionWidth["ChannelUtilizationPercent"].Width, MinWidth = CollectionWidth["ChannelUtilizationPercent"].GetHeight(), MaxWidth = CollectionWidth["ChannelUtilizationPercent"].GetLeft(), SortMemberPath = "ChannelUtilizationPercent", CellTemplate = "ChannelUtilizationPercent", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelUtilizationPercentToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ClientCount", DisplayIndex = arrayit, Header = "Client Count", MenuText = "Client Count", Width = CollectionWidth["ClientCount"].Width, MinWidth = CollectionWidth["ClientCount"].GetHeight(), MaxWidth = CollectionWidth["ClientCount"].GetLeft(), SortMemberPath = "ClientCount", CellTemplate = "ClientCount", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ClientCountToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ClientCountAsMax", DisplayIndex = arrayit, Header = "Client Count as Max", MenuText = "Client Count as Max", Width = CollectionWidth["ClientCountAsMax"].Width, MinWidth = CollectionWidth["ClientCountAsMax"].GetHeight(), MaxWidth = CollectionWidth["ClientCountAsMax"].GetLeft(), SortMemberPath = "ClientCountAsMax", CellTemplate = "ClientCountAsMax", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ClientCountAsMaxToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Vendor", DisplayIndex = arrayit, Header = "Vendor", MenuText = "Vendor", Width = CollectionWidth["Vendor"].Width, MinWidth = CollectionWidth["Vendor"].GetHeight(), MaxWidth = CollectionWidth["Vendor"].GetLeft(), SortMemberPath = "Vendor", CellTemplate = "Vendor", HeaderStyle = "DefaultHeader", ToolTipTemplate = "VendorToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ChannelCenterFrequency", DisplayIndex = arrayit, Header = "Chan (C)", MenuText = "Channel Center", Width = CollectionWidth["ChannelCenterFrequency"].Width, MinWidth = CollectionWidth["ChannelCenterFrequency"].GetHeight(), MaxWidth = CollectionWidth["ChannelCenterFrequency"].GetLeft(), SortMemberPath = "ChannelCenterFrequency", CellTemplate = "ChannelCenterFrequency", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelCenterFrequencyToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ChannelCenterStatic", DisplayIndex = arrayit, Header = "ChannelCenterFrequency", MenuText = "Channel (static)", Width = CollectionWidth["ChannelCenterStatic"].Width, MinWidth = CollectionWidth["ChannelCenterStatic"].GetHeight(), MaxWidth = CollectionWidth["ChannelCenterStatic"].GetLeft(), SortMemberPath = "ChannelCenterFrequency", CellTemplate = "ChannelCenterStatic", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelCenterStaticToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "PrimaryChannel", DisplayIndex = arrayit, Header = "Primary", MenuText = "Primary", Width = CollectionWidth["PrimaryChannel"].Width, MinWidth = CollectionWidth["PrimaryChannel"].GetHeight(), MaxWidth = CollectionWidth["PrimaryChannel"].GetLeft(), SortMemberPath = "PrimaryChannel", CellTemplate = "PrimaryChannel", HeaderStyle = "DefaultHeader", ToolTipTemplate = "PrimaryChannelToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "PrimaryChannelCenter", DisplayIndex = arrayit, Header = "Primary Center", MenuText = "Primary Center", Width = CollectionWidth["PrimaryChannelCenter"].Width, MinWidth = CollectionWidth["PrimaryChannelCenter"].GetHeight(), MaxWidth = CollectionWidth["PrimaryChannelCenter"].GetLeft(), SortMemberPath = "PrimaryChannelCenter", CellTemplate = "PrimaryChannelCenter", HeaderStyle = "DefaultHeader", ToolTipTemplate = "PrimaryChannelCenterToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ChannelWidth", DisplayIndex = arrayit, Header = "Channel Width", MenuText = "Channel Width", Width = CollectionWidth["ChannelWidth"].Width, MinWidth = CollectionWidth["ChannelWidth"].GetHeight(), MaxWidth = CollectionWidth["ChannelWidth"].GetLeft(), SortMemberPath = "ChannelWidth", CellTemplate = "ChannelWidth", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelWidthToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "BSSID", DisplayIndex = arrayit, Header = "BSSID (A)", MenuText = "BSSID", Width = CollectionWidth["BSSID"].Width, MinWidth = CollectionWidth["BSSID"].GetHeight(), MaxWidth = CollectionWidth["BSSID"].GetLeft(), SortMemberPath = "BSSID", CellTemplate = "BSSIDTemplate", HeaderStyle = "DefaultHeader", ToolTipTemplate = "BSSIDToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "BSSID_HEX", DisplayIndex = arrayit, Header = "BSSID (A)", MenuText = "BSSID (HEX)", Width = CollectionWidth["BSSID_HEX"].Width, MinWidth = CollectionWidth["BSSID_HEX"].GetHeight(), MaxWidth = CollectionWidth["BSSID_HEX"].GetLeft(), SortMemberPath = "BSSID", CellTemplate = "BSSIDHEXTemplate", HeaderStyle = "DefaultHeader", ToolTipTemplate = "BSSIDHEXToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Phy", DisplayIndex = arrayit, Header = "PHY", MenuText = "802.11", Width = CollectionWidth["Phy"].Width, MinWidth = CollectionWidth["Phy"].GetHeight(), MaxWidth = CollectionWidth["Phy"].GetLeft(), SortMemberPath = "Phy", CellTemplate = "Phy", HeaderStyle = "DefaultHeader", ToolTipTemplate = "PhyToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "PhyStatic", DisplayIndex = arrayit, Header = "PHY (S)", MenuText = "802.11 (Static)", Width = CollectionWidth["PhyStatic"].Width, MinWidth = CollectionWidth["PhyStatic"].GetHeight(), MaxWidth = CollectionWidth["PhyStatic"].GetLeft(), SortMemberPath = "PhyStatic", CellTemplate = "PhyStatic", HeaderStyle = "DefaultHeader", ToolTipTemplate = "PhyStaticToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "PhyHTType", DisplayIndex = arrayit, Header = "PHY-HT", MenuText = "802.11 (HT)", Width = CollectionWidth["PhyHTType"].Width, MinWidth = CollectionWidth["PhyHTType"].GetHeight(), MaxWidth = CollectionWidth["PhyHTType"].GetLeft(), SortMemberPath = "PhyHTType", CellTemplate = "PhyHTType", HeaderStyle = "DefaultHeader", ToolTipTemplate = "PhyHTTypeToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ChannelWidthInfo", DisplayIndex = arrayit, Header = "ChannelWidthInfo", MenuText = "ChannelWidthInfo", Width = CollectionWidth["ChannelWidthInfo"].Width, MinWidth = CollectionWidth["ChannelWidthInfo"].GetHeight(), MaxWidth = CollectionWidth["ChannelWidthInfo"].GetLeft(), SortMemberPath = "ChannelWidthInfo", CellTemplate = "ChannelWidthInfo", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelWidthInfoToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Rssi", DisplayIndex = arrayit, Header = "RSSI", MenuText = "RSSI", Width = CollectionWidth["Rssi"].Width, MinWidth = CollectionWidth["Rssi"].GetHeight(), MaxWidth = CollectionWidth["Rssi"].GetLeft(), SortMemberPath = "Rssi", CellTemplate = "Rssi", HeaderStyle = "DefaultHeader", ToolTipTemplate = "RssiToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "RssiDBM", DisplayIndex = arrayit, Header = "Rssi", MenuText = "RSSI (dBm)", Width = CollectionWidth["RssiDBM"].Width, MinWidth = CollectionWidth["RssiDBM"].GetHeight(), MaxWidth = CollectionWidth["RssiDBM"].GetLeft(), SortMemberPath = "Rssi", CellTemplate = "RssiDBM", HeaderStyle = "DefaultHeader", ToolTipTemplate = "RssiDBMToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "RssiMax", DisplayIndex = arrayit, Header = "RSSI+", MenuText = "RSSI (Max)", Width = CollectionWidth["RssiMax"].Width, MinWidth = CollectionWidth["RssiMax"].GetHeight(), MaxWidth = CollectionWidth["RssiMax"].GetLeft(), SortMemberPath = "RssiMax", CellTemplate = "RssiMax", HeaderStyle = "DefaultHeader", ToolTipTemplate = "RssiMaxToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "RssiMin", DisplayIndex = arrayit, Header = "RSSI (Min)", MenuText = "RSSI (Min)", Width = CollectionWidth["RssiMin"].Width, MinWidth = CollectionWidth["RssiMin"].GetHeight(), MaxWidth = CollectionWidth["RssiMin"].GetLeft(), SortMemberPath = "RssiMin", CellTemplate = "RssiMin", HeaderStyle = "DefaultHeader", ToolTipTemplate = "RssiMinToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Ssi", DisplayIndex = arrayit, Header = "Signal", MenuText = "Signal", Width = CollectionWidth["Ssi"].Width, MinWidth = CollectionWidth["Ssi"].GetHeight(), MaxWidth = CollectionWidth["Ssi"].GetLeft(), SortMemberPath = "Ssi", CellTemplate = "Ssi", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SsiToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Security", DisplayIndex = arrayit, Header = "Security", MenuText = "Security", Width = CollectionWidth["Security"].Width, MinWidth = CollectionWidth["Security"].GetHeight(), MaxWidth = CollectionWidth["Security"].GetLeft(), SortMemberPath = "Security", CellTemplate = "Security", HeaderStyle = "DefaultHeader", ToolTipTemplate = "Security", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "SecurityStatic", DisplayIndex = arrayit, Header = "Secure", MenuText = "Security (Static)", Width = CollectionWidth["SecurityStatic"].Width, MinWidth = CollectionWidth["SecurityStatic"].GetHeight(), MaxWidth = CollectionWidth["SecurityStatic"].GetLeft(), SortMemberPath = "Security", CellTemplate = "SecurityStatic", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SecurityStaticToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "BeaconPeriod", DisplayIndex = arrayit, Header = "Beacon", MenuText = "Beacon Period", Width = CollectionWidth["BeaconPeriod"].Width, MinWidth = CollectionWidth["BeaconPeriod"].GetHeight(), MaxWidth = CollectionWidth["BeaconPeriod"].GetLeft(), SortMemberPath = "BeaconPeriod", CellTemplate = "BeaconPeriod", HeaderStyle = "DefaultHeader", ToolTipTemplate = "BeaconPeriodToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "QBssLoadStatusByte", DisplayIndex = arrayit, Header = "QBssLoad (Byte)", MenuText = "QBssLoad (Byte)", Width = CollectionWidth["QBssLoadStatusByte"].Width, MinWidth = CollectionWidth["QBssLoadStatusByte"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadStatusByte"].GetLeft(), SortMemberPath = "QBssLoadStatusByte", CellTemplate = "QBssLoadStatusByte", HeaderStyle = "DefaultHeader", ToolTipTemplate = "QBssLoadStatusByteToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "QBssLoadClientCount", DisplayIndex = arrayit, Header = "QBssLoad (client count)", MenuText = "QBssLoad (client count)", Width = CollectionWidth["QBssLoadClientCount"].Width, MinWidth = CollectionWidth["QBssLoadClientCount"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadClientCount"].GetLeft(), SortMemberPath = "QBssLoad.StatusCode.ClientCount", CellTemplate = "QBssLoadStatusClientCount", HeaderStyle = "DefaultHeader", ToolTipTemplate = "QBssLoadStatusClientCountToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "QBssLoadStatus", DisplayIndex = arrayit, Header = "QBssLoad", MenuText = "QBssLoad", Width = CollectionWidth["QBssLoadStatus"].Width, MinWidth = CollectionWidth["QBssLoadStatus"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadStatus"].GetLeft(), SortMemberPath = "QBssLoadStatus", CellTemplate = "QBssLoadStatus", HeaderStyle = "DefaultHeader", ToolTipTemplate = "QBssLoadStatusToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "QBssLoadClientCountOfByte", DisplayIndex = arrayit, Header = "QBssLoad (client cnt / byte)", MenuText = "QBssLoad (client cnt / byte)", Width = CollectionWidth["QBssLoadClientCountOfByte"].Width, MinWidth = CollectionWidth["QBssLoadClientCountOfByte"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadClientCountOfByte"].GetLeft(), SortMemberPath = "QBssLoadClientCountOfByte", CellTemplate = "QBssLoadStatusClientsCount", HeaderStyle = "DefaultHeader", ToolTipTemplate = "QBssLoadStatusClientsCountOfByteToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "QBssLoadAvailAdminCapacity", DisplayIndex = arrayit, Header = "QBssLoadAvailAdminCapacity", MenuText = "QBssLoadAvailAdminCapacity", Width = CollectionWidth["QBssLoadAvailAdminCapacity"].Width, MinWidth = CollectionWidth["QBssLoadAvailAdminCapacity"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadAvailAdminCapacity"].GetLeft(), SortMemberPath = "QBssLoadAvailAdminCapacity", CellTemplate = "QBssLoadStatusAvailAdmCapacity", HeaderStyle = "DefaultHeader", ToolTipTemplate = "QBssLoadStatusAvailAdmCapacityToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "QBssLoadTimes", DisplayIndex = arrayit, Header = "Added", MenuText = "QBssLoadTimes", Width = CollectionWidth["QBssLoadTimes"].Width, MinWidth = CollectionWidth["QBssLoadTimes"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadTimes"].GetLeft(), SortMemberPath = "QBssLoad.AddedTime", CellTemplate = "QBssLoadTime", HeaderStyle = "DefaultHeader", ToolTipTemplate = "QBssLoadToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Column32", DisplayIndex = arrayit, Header = "Col 32", MenuText = "Column 32", Width = CollectionWidth["Column32"].Width, MinWidth = CollectionWidth["Column32"].GetHeight(), MaxWidth = CollectionWidth["Column32"].GetLeft(), SortMemberPath = "Column32", CellTemplate = "Column32Template", HeaderStyle = "DefaultHeader", ToolTipTemplate = "Column32ToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Column33", DisplayIndex = arrayit, Header = "Column33", MenuText = "Column33", Width = CollectionWidth["Column33"].Width, MinWidth = CollectionWidth["Column33"].GetHeight(), MaxWidth = CollectionWidth["Column33"].GetLeft(), SortMemberPath = "Column33", CellTemplate = "Column33Template", HeaderStyle = "DefaultHeader", ToolTipTemplate = "Column33ToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Column34", DisplayIndex = arrayit, Header = "Col 34", MenuText = "Column 34", Width = CollectionWidth["Column34"].Width, MinWidth = CollectionWidth["Column34"].GetHeight(), MaxWidth = CollectionWidth["Column34"].GetLeft(), SortMemberPath = "Column34", CellTemplate = "Column34Template", HeaderStyle = "DefaultHeader", ToolTipTemplate = "Column34ToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MimoRx", DisplayIndex = arrayit, Header = "RX", MenuText = "RX", Width = CollectionWidth["MimoRx"].Width, MinWidth = CollectionWidth["MimoRx"].GetHeight(), MaxWidth = CollectionWidth["MimoRx"].GetLeft(), SortMemberPath = "MimoRx", CellTemplate = "MimoRx", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MimoRxToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MimoTx", DisplayIndex = arrayit, Header = "MimoTx", MenuText = "MimoTx", Width = CollectionWidth["MimoTx"].Width, MinWidth = CollectionWidth["MimoTx"].GetHeight(), MaxWidth = CollectionWidth["MimoTx"].GetLeft(), SortMemberPath = "MimoTx", CellTemplate = "MimoTx", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MimoTxToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Cisco", DisplayIndex = arrayit, Header = "Cisco", MenuText = "Cisco", Width = CollectionWidth["Cisco"].Width, MinWidth = CollectionWidth["Cisco"].GetHeight(), MaxWidth = CollectionWidth["Cisco"].GetLeft(), SortMemberPath = "Cisco", CellTemplate = "Cisco", HeaderStyle = "DefaultHeader", ToolTipTemplate = "CiscoToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Ath", DisplayIndex = arrayit, Header = "Ath", MenuText = "Ath", Width = CollectionWidth["Ath"].Width, MinWidth = CollectionWidth["Ath"].GetHeight(), MaxWidth = CollectionWidth["Ath"].GetLeft(), SortMemberPath = "Ath", CellTemplate = "Ath", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AthToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Microsoft", DisplayIndex = arrayit, Header = "Win", MenuText = "Win", Width = CollectionWidth["Microsoft"].Width, MinWidth = CollectionWidth["Microsoft"].GetHeight(), MaxWidth = CollectionWidth["Microsoft"].GetLeft(), SortMemberPath = "Microsoft", CellTemplate = "Microsoft", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MicrosoftToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Meru", DisplayIndex = arrayit, Header = "Meru", MenuText = "Meru", Width = CollectionWidth["Meru"].Width, MinWidth = CollectionWidth["Meru"].GetHeight(), MaxWidth = CollectionWidth["Meru"].GetLeft(), SortMemberPath = "Meru", CellTemplate = "Meru", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MeruToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Connected", DisplayIndex = arrayit, Header = "Connected", MenuText = "Connected", Width = CollectionWidth["Connected"].Width, MinWidth = CollectionWidth["Connected"].GetHeight(), MaxWidth = CollectionWidth["Connected"].GetLeft(), SortMemberPath = "Connected", CellTemplate = "Connected", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ConnectedToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_AdditionalInformation", DisplayIndex = arrayit, Header = "WDS", MenuText = "WDS", Width = CollectionWidth["FieldData_AdditionalInformation"].Width, MinWidth = CollectionWidth["FieldData_AdditionalInformation"].GetHeight(), MaxWidth = CollectionWidth["FieldData_AdditionalInformation"].GetLeft(), SortMemberPath = "FieldData_AdditionalInformation", CellTemplate = "FieldData_AdditionalInformation", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_AdditionalInformationToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_SSIDExist", DisplayIndex = arrayit, Header = "SSID-E", MenuText = "SSID Exists", Width = CollectionWidth["FieldData_SSIDExist"].Width, MinWidth = CollectionWidth["FieldData_SSIDExist"].GetHeight(), MaxWidth = CollectionWidth["FieldData_SSIDExist"].GetLeft(), SortMemberPath = "FieldData_SSIDExist", CellTemplate = "BooleanIconTrueRed", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_SSIDExistToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ConnectedStatic", DisplayIndex = arrayit, Header = "Connected (Static)", MenuText = "Connected (Static)", Width = CollectionWidth["ConnectedStatic"].Width, MinWidth = CollectionWidth["ConnectedStatic"].GetHeight(), MaxWidth = CollectionWidth["ConnectedStatic"].GetLeft(), SortMemberPath = "ConnectedStatic", CellTemplate = "ConnectedStatic", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ConnectedStaticToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ReachableLast", DisplayIndex = arrayit, Header = "Reachable Last", MenuText = "Reachable Last", Width = CollectionWidth["ReachableLast"].Width, MinWidth = CollectionWidth["ReachableLast"].GetHeight(), MaxWidth = CollectionWidth["ReachableLast"].GetLeft(), SortMemberPath = "ReachableLast", CellTemplate = "ReachableLast", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ReachableLastToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Flags", DisplayIndex = arrayit, Header = "Flags", MenuText = "802.11", Width = CollectionWidth["Flags"].Width, MinWidth = CollectionWidth["Flags"].GetHeight(), MaxWidth = CollectionWidth["Flags"].GetLeft(), SortMemberPath = "Flags", CellTemplate = "Flags", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FlagsToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Column47", DisplayIndex = arrayit, Header = "Col 47", MenuText = "Column 47", Width = CollectionWidth["Column47"].Width, MinWidth = CollectionWidth["Column47"].GetHeight(), MaxWidth = CollectionWidth["Column47"].GetLeft(), SortMemberPath = "Column47", CellTemplate = "Column47Template", HeaderStyle = "DefaultHeader", ToolTipTemplate = "Column47ToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "PHY802_11Attributes", DisplayIndex = arrayit, Header = "WDS", MenuText = "PHY802_11Attributes", Width = CollectionWidth["PHY802_11Attributes"].Width, MinWidth = CollectionWidth["PHY802_11Attributes"].GetHeight(), MaxWidth = CollectionWidth["PHY802_11Attributes"].GetLeft(), SortMemberPath = "PHY802_11Attributes", CellTemplate = "PHY802_11Attributes", HeaderStyle = "DefaultHeader", ToolTipTemplate = "PHY802_11AttributesToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Column49", DisplayIndex = arrayit, Header = "Col 49", MenuText = "Column 49", Width = CollectionWidth["Column49"].Width, MinWidth = CollectionWidth["Column49"].GetHeight(), MaxWidth = CollectionWidth["Column49"].GetLeft(), SortMemberPath = "Column49", CellTemplate = "Column49Template", HeaderStyle = "DefaultHeader", ToolTipTemplate = "Column49ToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_SSIDInvalid", DisplayIndex = arrayit, Header = "SSID-I", MenuText = "SSID Invalid", Width = CollectionWidth["FieldData_SSIDInvalid"].Width, MinWidth = CollectionWidth["FieldData_SSIDInvalid"].GetHeight(), MaxWidth = CollectionWidth["FieldData_SSIDInvalid"].GetLeft(), SortMemberPath = "Column49", CellTemplate = "BooleanIconFalseGreen", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_SSIDInvalidToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_Hidden", DisplayIndex = arrayit, Header = "SSID-H", MenuText = "Hidden SSID", Width = CollectionWidth["FieldData_Hidden"].Width, MinWidth = CollectionWidth["FieldData_Hidden"].GetHeight(), MaxWidth = CollectionWidth["FieldData_Hidden"].GetLeft(), SortMemberPath = "FieldData_Hidden", CellTemplate = "BooleanIconTrueRed", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_HiddenToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_PowerSave", DisplayIndex = arrayit, Header = "PS", MenuText = "Power Save", Width = CollectionWidth["FieldData_PowerSave"].Width, MinWidth = CollectionWidth["FieldData_PowerSave"].GetHeight(), MaxWidth = CollectionWidth["FieldData_PowerSave"].GetLeft(), SortMemberPath = "FieldData_PowerSave", CellTemplate = "BooleanIconTrueYellow", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_PowerSaveToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_APName", DisplayIndex = arrayit, Header = "AP-N", MenuText = "AP Name", Width = CollectionWidth["FieldData_APName"].Width, MinWidth = CollectionWidth["FieldData_APName"].GetHeight(), MaxWidth = CollectionWidth["FieldData_APName"].GetLeft(), SortMemberPath = "FieldData_APName", CellTemplate = "FieldData_APName", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_APNameHEXToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_APNameHex", DisplayIndex = arrayit, Header = "FieldData_APNameHex", MenuText = "AP Name (Hex)", Width = CollectionWidth["FieldData_APNameHex"].Width, MinWidth = CollectionWidth["FieldData_APNameHex"].GetHeight(), MaxWidth = CollectionWidth["FieldData_APNameHex"].GetLeft(), SortMemberPath = "FieldData_APNameHex", CellTemplate = "FieldData_APNameHex", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_APNameHexHEXToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_RxChainsCount", DisplayIndex = arrayit, Header = "RX-C", MenuText = "RX Chains Count", Width = CollectionWidth["FieldData_RxChainsCount"].Width, MinWidth = CollectionWidth["FieldData_RxChainsCount"].GetHeight(), MaxWidth = CollectionWidth["FieldData_RxChainsCount"].GetLeft(), SortMemberPath = "FieldData_RxChainsCount", CellTemplate = "FieldData_RxChainsCount", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_RxChainsCountToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_TxChainsCount", DisplayIndex = arrayit, Header = "TX Chains Count", MenuText = "TX Chains Count", Width = CollectionWidth["FieldData_TxChainsCount"].Width, MinWidth = CollectionWidth["FieldData_TxChainsCount"].GetHeight(), MaxWidth = CollectionWidth["FieldData_TxChainsCount"].GetLeft(), SortMemberPath = "FieldData.TxChainsCount", CellTemplate = "FieldData_TxChainsCount", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_TxChainsCountToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_RxChainBitField", DisplayIndex = arrayit, Header = "FieldData_RxChainBitField", MenuText = "FieldData_RxChainBitField", Width = CollectionWidth["FieldData_RxChainBitField"].Width, MinWidth = CollectionWidth["FieldData_RxChainBitField"].GetHeight(), MaxWidth = CollectionWidth["FieldData_RxChainBitField"].GetLeft(), SortMemberPath = "FieldData_RxChainBitField", CellTemplate = "FieldData_RxChainsBitField", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_RxChainsBitFieldToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_TxChainBitField", DisplayIndex = arrayit, Header = "TX Chains Bits", MenuText = "TX Chains Bits", Width = CollectionWidth["FieldData_TxChainBitField"].Width, MinWidth = CollectionWidth["FieldData_TxChainBitField"].GetHeight(), MaxWidth = CollectionWidth["FieldData_TxChainBitField"].GetLeft(), SortMemberPath = "FieldData_TxChainBitField", CellTemplate = "FieldData_TxChainsBitField", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_TxChainsBitFieldToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FieldData_FavoredChain", DisplayIndex = arrayit, Header = "Favored Chain", MenuText = "Favored Chain", Width = CollectionWidth["FieldData_FavoredChain"].Width, MinWidth = CollectionWidth["FieldData_FavoredChain"].GetHeight(), MaxWidth = CollectionWidth["FieldData_FavoredChain"].GetLeft(), SortMemberPath = "FieldData_FavoredChain", CellTemplate = "FieldData_FavoredChain", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FieldData_FavoredChainToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "AttributeHooks", DisplayIndex = arrayit, Header = "Attribute Hooks", MenuText = "Attribute Hooks", Width = CollectionWidth["AttributeHooks"].Width, MinWidth = CollectionWidth["AttributeHooks"].GetHeight(), MaxWidth = CollectionWidth["AttributeHooks"].GetLeft(), SortMemberPath = "AttributeHooks", CellTemplate = "AttributeHooks", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AttributeHooksToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Column61", DisplayIndex = arrayit, Header = "Column 61", MenuText = "Column 61", Width = CollectionWidth["Column61"].Width, MinWidth = CollectionWidth["Column61"].GetHeight(), MaxWidth = CollectionWidth["Column61"].GetLeft(), SortMemberPath = "Column61", CellTemplate = "Column61Template", HeaderStyle = "DefaultHeader", ToolTipTemplate = "Column61ToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "AttributeHooks_HEX", DisplayIndex = arrayit, Header = "Attribute Hooks (HEX)", MenuText = "Attribute Hooks (HEX)", Width = CollectionWidth["AttributeHooks_HEX"].Width, MinWidth = CollectionWidth["AttributeHooks_HEX"].GetHeight(), MaxWidth = CollectionWidth["AttributeHooks_HEX"].GetLeft(), SortMemberPath = "AttributeHooks_HEX", CellTemplate = "AttributeHooks_HEX", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AttributeHooks_HEXToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "AttributeHooks_Attibute", DisplayIndex = arrayit, Header = "Attribute", MenuText = "Attribute", Width = CollectionWidth["AttributeHooks_Attibute"].Width, MinWidth = CollectionWidth["AttributeHooks_Attibute"].GetHeight(), MaxWidth = CollectionWidth["AttributeHooks_Attibute"].GetLeft(), SortMemberPath = "AttributeHooks_Attibute", CellTemplate = "AttributeHooks_Attibute", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AttributeHooks_AttibuteToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "AttributeHooks_AttibuteMask", DisplayIndex = arrayit, Header = "AttributeHooks_AttibuteMask", MenuText = "AttributeHooks_AttibuteMask", Width = CollectionWidth["AttributeHooks_AttibuteMask"].Width, MinWidth = CollectionWidth["AttributeHooks_AttibuteMask"].GetHeight(), MaxWidth = CollectionWidth["AttributeHooks_AttibuteMask"].GetLeft(), SortMemberPath = "AttributeHooks_Attibute", CellTemplate = "AttributeHooks_AttibuteMask", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AttributeHooks_AttibuteMaskToolTip", IsHidden = false });

        } catch (Exception ex)
        {

        }
        return columns;

    }

    static public Dictionary<double, ScanIndex> CreateColumnSizes ()
    {


        Dictionary<double, ScanIndex> voll = new Dictionary<double, ScanIndex>();
        ScanIndex col;
        try
        {
            col = new ScanIndex();
            col.SetEntries(new Dictionary<string, WindowLayout>());
            col.GetEntries().Add("SSID", CreateColumnSize(120, 120, 0));
            col.GetEntries().Add("ChannelUtilizationStatic", CreateColumnSize(50, 0, 200));
            col.GetEntries().Add("ChannelUtilizationPercent", CreateColumnSize(50, 0, 300));
            col.GetEntries().Add("ClientCount", CreateColumnSize(50, 0, 300));
            col.GetEntries().Add("ClientCountAsMax", CreateColumnSize(50, 0, 300));
            col.GetEntries().Add("Vendor", CreateColumnSize(50, 0, 200));
            col.GetEntries().Add("BSSID", CreateColumnSize(100, 500, 150));
            col.GetEntries().Add("BSSID_HEX", CreateColumnSize(65, 65, 0));
            col.GetEntries().Add("Phy", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("PhyStatic", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("PhyHTType", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("ChannelCenterFrequency", CreateColumnSize(120, 500, 200));
            col.GetEntries().Add("ChannelCenterStatic", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("PrimaryChannel", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("PrimaryChannelCenter", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("ChannelWidth", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("ChannelWidthInfo", CreateColumnSize(80, 80, 0));
            col.GetEntries().Add("Rssi", CreateColumnSize(100, 500, 180));
            col.GetEntries().Add("RssiDBM", CreateColumnSize(55, 55, 0));
            col.GetEntries().Add("RssiMax", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("RssiMin", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("Ssi", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("Security", CreateColumnSize(80,80, 0));
            col.GetEntries().Add("SecurityStatic", CreateColumnSize(80, 80, 0));
            col.GetEntries().Add("BeaconPeriod", CreateColumnSize(90, 90, 0));
            col.GetEntries().Add("QBssLoadStatusByte", CreateColumnSize(200, 0, 0));
            col.GetEntries().Add("QBssLoadStatus", CreateColumnSize(100, 0, 150));
            col.GetEntries().Add("QBssLoadClientCountOfByte", CreateColumnSize(100, 0, 150));
            col.GetEntries().Add("QBssLoadClientCount", CreateColumnSize(200, 0, 250));
            col.GetEntries().Add("QBssLoadAvailAdminCapacity", CreateColumnSize(65, 65, 0));
            col.GetEntries().Add("QBssLoadTimes", CreateColumnSize(50, 50, 0));
            col.GetEntries().Add("Column32", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("Column33", CreateColumnSize(95, 95, 0));
            col.GetEntries().Add("Column34", CreateColumnSize(60, 60, 0));
            col.GetEntries().Add("Column47", CreateColumnSize(35, 35, 0));
            col.GetEntries().Add("MimoRx", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("MimoTx", CreateColumnSize(110, 110, 0));
            col.GetEntries().Add("Cisco", CreateColumnSize(55, 55, 0));
            col.GetEntries().Add("Ath", CreateColumnSize(55, 55, 0));
            col.GetEntries().Add("Microsoft", CreateColumnSize(55, 55, 0));
            col.GetEntries().Add("Meru", CreateColumnSize(90, 90, 0));
            col.GetEntries().Add("Connected", CreateColumnSize(90, 90, 0));
            col.GetEntries().Add("ConnectedStatic", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("ReachableLast", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("Flags", CreateColumnSize(45, 45, 0));
            col.GetEntries().Add("PHY802_11Attributes", CreateColumnSize(45, 45, 0));
            col.GetEntries().Add("FieldData_AdditionalInformation", CreateColumnSize(65, 65, 0));
            col.GetEntries().Add("FieldData_SSIDExist", CreateColumnSize(120, 120, 0));
            col.GetEntries().Add("Column49", CreateColumnSize(100, 500, 180));
            col.GetEntries().Add("FieldData_SSIDInvalid", CreateColumnSize(70, 70, 0));
            col.GetEntries().Add("FieldData_Hidden", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("FieldData_PowerSave", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("FieldData_APName", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("FieldData_APNameHex", CreateColumnSize(45, 45, 0));
            col.GetEntries().Add("FieldData_RxChainsCount", CreateColumnSize(85, 85, 0));
            col.GetEntries().Add("FieldData_TxChainsCount", CreateColumnSize(100, 100, 0));
            col.GetEntries().Add("FieldData_RxChainBitField", CreateColumnSize(115, 0, 115));
            col.GetEntries().Add("FieldData_TxChainBitField", CreateColumnSize(52, 0, 52));
            col.GetEntries().Add("FieldData_FavoredChain", CreateColumnSize(65, 0, 65));
            col.GetEntries().Add("AttributeHooks", CreateColumnSize(45, 0, 75));
            col.GetEntries().Add("Column61", CreateColumnSize(95, 95, 0));
            col.GetEntries().Add("AttributeHooks_HEX", CreateColumnSize(150, 150, 0));
            col.GetEntries().Add("AttributeHooks_Attibute", CreateColumnSize(150, 150, 0));
            col.GetEntries().Add("AttributeHooks_AttibuteMask", CreateColumnSize(90,90, 0));
            voll.Add(14, col);
        }
        catch (Exception ex) { }

        return voll;
    }

    private static WindowLayout CreateColumnSize(double MinWidth, double MaxWidth, double Width)
    {
        WindowLayout size = new WindowLayout();
        size.SetHeight(MinWidth);
        size.SetLeft(MaxWidth);
        size.Width = Width;
        return size;
    }

    public static PrefetcherSettings CreatePrefetcherSettings()
    {
        PrefetcherSettings prefetcherSettings = new PrefetcherSettings();
        try
        {
            prefetcherSettings.BackgroundRoamingAnalysys = false;
            prefetcherSettings.usePrefetcher = true;
            prefetcherSettings.loadPrefetcherWithWindows = true;
            prefetcherSettings.enableBackgroundRecording = false;
            prefetcherSettings.AnalyzerMode = AnalyzerMode.Scanning;
            prefetcherSettings.SelectedNetworkHash = 0;
            prefetcherSettings.SelectedSessionNetworkHash = 0;
        }
        catch (Exception ex) { }

        return prefetcherSettings;
    }

}
