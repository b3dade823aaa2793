/*
 * Builds the factory-default settings tree for the application. CreateDefaultSettings fills an
 * AppSettingsHolder by calling one factory per section: layout, view profiles, visuals, graphs,
 * scan, archive, prefetcher and PCAP. Some factories call narrower ones, such as
 * CreateViewProfiles → CreateDataGridSettings → CreateDataGridColumns → CreateColumnSizes, and the
 * font size is passed down that chain to pick column sizes. Each call creates new objects, except
 * for the static DefaultTabs collection, which is handed to every analyzer tool window layout.
 * Most factories wrap their work in a try/catch that discards exceptions and returns the object as
 * filled so far, so they never return null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi.helper;

/// <summary>
/// The only stored state in this static class is DefaultTabs. Every other member builds and returns
/// new objects, so any factory can be called on its own, while CreateDefaultSettings chains them
/// into one complete settings object.
/// </summary>
public static class SettingsDefaults
{

    /// <summary>
    /// Tab set for the analyzer tool window: six entries, with "Network List" first, which is the
    /// name CreateLayout gives as that window's CurrentTab. This field is initialized once and
    /// assigned by reference to every layout CreateLayout builds. Adding, removing or editing tabs
    /// through one layout's ToolWindow_Analyzer.Tabs therefore changes this field and every other
    /// layout that took it. The field is public and not readonly, so it can be replaced, and later
    /// CreateLayout calls pick up the replacement.
    /// </summary>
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

    /// <summary>
    /// Builds the main window's tab list anew on every call, unlike DefaultTabs, so each layout
    /// gets its own collection. The list always starts with two tabs: a toolbar tab with an empty
    /// Name, then "Analyzer".
    /// </summary>
    public static ObservableCollection<WinFiTab> BuildTabs()
    {
        // Collection order is fixed here. Index 0 is the unnamed toolbar tab and index 1 is
        // "Analyzer", the name CreateLayout also uses for Layout.Tab and for the main window's
        // CurrentTab.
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

        // WinFiApp.DebugMode is read each time BuildTabs runs, not once. With the flag off the
        // result has 2 tabs; with it on it has 3, with Debug last. A layout built before the flag
        // changes keeps the count it had when it was built.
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

    /// <summary>
    /// Assembles a complete default settings object. FontSize goes only to CreateLayout, which
    /// stores it, and to CreateViewProfiles, which uses it to pick column sizes. Only 14 has a
    /// sizing entry, so any other value gives the default profile an empty column list rather than
    /// an exception. Each section factory swallows its own exceptions and returns a non-null
    /// object, so every section property set below is non-null even if a section is only partly
    /// filled.
    /// </summary>
    public static AppSettingsHolder CreateDefaultSettings(double FontSize)
    {
        AppSettingsHolder appSettingsHolder = new AppSettingsHolder();
        appSettingsHolder.VendorVersion = "";
        appSettingsHolder.MacAgesVersion = "";
        appSettingsHolder.ToolTipsVersion = "";
        appSettingsHolder.HiddenSsidsText = "";

        // The order of these calls has no effect on the result. None of the factories takes the
        // holder or reads another section; BuildTabs, reached through CreateLayout, reads only
        // WinFiApp.DebugMode.
        appSettingsHolder.Layout = CreateLayout(FontSize);
        appSettingsHolder.Profiles = CreateViewProfiles(FontSize);
        appSettingsHolder.Visuals = CreateVisuals();
        appSettingsHolder.Graphs = CreateGraphs();
        appSettingsHolder.Scan = CreateScanSettings();
        appSettingsHolder.Archive = CreateArchiveSettings();
        appSettingsHolder.Prefetcher = CreatePrefetcherSettings();

        appSettingsHolder.UpdateAvailable = false;
        appSettingsHolder.UpdateInterval = 2;
        // DateTime.Now is local clock time, not UTC. LastUpdateTime is therefore the local moment
        // these defaults were created, and comparing it with a UTC value would be off by the
        // time-zone offset.
        appSettingsHolder.LastUpdateTime = DateTime.Now;
        appSettingsHolder.ProviderPiAutoScan = false;

        appSettingsHolder.Reset = false;
        appSettingsHolder.LastEdition = -1;
        appSettingsHolder.DesiredEdition = -1;
        appSettingsHolder.Zoom = 5;

        appSettingsHolder.PCAPSupport = CreatePcapSupport();
        return appSettingsHolder;
    }
    /// <summary>
    /// Builds the window layout. Tab and the main window's CurrentTab are both "Analyzer", the
    /// second tab from BuildTabs, and the analyzer tool window opens on "Network List", the first
    /// entry of DefaultTabs. If any step throws, the exception is discarded and the layout is
    /// returned with only the fields set before the failure. Properties after that point keep
    /// whatever Layout's own constructor gives them.
    /// </summary>
    public static Layout CreateLayout(double FontSize)
    {
        // The instance created here is replaced on the first line inside try. It is returned only
        // if that second constructor call throws, which keeps the result non-null either way.
        Layout layout = new Layout();
        try
        {
            layout = new Layout();
            layout.Tab = "Analyzer";
            layout.FontSize = FontSize;

            // The tool window gets DefaultTabs itself, not a copy, so its tab collection is the
            // shared static one. Its WindowState comes from the parameterless constructor, while
            // the main window below sets every WindowState field explicitly.
            layout.ToolWindow_Analyzer = new WinFi_Window
            {
                CurrentTab = "Network List",
                WindowState = new WindowState(),
                Tabs = DefaultTabs
            };

            // The main window starts with isOpen true, maximized false, and width, height, left
            // and top all 0. Its Tabs come from BuildTabs, so this window owns a fresh collection,
            // and CurrentTab "Analyzer" names the second tab in it.
            layout.Window_Main = new WinFi_Window
            {
                CurrentTab = "Analyzer",
                WindowState = new WindowState { isOpen = true, maximized = false, width = 0, height = 0, left = 0, top = 0 },
                Tabs = BuildTabs()
            };

            // Both external window lists start as empty lists rather than null, so a foreach over
            // them runs zero times instead of throwing.
            layout.ExternalToolWindows_Analyzer = new List<WinFi_Window>();
            layout.Window_Main_External = new List<WinFi_Window>();

            // Analyzer panels: the filter and settings panels start with Visibility false and
            // every Expander_ flag false, and only the info panel starts visible. The search box
            // starts hidden and the status bar starts shown.
            layout.Analyzer = new AnalyzerLayout();
            layout.Analyzer.ShowSearchBox = false;
            layout.Analyzer.StatusBarHidden = false;
            // Sets all fifteen Expander_ flags to false and stores a width of 165 even though
            // Visibility is false. A new expander property added to FilterPanelLayout but not
            // listed here takes the type's own default, because an object initializer sets only
            // the members it names.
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
            // The settings panel follows the same pattern: Visibility false, width 180, and its
            // five Expander_ flags false.
            layout.Analyzer.SettingsPanel = new SettingsPanelLayout { Visibility = false, width = 180,
                                              Expander_Settings_Visuals = false,
                                              Expander_Settings_Visuals_Theme = false,
                                              Expander_Settings_NetworkList = false,
                                              Expander_Settings_NetworkList_Columns = false,
                                              Expander_Settings_Profiles = false
            };
            // The info panel is the only one visible by default. height and oldHeight both start
            // at 165, so the two agree until one is changed. Section 2 and NotesMode 1 are stored
            // as given.
            layout.Analyzer.InfoPanel = new InfosLayout() { Visibility = true, height = 165, oldHeight = 165, Section = 2, NotesMode = 1 };


        } catch ( Exception ex)
        {

        }
        return layout;
    }

    /// <summary>
    /// Creates the profile container with exactly one profile, "(Default)", at index 0. Its data
    /// grid columns are sized from FontSize, and its filter has every category flag on. If anything
    /// throws between setting CurrentProfile and adding the profile, the container is returned with
    /// an empty Profiles list while CurrentProfile is still 0.
    /// </summary>
    public static ViewProfiles CreateViewProfiles(double FontSize)
    {
        ViewProfiles viewProfiles = new ViewProfiles();
        ViewProfile viewProfile;
        try
        {
            viewProfiles.AutoSave = true;
            viewProfiles.NewMode = 0;
            viewProfiles.Profiles = new List<ViewProfile>();
            // CurrentProfile is set to 0 before any profile exists. It points at a real entry only
            // once the Add below has run.
            viewProfiles.CurrentProfile = 0;

            //Create Default Profile
            viewProfile = new ViewProfile();
            viewProfile.Name = "(Default)";
            // This is where FontSize reaches the column sizing. With any size other than 14, the
            // grid gets an empty column list rather than an exception, because
            // CreateDataGridColumns catches the failed lookup.
            viewProfile.DataGrid = CreateDataGridSettings(FontSize);
            viewProfile.Filter = CreateFilterSettings();

            // The profile is added only after both of its sub-objects are set, so the single list
            // entry is complete when it lands at index 0.
            viewProfiles.Profiles.Add(viewProfile);

        } catch ( Exception ex)
        {

        }
        return viewProfiles;
    }

    /// <summary>
    /// Grid defaults for one profile. UnreachableTimeout 1 and UnreachableCounter 5 are stored as
    /// plain numbers, and RegExMacGrouping is a literal string kept exactly as written. Columns is
    /// the only member that depends on FontSize.
    /// </summary>
    public static DataGrid CreateDataGridSettings(double FontSize)
    {
        DataGrid dataGrid = new DataGrid();
        try
        {
            dataGrid.FrozenColumns = 0;
            dataGrid.UnreachableTimeout = 1;
            dataGrid.UnreachableCounter = 5;
            dataGrid.RegExMacGrouping = "xx:xx:xx:**:**:**";
            // CreateDataGridColumns returns rather than throws, so the values set on the lines
            // around this one are kept even when the column list comes back empty.
            dataGrid.Columns = CreateDataGridColumns(FontSize);
            dataGrid.ColumnSelectorSort = 0;
            dataGrid.ShowHeaderToolTips = true;

        }
        catch(Exception ex) { }

        return dataGrid;
    }

    /// <summary>
    /// Builds the default filter. Every category flag is true, so nothing is excluded at first, and
    /// Thresholds holds four band definitions. In every entry the bands adjoin: Good_Start equals
    /// Excellent_Start, Weak_Start equals Good_End, and Poor_Start equals Weak_End. Each boundary
    /// is therefore written twice, and both copies must change together.
    /// </summary>
    public static FilterSettings CreateFilterSettings()
    {
        FilterSettings filterSettings = new FilterSettings();
        Threshold[] Thresholds;
        try
        {
            // Four entries, read by position. Nothing set here names the metric an entry belongs
            // to, so reordering the array changes which bands apply where.
            Thresholds = new Threshold[4];
            // Entries 0 and 3 rise; entries 1 and 2 fall. Entry 0 as an example: Excellent and
            // Good start at 50, Good ends and Weak starts at 67, and Weak ends and Poor starts at
            // 75. Its boundaries therefore run 50 → 67 → 75.
            Thresholds[0] = new Threshold { Excellent_Start = 50, Good_Start = 50, Good_End = 67, Weak_Start = 67, Weak_End = 75, Poor_Start = 75 };
            // Entries 1 and 2 use falling order. Entry 1 steps 30 → 25 → 20 and entry 2 steps 90 →
            // 50 → 20, so in these two the Excellent boundary is the largest number and Poor_Start
            // is the smallest.
            Thresholds[1] = new Threshold { Excellent_Start = 30, Good_Start = 30, Good_End = 25, Weak_Start = 25, Weak_End = 20, Poor_Start = 20 };
            Thresholds[2] = new Threshold { Excellent_Start = 90, Good_Start = 90, Good_End = 50, Weak_Start = 50, Weak_End = 20, Poor_Start = 20 };
            // Entry 3 rises like entry 0, stepping 20 → 50 → 65.
            Thresholds[3] = new Threshold { Excellent_Start = 20, Good_Start = 20, Good_End = 50, Weak_Start = 50, Weak_End = 65, Poor_Start = 65 };
            // Replaces the object created before try, so the result carries the Thresholds array
            // only if this initializer completes. The RSSI, SNR, Signal and ChannelUtilization
            // groups each have one flag per band (excellent, good, weak, poor), and the rest cover
            // network kinds and band_24, band_5 and band_6. All of them are true.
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

    /// <summary>
    /// Builds the visual defaults: Theme 0 and a Colors array of two ThemeColors entries. The
    /// numbers are stored as given. The two entries differ in each of the first nine fields and are
    /// equal in Color_Acrylic, Transperency_Acrylic and Color_HighLight (253, 75 and 240).
    /// </summary>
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

            // The earlier empty Visuals is replaced only once the whole array has been built. If
            // building it throws, the returned Visuals has Theme and Colors at whatever Visuals'
            // own constructor gives them.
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

    /// <summary>
    /// Graph defaults for three views. Spectrum has is3D false, CaptionType 1, AutoHideUNIIs on,
    /// and its co-channel, overlapping and other captions off. Dashboard has DashboardType 2.
    /// Colors and SignalType are 0 wherever they appear.
    /// </summary>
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

    /// <summary>
    /// Scan defaults: Scanning mode, and FileName and InterfaceGuid set to string.Empty rather than
    /// null, so string methods called on them do not throw. ScanInterval is stored as 5.
    /// </summary>
    public static ScanSettings CreateScanSettings()
    {
        ScanSettings scanSettings = new ScanSettings();
        try
        {
            // Same AnalyzerMode.Scanning value that CreatePrefetcherSettings sets as the
            // prefetcher's mode.
            scanSettings.Mode = AnalyzerMode.Scanning;
            scanSettings.FileName = string.Empty;
            scanSettings.InterfaceGuid = string.Empty;
            scanSettings.ScanInterval = 5;

        } catch ( Exception ex)
        {

        }
        return scanSettings;
    }

    /// <summary>
    /// A single flag, BSSEntry false. Like the other factories, it returns the object whether or
    /// not the try block completed.
    /// </summary>
    public static PCAPSupport CreatePcapSupport()
    {
        PCAPSupport pCAPSupport = new PCAPSupport();
        try
        {
            pCAPSupport.BSSEntry = false;

        } catch ( Exception ex ) { }
        return pCAPSupport;
    }


    /// <summary>
    /// Archive defaults: HDD true and ZIP false, set independently of each other.
    /// </summary>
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

    /// <summary>
    /// Builds the 64 network-list columns in order, numbering DisplayIndex from 1 to 64. Sizes come
    /// from the table CreateColumnSizes returns for FontSize. Each column names its own key into
    /// that table, and the keys are not the column IDs, so resizing a column means editing the
    /// entry under the key written in that column's line. Any exception, including an unknown font
    /// size or a missing key, is swallowed, and the columns added so far are returned: anywhere
    /// from none to all 64.
    /// </summary>
    public static ObservableCollection<WinFiDataGridColumn> CreateDataGridColumns(double FontSize)
    {
        ObservableCollection<WinFiDataGridColumn> columns = new ObservableCollection<WinFiDataGridColumn>();
        Dictionary<string, WindowLayout> CollectionWidth;

         // arrayit is the running DisplayIndex. It is 1 for the first column and goes up by one
         // after every Add, so the n-th column gets n, and inserting a column in the middle shifts
         // every later index by one.
         int arrayit = 1;
         // CreateColumnSizes has only the key 14, and the dictionary lookup needs an exact double
         // match. FontSize 14 works, while 13, 15 or 14.5 throw KeyNotFoundException on the
         // lookup, before any column is added, and the method returns an empty collection. The
         // size table is rebuilt on every call.
         try
         {
             //Creation of Columns
             CollectionWidth = CreateColumnSizes()[FontSize].GetEntries();
             arrayit = 1;
             // Each column copies three numbers from its size entry: Width from Width, MinWidth
             // from GetHeight and MaxWidth from GetLeft, matching how CreateColumnSize stores
             // them. For SSID the entry is (120, 120, 0), giving MinWidth 120, MaxWidth 120 and
             // Width 0.
             columns.Add(new WinFiDataGridColumn  {  ID = "SSID", DisplayIndex = arrayit, Header = "SSID", MenuText = "SSID", Width = CollectionWidth["SSID"].Width, MinWidth = CollectionWidth["SSID"].GetHeight(), MaxWidth = CollectionWidth["SSID"].GetLeft(), SortMemberPath = "SSID", CellTemplate = "SSID", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SSIDToolTip", IsHidden = false });
             arrayit++;
             // The BSSID column reads the entry named ChannelUtilizationStatic, created as (50, 0,
             // 200), giving MinWidth 50, MaxWidth 0 and Width 200. A key missing from the table
             // would throw here and end the list after the SSID column.
             columns.Add(new WinFiDataGridColumn  {  ID = "BSSID", DisplayIndex = arrayit, Header = "BSSID", MenuText = "BSSID", Width = CollectionWidth["ChannelUtilizationStatic"].Width, MinWidth = CollectionWidth["ChannelUtilizationStatic"].GetHeight(), MaxWidth = CollectionWidth["ChannelUtilizationStatic"].GetLeft(), SortMemberPath = "BSSID", CellTemplate = "BSSID", HeaderStyle = "DefaultHeader", ToolTipTemplate = "BSSIDToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Vendor", DisplayIndex = arrayit, Header = "Vendor", MenuText = "Vendor", Width = CollectionWidth["ChannelUtilizationPercent"].Width, MinWidth = CollectionWidth["ChannelUtilizationPercent"].GetHeight(), MaxWidth = CollectionWidth["ChannelUtilizationPercent"].GetLeft(), SortMemberPath = "Vendor", CellTemplate = "Vendor", HeaderStyle = "DefaultHeader", ToolTipTemplate = "VendorToolTip", IsHidden = false });
             arrayit++;
             // APName is the first column added hidden. Of the 64 columns, 15 start with IsHidden
             // false: SSID, BSSID, Vendor, RSSI, RSSIValue, LinkQualityValue, MaxMCS, Band,
             // Channel, ChannelWidth, Type80211String, Streams, ChannelUtilizationValue, Security
             // and LastSeen.
             columns.Add(new WinFiDataGridColumn  {  ID = "APName", DisplayIndex = arrayit, Header = "AP Name", MenuText = "AP Name", Width = CollectionWidth["ClientCount"].Width, MinWidth = CollectionWidth["ClientCount"].GetHeight(), MaxWidth = CollectionWidth["ClientCount"].GetLeft(), SortMemberPath = "APName", CellTemplate = "APName", HeaderStyle = "DefaultHeader", ToolTipTemplate = "APNameToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "APModel", DisplayIndex = arrayit, Header = "AP Model", MenuText = "AP Model", Width = CollectionWidth["ClientCountAsMax"].Width, MinWidth = CollectionWidth["ClientCountAsMax"].GetHeight(), MaxWidth = CollectionWidth["ClientCountAsMax"].GetLeft(), SortMemberPath = "APModel", CellTemplate = "APModel", HeaderStyle = "DefaultHeader", ToolTipTemplate = "APModelToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Annotation", DisplayIndex = arrayit, Header = "Annotation", MenuText = "Annotation", Width = CollectionWidth["Vendor"].Width, MinWidth = CollectionWidth["Vendor"].GetHeight(), MaxWidth = CollectionWidth["Vendor"].GetLeft(), SortMemberPath = "Annotation", CellTemplate = "Annotation", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AnnotationToolTip", IsHidden = true });
             arrayit++;
             // RSSI and RSSIValue share SortMemberPath "RSSI" while their CellTemplate values
             // differ. The same pairing holds for LinkQuality/LinkQualityValue, SNR/SNRValue and
             // ChannelUtilization/ChannelUtilizationValue, so within each pair both columns sort
             // on the same path.
             columns.Add(new WinFiDataGridColumn  {  ID = "RSSI", DisplayIndex = arrayit, Header = "RSSI", MenuText = "RSSI (quality)", Width = CollectionWidth["ChannelCenterFrequency"].Width, MinWidth = CollectionWidth["ChannelCenterFrequency"].GetHeight(), MaxWidth = CollectionWidth["ChannelCenterFrequency"].GetLeft(), SortMemberPath = "RSSI", CellTemplate = "RSSI", HeaderStyle = "DefaultHeader", ToolTipTemplate = "RSSIToolTip", IsHidden = false });
             arrayit++;
             // RSSIValue reads ChannelCenterStatic, created as (75, 75, 0), so its minimum and
             // maximum are both 75 and its Width is 0.
             columns.Add(new WinFiDataGridColumn  {  ID = "RSSIValue", DisplayIndex = arrayit, Header = "dBm", MenuText = "RSSI (dBm)", Width = CollectionWidth["ChannelCenterStatic"].Width, MinWidth = CollectionWidth["ChannelCenterStatic"].GetHeight(), MaxWidth = CollectionWidth["ChannelCenterStatic"].GetLeft(), SortMemberPath = "RSSI", CellTemplate = "RSSIValue", HeaderStyle = "DefaultHeader", ToolTipTemplate = "RSSIValueToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "AvgRSSI", DisplayIndex = arrayit, Header = "Avg RSSI", MenuText = "RSSI average", Width = CollectionWidth["PrimaryChannel"].Width, MinWidth = CollectionWidth["PrimaryChannel"].GetHeight(), MaxWidth = CollectionWidth["PrimaryChannel"].GetLeft(), SortMemberPath = "AvgRSSI", CellTemplate = "AvgRSSI", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AvgRSSIToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MinRSSI", DisplayIndex = arrayit, Header = "Min RSSI", MenuText = "RSSI minimum", Width = CollectionWidth["PrimaryChannelCenter"].Width, MinWidth = CollectionWidth["PrimaryChannelCenter"].GetHeight(), MaxWidth = CollectionWidth["PrimaryChannelCenter"].GetLeft(), SortMemberPath = "MinRSSI", CellTemplate = "MinRSSI", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MinRSSIToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MaxRSSI", DisplayIndex = arrayit, Header = "Max RSSI", MenuText = "RSSI maximum", Width = CollectionWidth["ChannelWidth"].Width, MinWidth = CollectionWidth["ChannelWidth"].GetHeight(), MaxWidth = CollectionWidth["ChannelWidth"].GetLeft(), SortMemberPath = "MaxRSSI", CellTemplate = "MaxRSSI", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MaxRSSIToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "LinkQuality", DisplayIndex = arrayit, Header = "Signal", MenuText = "Signal quality", Width = CollectionWidth["BSSID"].Width, MinWidth = CollectionWidth["BSSID"].GetHeight(), MaxWidth = CollectionWidth["BSSID"].GetLeft(), SortMemberPath = "LinkQuality", CellTemplate = "LinkQuality", HeaderStyle = "DefaultHeader", ToolTipTemplate = "LinkQualityToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "LinkQualityValue", DisplayIndex = arrayit, Header = "Signal %", MenuText = "Signal quality (%)", Width = CollectionWidth["BSSID_HEX"].Width, MinWidth = CollectionWidth["BSSID_HEX"].GetHeight(), MaxWidth = CollectionWidth["BSSID_HEX"].GetLeft(), SortMemberPath = "LinkQuality", CellTemplate = "LinkQualityValue", HeaderStyle = "DefaultHeader", ToolTipTemplate = "LinkQualityValueToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "AvgLinkQuality", DisplayIndex = arrayit, Header = "Avg Signal", MenuText = "Signal average", Width = CollectionWidth["Phy"].Width, MinWidth = CollectionWidth["Phy"].GetHeight(), MaxWidth = CollectionWidth["Phy"].GetLeft(), SortMemberPath = "AvgLinkQuality", CellTemplate = "AvgLinkQuality", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AvgLinkQualityToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MinLinkQuality", DisplayIndex = arrayit, Header = "Min Signal", MenuText = "Signal minimum", Width = CollectionWidth["PhyStatic"].Width, MinWidth = CollectionWidth["PhyStatic"].GetHeight(), MaxWidth = CollectionWidth["PhyStatic"].GetLeft(), SortMemberPath = "MinLinkQuality", CellTemplate = "MinLinkQuality", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MinLinkQualityToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MaxLinkQuality", DisplayIndex = arrayit, Header = "Max Signal", MenuText = "Signal maximum", Width = CollectionWidth["PhyHTType"].Width, MinWidth = CollectionWidth["PhyHTType"].GetHeight(), MaxWidth = CollectionWidth["PhyHTType"].GetLeft(), SortMemberPath = "MaxLinkQuality", CellTemplate = "MaxLinkQuality", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MaxLinkQualityToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Noise", DisplayIndex = arrayit, Header = "Noise", MenuText = "Noise", Width = CollectionWidth["ChannelWidthInfo"].Width, MinWidth = CollectionWidth["ChannelWidthInfo"].GetHeight(), MaxWidth = CollectionWidth["ChannelWidthInfo"].GetLeft(), SortMemberPath = "Noise", CellTemplate = "Noise", HeaderStyle = "DefaultHeader", ToolTipTemplate = "NoiseToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "SNR", DisplayIndex = arrayit, Header = "SNR", MenuText = "SNR (quality)", Width = CollectionWidth["Rssi"].Width, MinWidth = CollectionWidth["Rssi"].GetHeight(), MaxWidth = CollectionWidth["Rssi"].GetLeft(), SortMemberPath = "SNR", CellTemplate = "SNR", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SNRToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "SNRValue", DisplayIndex = arrayit, Header = "SNR dB", MenuText = "SNR (dB)", Width = CollectionWidth["RssiDBM"].Width, MinWidth = CollectionWidth["RssiDBM"].GetHeight(), MaxWidth = CollectionWidth["RssiDBM"].GetLeft(), SortMemberPath = "SNR", CellTemplate = "SNRValue", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SNRValueToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "AvgSNR", DisplayIndex = arrayit, Header = "Avg SNR", MenuText = "SNR average", Width = CollectionWidth["RssiMax"].Width, MinWidth = CollectionWidth["RssiMax"].GetHeight(), MaxWidth = CollectionWidth["RssiMax"].GetLeft(), SortMemberPath = "AvgSNR", CellTemplate = "AvgSNR", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AvgSNRToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MinSNR", DisplayIndex = arrayit, Header = "Min SNR", MenuText = "SNR minimum", Width = CollectionWidth["RssiMin"].Width, MinWidth = CollectionWidth["RssiMin"].GetHeight(), MaxWidth = CollectionWidth["RssiMin"].GetLeft(), SortMemberPath = "MinSNR", CellTemplate = "MinSNR", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MinSNRToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MaxSNR", DisplayIndex = arrayit, Header = "Max SNR", MenuText = "SNR maximum", Width = CollectionWidth["Ssi"].Width, MinWidth = CollectionWidth["Ssi"].GetHeight(), MaxWidth = CollectionWidth["Ssi"].GetLeft(), SortMemberPath = "MaxSNR", CellTemplate = "MaxSNR", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MaxSNRToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "BeaconPeriod", DisplayIndex = arrayit, Header = "Beacon", MenuText = "Beacon period", Width = CollectionWidth["Security"].Width, MinWidth = CollectionWidth["Security"].GetHeight(), MaxWidth = CollectionWidth["Security"].GetLeft(), SortMemberPath = "BeaconPeriod", CellTemplate = "BeaconPeriod", HeaderStyle = "DefaultHeader", ToolTipTemplate = "BeaconPeriodToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MinMCS", DisplayIndex = arrayit, Header = "Min Rate", MenuText = "Minimum rate", Width = CollectionWidth["SecurityStatic"].Width, MinWidth = CollectionWidth["SecurityStatic"].GetHeight(), MaxWidth = CollectionWidth["SecurityStatic"].GetLeft(), SortMemberPath = "MinMCS", CellTemplate = "MinMCS", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MinMCSToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MaxMCS", DisplayIndex = arrayit, Header = "Max Rate", MenuText = "Maximum rate", Width = CollectionWidth["BeaconPeriod"].Width, MinWidth = CollectionWidth["BeaconPeriod"].GetHeight(), MaxWidth = CollectionWidth["BeaconPeriod"].GetLeft(), SortMemberPath = "MaxMCS", CellTemplate = "MaxMCS", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MaxMCSToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "BasicRateSet", DisplayIndex = arrayit, Header = "Basic Rates", MenuText = "Basic rate set", Width = CollectionWidth["QBssLoadStatusByte"].Width, MinWidth = CollectionWidth["QBssLoadStatusByte"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadStatusByte"].GetLeft(), SortMemberPath = "BasicRateSet", CellTemplate = "BasicRateSet", HeaderStyle = "DefaultHeader", ToolTipTemplate = "BasicRateSetToolTip", IsHidden = true });
             arrayit++;
             // SupportedRatesCombined sorts by "SupportedRates", which differs from its ID. Only
             // six columns have a SortMemberPath that differs from their ID: the four value
             // columns of the pairs, this one, and Channel.
             columns.Add(new WinFiDataGridColumn  {  ID = "SupportedRatesCombined", DisplayIndex = arrayit, Header = "Rates", MenuText = "Supported rates", Width = CollectionWidth["QBssLoadClientCount"].Width, MinWidth = CollectionWidth["QBssLoadClientCount"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadClientCount"].GetLeft(), SortMemberPath = "SupportedRates", CellTemplate = "SupportedRatesCombined", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SupportedRatesCombinedToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "SupportedRatesBasics", DisplayIndex = arrayit, Header = "Basic", MenuText = "Supported rates (basic)", Width = CollectionWidth["QBssLoadStatus"].Width, MinWidth = CollectionWidth["QBssLoadStatus"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadStatus"].GetLeft(), SortMemberPath = "SupportedRatesBasics", CellTemplate = "SupportedRatesBasics", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SupportedRatesBasicsToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "SupportedRatesNonBasics", DisplayIndex = arrayit, Header = "Non-basic", MenuText = "Supported rates (non-basic)", Width = CollectionWidth["QBssLoadClientCountOfByte"].Width, MinWidth = CollectionWidth["QBssLoadClientCountOfByte"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadClientCountOfByte"].GetLeft(), SortMemberPath = "SupportedRatesNonBasics", CellTemplate = "SupportedRatesNonBasics", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SupportedRatesNonBasicsToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Band", DisplayIndex = arrayit, Header = "Band", MenuText = "Band", Width = CollectionWidth["QBssLoadAvailAdminCapacity"].Width, MinWidth = CollectionWidth["QBssLoadAvailAdminCapacity"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadAvailAdminCapacity"].GetLeft(), SortMemberPath = "Band", CellTemplate = "Band", HeaderStyle = "DefaultHeader", ToolTipTemplate = "BandToolTip", IsHidden = false });
             arrayit++;
             // Channel sorts by "CenterChannel" rather than by its ID. It gets DisplayIndex 31,
             // and its size entry QBssLoadTimes gives MinWidth 50, MaxWidth 50 and Width 0.
             columns.Add(new WinFiDataGridColumn  {  ID = "Channel", DisplayIndex = arrayit, Header = "Channel", MenuText = "Channel", Width = CollectionWidth["QBssLoadTimes"].Width, MinWidth = CollectionWidth["QBssLoadTimes"].GetHeight(), MaxWidth = CollectionWidth["QBssLoadTimes"].GetLeft(), SortMemberPath = "CenterChannel", CellTemplate = "Channel", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "SecondaryChannel", DisplayIndex = arrayit, Header = "2nd", MenuText = "Secondary channel", Width = CollectionWidth["Column32"].Width, MinWidth = CollectionWidth["Column32"].GetHeight(), MaxWidth = CollectionWidth["Column32"].GetLeft(), SortMemberPath = "SecondaryChannel", CellTemplate = "SecondaryChannel", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SecondaryChannelToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ChannelWidth", DisplayIndex = arrayit, Header = "Width", MenuText = "Channel width", Width = CollectionWidth["Column33"].Width, MinWidth = CollectionWidth["Column33"].GetHeight(), MaxWidth = CollectionWidth["Column33"].GetLeft(), SortMemberPath = "ChannelWidth", CellTemplate = "ChannelWidth", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelWidthToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Frequency", DisplayIndex = arrayit, Header = "Frequency", MenuText = "Center frequency", Width = CollectionWidth["Column34"].Width, MinWidth = CollectionWidth["Column34"].GetHeight(), MaxWidth = CollectionWidth["Column34"].GetLeft(), SortMemberPath = "Frequency", CellTemplate = "Frequency", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FrequencyToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "GuardInterval", DisplayIndex = arrayit, Header = "GI", MenuText = "Guard interval", Width = CollectionWidth["MimoRx"].Width, MinWidth = CollectionWidth["MimoRx"].GetHeight(), MaxWidth = CollectionWidth["MimoRx"].GetLeft(), SortMemberPath = "GuardInterval", CellTemplate = "GuardInterval", HeaderStyle = "DefaultHeader", ToolTipTemplate = "GuardIntervalToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Type80211String", DisplayIndex = arrayit, Header = "802.11", MenuText = "802.11 standard", Width = CollectionWidth["MimoTx"].Width, MinWidth = CollectionWidth["MimoTx"].GetHeight(), MaxWidth = CollectionWidth["MimoTx"].GetLeft(), SortMemberPath = "Type80211String", CellTemplate = "Type80211String", HeaderStyle = "DefaultHeader", ToolTipTemplate = "Type80211StringToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Amendments", DisplayIndex = arrayit, Header = "Amendments", MenuText = "Amendments", Width = CollectionWidth["Cisco"].Width, MinWidth = CollectionWidth["Cisco"].GetHeight(), MaxWidth = CollectionWidth["Cisco"].GetLeft(), SortMemberPath = "Amendments", CellTemplate = "Amendments", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AmendmentsToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ieee80211_r", DisplayIndex = arrayit, Header = "r", MenuText = "802.11r", Width = CollectionWidth["Ath"].Width, MinWidth = CollectionWidth["Ath"].GetHeight(), MaxWidth = CollectionWidth["Ath"].GetLeft(), SortMemberPath = "ieee80211_r", CellTemplate = "ieee80211_r", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ieee80211_rToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ieee80211_k", DisplayIndex = arrayit, Header = "k", MenuText = "802.11k", Width = CollectionWidth["Microsoft"].Width, MinWidth = CollectionWidth["Microsoft"].GetHeight(), MaxWidth = CollectionWidth["Microsoft"].GetLeft(), SortMemberPath = "ieee80211_k", CellTemplate = "ieee80211_k", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ieee80211_kToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ieee80211_v", DisplayIndex = arrayit, Header = "v", MenuText = "802.11v", Width = CollectionWidth["Meru"].Width, MinWidth = CollectionWidth["Meru"].GetHeight(), MaxWidth = CollectionWidth["Meru"].GetLeft(), SortMemberPath = "ieee80211_v", CellTemplate = "ieee80211_v", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ieee80211_vToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ieee80211_w", DisplayIndex = arrayit, Header = "w", MenuText = "802.11w", Width = CollectionWidth["Connected"].Width, MinWidth = CollectionWidth["Connected"].GetHeight(), MaxWidth = CollectionWidth["Connected"].GetLeft(), SortMemberPath = "ieee80211_w", CellTemplate = "ieee80211_w", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ieee80211_wToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MaxPower", DisplayIndex = arrayit, Header = "Max Power", MenuText = "Maximum power", Width = CollectionWidth["FieldData_AdditionalInformation"].Width, MinWidth = CollectionWidth["FieldData_AdditionalInformation"].GetHeight(), MaxWidth = CollectionWidth["FieldData_AdditionalInformation"].GetLeft(), SortMemberPath = "MaxPower", CellTemplate = "MaxPower", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MaxPowerToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MinPower", DisplayIndex = arrayit, Header = "Min Power", MenuText = "Minimum power", Width = CollectionWidth["FieldData_SSIDExist"].Width, MinWidth = CollectionWidth["FieldData_SSIDExist"].GetHeight(), MaxWidth = CollectionWidth["FieldData_SSIDExist"].GetLeft(), SortMemberPath = "MinPower", CellTemplate = "MinPower", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MinPowerToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Country", DisplayIndex = arrayit, Header = "Country", MenuText = "Country", Width = CollectionWidth["ConnectedStatic"].Width, MinWidth = CollectionWidth["ConnectedStatic"].GetHeight(), MaxWidth = CollectionWidth["ConnectedStatic"].GetLeft(), SortMemberPath = "Country", CellTemplate = "Country", HeaderStyle = "DefaultHeader", ToolTipTemplate = "CountryToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Streams", DisplayIndex = arrayit, Header = "Streams", MenuText = "Spatial streams", Width = CollectionWidth["ReachableLast"].Width, MinWidth = CollectionWidth["ReachableLast"].GetHeight(), MaxWidth = CollectionWidth["ReachableLast"].GetLeft(), SortMemberPath = "Streams", CellTemplate = "Streams", HeaderStyle = "DefaultHeader", ToolTipTemplate = "StreamsToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Stations", DisplayIndex = arrayit, Header = "Stations", MenuText = "Stations", Width = CollectionWidth["Flags"].Width, MinWidth = CollectionWidth["Flags"].GetHeight(), MaxWidth = CollectionWidth["Flags"].GetLeft(), SortMemberPath = "Stations", CellTemplate = "Stations", HeaderStyle = "DefaultHeader", ToolTipTemplate = "StationsToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "DtimPeriod", DisplayIndex = arrayit, Header = "DTIM", MenuText = "DTIM period", Width = CollectionWidth["Column47"].Width, MinWidth = CollectionWidth["Column47"].GetHeight(), MaxWidth = CollectionWidth["Column47"].GetLeft(), SortMemberPath = "DtimPeriod", CellTemplate = "DtimPeriod", HeaderStyle = "DefaultHeader", ToolTipTemplate = "DtimPeriodToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ProtectionMode", DisplayIndex = arrayit, Header = "Protection", MenuText = "Protection mode", Width = CollectionWidth["PHY802_11Attributes"].Width, MinWidth = CollectionWidth["PHY802_11Attributes"].GetHeight(), MaxWidth = CollectionWidth["PHY802_11Attributes"].GetLeft(), SortMemberPath = "ProtectionMode", CellTemplate = "ProtectionMode", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ProtectionModeToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ChannelUtilization", DisplayIndex = arrayit, Header = "Utilization", MenuText = "Channel utilization (load)", Width = CollectionWidth["Column49"].Width, MinWidth = CollectionWidth["Column49"].GetHeight(), MaxWidth = CollectionWidth["Column49"].GetLeft(), SortMemberPath = "ChannelUtilization", CellTemplate = "ChannelUtilization", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelUtilizationToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "ChannelUtilizationValue", DisplayIndex = arrayit, Header = "Util. %", MenuText = "Channel utilization (%)", Width = CollectionWidth["FieldData_SSIDInvalid"].Width, MinWidth = CollectionWidth["FieldData_SSIDInvalid"].GetHeight(), MaxWidth = CollectionWidth["FieldData_SSIDInvalid"].GetLeft(), SortMemberPath = "ChannelUtilization", CellTemplate = "ChannelUtilizationValue", HeaderStyle = "DefaultHeader", ToolTipTemplate = "ChannelUtilizationValueToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "AvgChannelUtilization", DisplayIndex = arrayit, Header = "Avg Util.", MenuText = "Channel utilization average", Width = CollectionWidth["FieldData_Hidden"].Width, MinWidth = CollectionWidth["FieldData_Hidden"].GetHeight(), MaxWidth = CollectionWidth["FieldData_Hidden"].GetLeft(), SortMemberPath = "AvgChannelUtilization", CellTemplate = "AvgChannelUtilization", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AvgChannelUtilizationToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MinChannelUtilization", DisplayIndex = arrayit, Header = "Min Util.", MenuText = "Channel utilization minimum", Width = CollectionWidth["FieldData_PowerSave"].Width, MinWidth = CollectionWidth["FieldData_PowerSave"].GetHeight(), MaxWidth = CollectionWidth["FieldData_PowerSave"].GetLeft(), SortMemberPath = "MinChannelUtilization", CellTemplate = "MinChannelUtilization", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MinChannelUtilizationToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MaxChannelUtilization", DisplayIndex = arrayit, Header = "Max Util.", MenuText = "Channel utilization maximum", Width = CollectionWidth["FieldData_APName"].Width, MinWidth = CollectionWidth["FieldData_APName"].GetHeight(), MaxWidth = CollectionWidth["FieldData_APName"].GetLeft(), SortMemberPath = "MaxChannelUtilization", CellTemplate = "MaxChannelUtilization", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MaxChannelUtilizationToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Gen", DisplayIndex = arrayit, Header = "Gen", MenuText = "Wi-Fi generation", Width = CollectionWidth["FieldData_APNameHex"].Width, MinWidth = CollectionWidth["FieldData_APNameHex"].GetHeight(), MaxWidth = CollectionWidth["FieldData_APNameHex"].GetLeft(), SortMemberPath = "Gen", CellTemplate = "Gen", HeaderStyle = "DefaultHeader", ToolTipTemplate = "GenToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "MacAge", DisplayIndex = arrayit, Header = "MAC Age", MenuText = "MAC address age", Width = CollectionWidth["FieldData_RxChainsCount"].Width, MinWidth = CollectionWidth["FieldData_RxChainsCount"].GetHeight(), MaxWidth = CollectionWidth["FieldData_RxChainsCount"].GetLeft(), SortMemberPath = "MacAge", CellTemplate = "MacAge", HeaderStyle = "DefaultHeader", ToolTipTemplate = "MacAgeToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Security", DisplayIndex = arrayit, Header = "Security", MenuText = "Security", Width = CollectionWidth["FieldData_TxChainsCount"].Width, MinWidth = CollectionWidth["FieldData_TxChainsCount"].GetHeight(), MaxWidth = CollectionWidth["FieldData_TxChainsCount"].GetLeft(), SortMemberPath = "Security", CellTemplate = "Security", HeaderStyle = "DefaultHeader", ToolTipTemplate = "SecurityToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "GroupCipher", DisplayIndex = arrayit, Header = "Group", MenuText = "Group cipher", Width = CollectionWidth["FieldData_RxChainBitField"].Width, MinWidth = CollectionWidth["FieldData_RxChainBitField"].GetHeight(), MaxWidth = CollectionWidth["FieldData_RxChainBitField"].GetLeft(), SortMemberPath = "GroupCipher", CellTemplate = "GroupCipher", HeaderStyle = "DefaultHeader", ToolTipTemplate = "GroupCipherToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "PairwiseCipher", DisplayIndex = arrayit, Header = "Pairwise", MenuText = "Pairwise cipher", Width = CollectionWidth["FieldData_TxChainBitField"].Width, MinWidth = CollectionWidth["FieldData_TxChainBitField"].GetHeight(), MaxWidth = CollectionWidth["FieldData_TxChainBitField"].GetLeft(), SortMemberPath = "PairwiseCipher", CellTemplate = "PairwiseCipher", HeaderStyle = "DefaultHeader", ToolTipTemplate = "PairwiseCipherToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "AKMSuite", DisplayIndex = arrayit, Header = "AKM", MenuText = "AKM suite", Width = CollectionWidth["FieldData_FavoredChain"].Width, MinWidth = CollectionWidth["FieldData_FavoredChain"].GetHeight(), MaxWidth = CollectionWidth["FieldData_FavoredChain"].GetLeft(), SortMemberPath = "AKMSuite", CellTemplate = "AKMSuite", HeaderStyle = "DefaultHeader", ToolTipTemplate = "AKMSuiteToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "BSSType", DisplayIndex = arrayit, Header = "Type", MenuText = "BSS type", Width = CollectionWidth["AttributeHooks"].Width, MinWidth = CollectionWidth["AttributeHooks"].GetHeight(), MaxWidth = CollectionWidth["AttributeHooks"].GetLeft(), SortMemberPath = "BSSType", CellTemplate = "BSSType", HeaderStyle = "DefaultHeader", ToolTipTemplate = "BSSTypeToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "FirstSeen", DisplayIndex = arrayit, Header = "First Seen", MenuText = "First seen", Width = CollectionWidth["Column61"].Width, MinWidth = CollectionWidth["Column61"].GetHeight(), MaxWidth = CollectionWidth["Column61"].GetLeft(), SortMemberPath = "FirstSeen", CellTemplate = "FirstSeen", HeaderStyle = "DefaultHeader", ToolTipTemplate = "FirstSeenToolTip", IsHidden = true });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "LastSeen", DisplayIndex = arrayit, Header = "Last Seen", MenuText = "Last seen", Width = CollectionWidth["AttributeHooks_HEX"].Width, MinWidth = CollectionWidth["AttributeHooks_HEX"].GetHeight(), MaxWidth = CollectionWidth["AttributeHooks_HEX"].GetLeft(), SortMemberPath = "LastSeen", CellTemplate = "LastSeen", HeaderStyle = "DefaultHeader", ToolTipTemplate = "LastSeenToolTip", IsHidden = false });
             arrayit++;
             columns.Add(new WinFiDataGridColumn  {  ID = "Timestamp", DisplayIndex = arrayit, Header = "Uptime", MenuText = "Uptime (beacon timestamp)", Width = CollectionWidth["AttributeHooks_Attibute"].Width, MinWidth = CollectionWidth["AttributeHooks_Attibute"].GetHeight(), MaxWidth = CollectionWidth["AttributeHooks_Attibute"].GetLeft(), SortMemberPath = "Timestamp", CellTemplate = "Timestamp", HeaderStyle = "DefaultHeader", ToolTipTemplate = "TimestampToolTip", IsHidden = true });
             arrayit++;
             // BarkerPreamble is last, with DisplayIndex 64. Its entry,
             // AttributeHooks_AttibuteMask (90, 90, 0), is also the last one CreateColumnSizes
             // adds. In every line of this list, CellTemplate equals ID, ToolTipTemplate is ID
             // followed by ToolTip, and HeaderStyle is "DefaultHeader".
             columns.Add(new WinFiDataGridColumn  {  ID = "BarkerPreamble", DisplayIndex = arrayit, Header = "Barker", MenuText = "Barker preamble", Width = CollectionWidth["AttributeHooks_AttibuteMask"].Width, MinWidth = CollectionWidth["AttributeHooks_AttibuteMask"].GetHeight(), MaxWidth = CollectionWidth["AttributeHooks_AttibuteMask"].GetLeft(), SortMemberPath = "BarkerPreamble", CellTemplate = "BarkerPreamble", HeaderStyle = "DefaultHeader", ToolTipTemplate = "BarkerPreambleToolTip", IsHidden = true });

        } catch (Exception ex)
        {

        }
        // Returned even when the try block stopped early, so callers can receive fewer than 64
        // columns, down to none.
        return columns;

    }

    /// <summary>
    /// Builds the column-size table keyed by font size. It holds a single key, 14, mapping to a
    /// ScanIndex whose entries dictionary has 64 named sizes, one for each column built in
    /// CreateDataGridColumns. A new table is built on every call and nothing is cached.
    /// </summary>
    static public Dictionary<double, ScanIndex> CreateColumnSizes ()
    {


        // voll gets its only entry at the very end. Dictionary.Add throws on a duplicate key, so a
        // repeated name in the entries below would jump to the catch before 14 is added and return
        // an empty table, which then leaves CreateDataGridColumns with no columns.
        Dictionary<double, ScanIndex> voll = new Dictionary<double, ScanIndex>();
        ScanIndex col;
        try
        {
            col = new ScanIndex();
            col.SetEntries(new Dictionary<string, WindowLayout>());
            // Each entry is CreateColumnSize(MinWidth, MaxWidth, Width), and four shapes occur.
            // Minimum equals maximum with Width 0, as SSID (120, 120, 0). Maximum is 0 with a
            // nonzero Width, as ChannelUtilizationStatic (50, 0, 200). All three are nonzero, as
            // BSSID (100, 500, 150). One entry, QBssLoadStatusByte (200, 0, 0), has both maximum
            // and Width at 0.
            col.GetEntries().Add("SSID", CreateColumnSize(120, 120, 0));
            col.GetEntries().Add("ChannelUtilizationStatic", CreateColumnSize(50, 0, 200));
            col.GetEntries().Add("ChannelUtilizationPercent", CreateColumnSize(50, 0, 300));
            col.GetEntries().Add("ClientCount", CreateColumnSize(50, 0, 300));
            col.GetEntries().Add("ClientCountAsMax", CreateColumnSize(50, 0, 300));
            col.GetEntries().Add("Vendor", CreateColumnSize(50, 0, 200));
            // The key BSSID is a name only. The BSSID column reads ChannelUtilizationStatic, while
            // this entry (100, 500, 150) is read by the LinkQuality column.
            col.GetEntries().Add("BSSID", CreateColumnSize(100, 500, 150));
            col.GetEntries().Add("BSSID_HEX", CreateColumnSize(65, 65, 0));
            col.GetEntries().Add("Phy", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("PhyStatic", CreateColumnSize(75, 75, 0));
            col.GetEntries().Add("PhyHTType", CreateColumnSize(75, 75, 0));
            // ChannelCenterFrequency (120, 500, 200) is read by the RSSI column, giving MinWidth
            // 120, MaxWidth 500 and Width 200.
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
            // Only key 14 is registered. Each column line in CreateDataGridColumns looks up its
            // key without any check, so a second font size would need its own ScanIndex carrying
            // all 64 keys.
            voll.Add(14, col);
        }
        catch (Exception ex) { }

        return voll;
    }

    /// <summary>
    /// Packs three column widths into a WindowLayout: MinWidth is stored through SetHeight,
    /// MaxWidth through SetLeft, and Width in Width. CreateDataGridColumns reads them back with
    /// GetHeight and GetLeft, so both methods must keep the same pairing. For example,
    /// CreateColumnSize(50, 0, 200) stores height 50, left 0 and Width 200, which come back as
    /// MinWidth 50, MaxWidth 0 and Width 200.
    /// </summary>
    private static WindowLayout CreateColumnSize(double MinWidth, double MaxWidth, double Width)
    {
        WindowLayout size = new WindowLayout();
        size.SetHeight(MinWidth);
        size.SetLeft(MaxWidth);
        size.Width = Width;
        return size;
    }

    /// <summary>
    /// Prefetcher defaults: usePrefetcher and loadPrefetcherWithWindows true, background roaming
    /// analysis and background recording false, and the Scanning mode that CreateScanSettings also
    /// uses.
    /// </summary>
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
            // Both selected-hash fields start at 0 and are stored as given.
            prefetcherSettings.SelectedNetworkHash = 0;
            prefetcherSettings.SelectedSessionNetworkHash = 0;
        }
        catch (Exception ex) { }

        return prefetcherSettings;
    }

}
