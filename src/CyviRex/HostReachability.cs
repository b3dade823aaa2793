/*
 * Provides host reachability checks and the WPF-bound state for a wireless scan display.
 * HostReachability tests a host by DNS lookup for an IPv4 address or by one ping, and turns every
 * exception into false. WiFiScanViewModel holds the scanned network list and the quick-filter
 * collections. Its UpdateNetwork merges a new scan result into the matching entry, widens that
 * entry's min/max ranges and appends history points. ScanStatusViewModel and NetworkChannelItem
 * carry status text and per-channel drawing data for binding. SignalQualityConverter2 labels a
 * network's average link quality by comparing it with thresholds from the active display profile.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Data;
using WinFi;
using WinFi.Shared.MVVM;
using WinFi.helper;
using System.Globalization;
using System.Collections.ObjectModel;

public sealed class HostReachability
{
    // Methods
    public static bool ResolvesToIPv4(string host)
    {
        // Any exception, such as a failed DNS lookup or a null host, lands in the empty catch, so
        // the method reports false instead of throwing.
        try
        {
            // The pattern comes from the string table, and only a host that matches it takes the
            // first lookup path.
            Regex regex = new Regex(StringTable.aca(1626841796));

            if (regex.Match(host).Success)
            {
                // A matching host is resolved, and the method returns true as soon as any returned
                // address is IPv4; if none is, execution falls through to the second check.
                foreach (IPAddress address in Dns.GetHostAddresses(host))
                {
                    if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        return true;
                }
            }

            // Hosts that do not parse as an IP literal are resolved here, so a host that matched
            // the pattern but had no IPv4 address is looked up a second time. An IP literal that
            // failed the pattern skips both lookups and ends as false.
            if (!IPAddress.TryParse(host, out IPAddress parsedAddress))
            {
                foreach (IPAddress address in Dns.GetHostAddresses(host))
                {
                    if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        return true;
                }
            }
        }
        catch
        { }

        // Reached when no IPv4 address was found or an exception was swallowed.
        return false;
    }
    /// <summary>
    /// Sends a single echo request and reports only whether it came back with Success; timeouts,
    /// unreachable replies and exceptions all give false.
    /// </summary>
    public static bool PingHost(string host)
    {
        try
        {
            Ping ping = new Ping();
            // DontFragment asks that the request not be split, so a payload too large for the path
            // fails instead of being fragmented.
            PingOptions pingOptions = new PingOptions()
            {
                DontFragment = true
            };

            // The echo payload is the ASCII encoding of a string-table entry, so its length
            // follows that entry.
            byte[] payload = Encoding.ASCII.GetBytes(StringTable.aca(1626841458));
            // The 2000 ms timeout bounds how long a caller blocks, because Send is synchronous.
            PingReply reply = ping.Send(host, 2000, payload, pingOptions);

            return reply.Status == IPStatus.Success;
        }
        catch
        { }

        return false;
    }

}
/// <summary>
/// Bound view state for the scan list: one collection of networks and seven quick-filter
/// collections, each exposed through a property that raises a change notification when the whole
/// collection is replaced.
/// </summary>
public sealed class WiFiScanViewModel : NotifyBase
{
    #region [-    Private fields    -]

    /// <summary>
    /// Every collection is created at construction, so the Clear and Add calls below never find a
    /// null collection unless a setter assigns null.
    /// </summary>
    private ObservableCollection<WiFi_Model> wifiList = new ObservableCollection<WiFi_Model>();
    private ObservableCollection<QuickFilterModel> quickFilterSSID = new ObservableCollection<QuickFilterModel>();
    private ObservableCollection<QuickFilterModel> quickFilterVendor = new ObservableCollection<QuickFilterModel>();
    private ObservableCollection<QuickFilterModel_Type> quickFilterMode = new ObservableCollection<QuickFilterModel_Type>();
    private ObservableCollection<QuickFilterModel_Numeric> quickFilterChannel = new ObservableCollection<QuickFilterModel_Numeric>();
    private ObservableCollection<QuickFilterModel> quickFilterChannelWidth = new ObservableCollection<QuickFilterModel>();
    private ObservableCollection<QuickFilterModel> quickFilterSecurity = new ObservableCollection<QuickFilterModel>();
    private ObservableCollection<QuickFilterModel> quickFilterAccessPoint = new ObservableCollection<QuickFilterModel>();

    #endregion

    // Public accessor
    public ObservableCollection<WiFi_Model> WiFiList { get => wifiList; set { wifiList = value; OnPropertyChanged(StringTable.aca(1626813291)); } }
    /// <summary>
    /// Replacing a collection through its setter notifies bindings under a string-table key.
    /// Calling Clear or Add on the existing instance relies on the collection's own change events
    /// instead.
    /// </summary>
    public ObservableCollection<QuickFilterModel> QuickFilterSSID { get => quickFilterSSID; set { quickFilterSSID = value; OnPropertyChanged(StringTable.aca(1626813304)); } }
    public ObservableCollection<QuickFilterModel> QuickFilterVendor { get => quickFilterVendor; set { quickFilterVendor = value; OnPropertyChanged(StringTable.aca(1626813262)); } }
    public ObservableCollection<QuickFilterModel_Type> QuickFilterMode { get => quickFilterMode; set { quickFilterMode = value; OnPropertyChanged(StringTable.aca(1626813270)); } }
    public ObservableCollection<QuickFilterModel_Numeric> QuickFilterChannel { get => quickFilterChannel; set { quickFilterChannel = value; OnPropertyChanged(StringTable.aca(1626813372)); } }
    public ObservableCollection<QuickFilterModel> QuickFilterChannelWidth { get => quickFilterChannelWidth; set { quickFilterChannelWidth = value; OnPropertyChanged(StringTable.aca(1626813319)); } }
    public ObservableCollection<QuickFilterModel> QuickFilterSecurity { get => quickFilterSecurity; set { quickFilterSecurity = value; OnPropertyChanged(StringTable.aca(1626813413)); } }
    public ObservableCollection<QuickFilterModel> QuickFilterAccessPoint { get => quickFilterAccessPoint; set { quickFilterAccessPoint = value; OnPropertyChanged(StringTable.aca(1626813391)); } }


    // Functions
    public void ClearAll()
    {
        // Empties the existing instances rather than assigning new ones, so bindings stay attached
        // to the same collections.
        WiFiList.Clear();
        QuickFilterSSID.Clear();
        QuickFilterVendor.Clear();
        QuickFilterMode.Clear();
        QuickFilterChannel.Clear();
        QuickFilterChannelWidth.Clear();
        QuickFilterSecurity.Clear();
        QuickFilterAccessPoint.Clear();
    }

    /// <summary>
    /// Appends with no duplicate check. UpdateNetwork only merges into an entry that was added here
    /// first.
    /// </summary>
    public void AddNetwork(WiFi_Model network)
    {
        // Adding new WiFi item.
        WiFiList.Add(network);
    }

    /// <summary>
    /// Removes the first entry that the collection considers equal to the argument; nothing happens
    /// if none matches.
    /// </summary>
    public void RemoveNetwork(WiFi_Model network)
    {
        // Removing WiFi item.
        WiFiList.Remove(network);
    }

    /// <summary>
    /// Looks up the entry with the same SSID, BSSID and Frequency. When none exists the update is
    /// dropped, because this method never adds.
    /// </summary>
    public void UpdateNetwork(WiFi_Model network)
    {
        // Check if an item exists for the same network.
        WiFi_Model existing = wifiList.FirstOrDefault(item => item.SSID == network.SSID && item.BSSID == network.BSSID && item.Frequency == network.Frequency);

        // Modifying the existing item.
        if (existing != null)
        {
            // The field updates run under a lock on the matched entry, so they do not interleave
            // with other code that locks the same instance. The search above runs outside that
            // lock.
            lock (existing)
            {
                // Each range only widens: a Max field rises when the new reading is higher, and a
                // Min field falls when it is lower. For example, MaxRSSI -60 and MinRSSI -75 with
                // a reading of -55 become -55 and -75.
                if (network.RSSI > existing.MaxRSSI)
                {
                    existing.MaxRSSI = network.RSSI;
                }

                if (network.RSSI < existing.MinRSSI)
                {
                    existing.MinRSSI = network.RSSI;
                }

                if (network.LinkQuality > existing.MaxLinkQuality)
                {
                    existing.MaxLinkQuality = network.LinkQuality;
                }

                if (network.LinkQuality < existing.MinLinkQuality)
                {
                    existing.MinLinkQuality = network.LinkQuality;
                }

                if (network.ChannelUtilization > existing.MaxChannelUtilization)
                {
                    existing.MaxChannelUtilization = network.ChannelUtilization;
                }

                if (network.ChannelUtilization < existing.MinChannelUtilization)
                {
                    existing.MinChannelUtilization = network.ChannelUtilization;
                }

                if (network.SNR > existing.MaxSNR)
                {
                    existing.MaxSNR = network.SNR;
                }

                if (network.SNR < existing.MinSNR)
                {
                    existing.MinSNR = network.SNR;
                }

                // Everything from here on is overwritten with the new scan's values instead of
                // being combined.
                existing.TimeStampValue = network.TimeStampValue;
                existing.HostTimeStampValue = network.HostTimeStampValue;
                existing.ProtectionMode = network.ProtectionMode;
                existing.DtimPeriod = network.DtimPeriod;
                existing.BarkerPreamble = network.BarkerPreamble;
                existing.HashCode = network.HashCode;
                existing.CapabilityBits = network.CapabilityBits;
                existing.CapabilityBytes = network.CapabilityBytes;
                existing.Amendments_d = network.Amendments_d;
                existing.Amendments_e = network.Amendments_e;
                existing.Amendments_h = network.Amendments_h;
                existing.Amendments_i = network.Amendments_i;
                existing.Amendments_k = network.Amendments_k;
                existing.Amendments_r = network.Amendments_r;
                existing.Amendments_s = network.Amendments_s;
                existing.Amendments_v = network.Amendments_v;
                existing.Amendments_w = network.Amendments_w;
                existing.Timestamp = network.Timestamp;
                existing.GuardInterval = network.GuardInterval;
                existing.APModel = network.APModel;
                existing.APName = network.APName;
                existing.Amendments = network.Amendments;
                existing.MaxPower = network.MaxPower;
                existing.MinPower = network.MinPower;

                existing.ieee80211_v = network.ieee80211_v;
                existing.ieee80211_k = network.ieee80211_k;
                existing.ieee80211_r = network.ieee80211_r;
                existing.ieee80211_w = network.ieee80211_w;

                existing.RSSIColor = network.RSSIColor;
                existing.SNRColor = network.SNRColor;
                existing.SignalColor = network.SignalColor;
                existing.UtilizationColor = network.UtilizationColor;
                existing.FontColor = network.FontColor;
                existing.ChannelUtilization = network.ChannelUtilization;
                existing.LastSeen = network.LastSeen;
                existing.Vendor = network.Vendor;
                existing.Band = network.Band;
                // SSID, BSSID and Frequency are the match keys, so these assignments leave them
                // unchanged.
                existing.SSID = network.SSID;
                existing.BSSID = network.BSSID;
                existing.RSSI = network.RSSI;
                existing.LinkQuality = network.LinkQuality;
                existing.Frequency = network.Frequency;
                existing.MinMCS = network.MinMCS;
                existing.MaxMCS = network.MaxMCS;
                existing.Type80211String = network.Type80211String;
                existing.Security = network.Security;
                existing.GroupCipher = network.GroupCipher;
                existing.PairwiseCipher = network.PairwiseCipher;
                existing.AKMSuite = network.AKMSuite;
                existing.BSSType = network.BSSType;
                existing.Connected = network.Connected;
                existing.Secured = network.Secured;
                existing.SNR = network.SNR;
                existing.Noise = network.Noise;
                existing.SupportedRatesNonBasics = network.SupportedRatesNonBasics;
                existing.SupportedRatesBasics = network.SupportedRatesBasics;
                existing.SupportedRates = network.SupportedRates;
                existing.BasicRateSet = network.BasicRateSet;
                existing.Streams = network.Streams;
                existing.SecuredIconVisibility = network.SecuredIconVisibility;
                existing.CenterFrequency = network.CenterFrequency;
                existing.Stations = network.Stations;
                existing.Country = network.Country;
                existing.BSSLoad = network.BSSLoad;
                existing.InformationElements = network.InformationElements;
                existing.BeaconPeriod = network.BeaconPeriod;
                existing.ChannelWidthString = network.ChannelWidthString;
                existing.CenterChannel = network.CenterChannel;
                existing.SecondaryChannel = network.SecondaryChannel;
                existing.ChannelWidth = network.ChannelWidth;
                existing.Gen = network.Gen;
                // The unreachable flag and count are copied as given, and the flag decides below
                // whether history is recorded.
                existing.IsUnreachable = network.IsUnreachable;
                existing.UnreachableCount = network.UnreachableCount;

                // History grows only for reachable networks and only when the scan mode is not
                // Replay.
                if (!network.IsUnreachable && Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().Scan.Mode != AnalyzerMode.Replay)
                {
                    try
                    {
                        // The four series hold RSSI, SNR, link quality and channel utilization in
                        // that order, each keyed by the app's last update. Any exception here is
                        // swallowed, so the copied fields above stay updated even if history
                        // cannot be extended.
                        existing.History[0].Add(Spectrum.Views.WinFiApp.GetLastUpdate(), network.RSSI);
                        existing.History[1].Add(Spectrum.Views.WinFiApp.GetLastUpdate(), network.SNR);
                        existing.History[2].Add(Spectrum.Views.WinFiApp.GetLastUpdate(), network.LinkQuality);
                        existing.History[3].Add(Spectrum.Views.WinFiApp.GetLastUpdate(), network.ChannelUtilization);
                    }
                    catch 
                    {
                    }
                }
            }
        }
    }
}

/// <summary>
/// Per-channel drawing data. Only the two shape properties raise change notifications; the other
/// setters store their values without notifying bindings.
/// </summary>
public sealed class NetworkChannelItem : NotifyBase
{
    // Private members
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int hashCode;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int rssi;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int channel;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int secondaryChannel;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private int channelWidth;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool selected;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool connected;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool coChannel;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool overlappingChannel;

    // UI
    private SpectrumItemShape spectrumItemShape;
    private LineShape channelNumberLine;

    // Public accessor
    public int HashCode { get => hashCode; set => hashCode = value; }
    public int RSSI { get => rssi; set => rssi = value; }
    public int Channel { get => channel; set => channel = value; }
    public int SecondaryChannel { get => secondaryChannel; set => secondaryChannel = value; }
    public int ChannelWidth { get => channelWidth; set => channelWidth = value; }
    public bool Selected { get => selected; set => selected = value; }
    public bool Connected { get => connected; set => connected = value; }
    public bool CoChannel { get => coChannel; set => coChannel = value; }
    public bool OverlappingChannel { get => overlappingChannel; set => overlappingChannel = value; }
    /// <summary>
    /// The shape and line objects are owned here for the view, and assigning either one notifies
    /// bindings under a string-table key.
    /// </summary>
    public SpectrumItemShape Spectrum_Item_Shape { get => spectrumItemShape; set { spectrumItemShape = value; OnPropertyChanged(StringTable.aca(1626850884)); } }
    public LineShape Channel_Number_Line { get => channelNumberLine; set { channelNumberLine = value; OnPropertyChanged(StringTable.aca(1626850990)); } }
}

/// <summary>
/// Status-bar text and visibility flags. Every setter stores a value and notifies only when it
/// actually changes, so assigning the same value again raises nothing.
/// </summary>
public sealed class ScanStatusViewModel : NotifyBase
{
    // Private members
    private string profileName;
    private string interfaceState;
    private string interfaceStateColor;
    private string sessionScan;
    private string frameCount;
    private string sessionLength;
    private bool centerVisibility;
    private bool scanCountVisibility;

    // Constructor
    public ScanStatusViewModel()
    {
        // The setters are used instead of the fields so that the initial values raise
        // notifications; the fields start as null, so each comparison sees a change.
        Frame_Count = StringTable.aca(1626849267);
        Session_Scan = StringTable.aca(1626849267);
        Session_Length = StringTable.aca(1626842558);

        // Session_Scan was just set to the same string-table value that hides the scan count, so
        // this flag is already false and the assignment raises nothing.
        ScanCount_Visibility = false;
    }

    // Public accessor
    public string Profile_Name
    {
        get => profileName;
        set
        {
            if (profileName != value)
            {
                profileName = value;
                OnPropertyChanged(StringTable.aca(1626842506));
            }
        }
    }

    public string Interface_State
    {
        get => interfaceState;
        set
        {
            if (interfaceState != value)
            {
                interfaceState = value;
                OnPropertyChanged(StringTable.aca(1626842527));
            }
        }
    }

    public string Interface_State_Color
    {
        get => interfaceStateColor;
        set
        {
            if (interfaceStateColor != value)
            {
                interfaceStateColor = value;
                OnPropertyChanged(StringTable.aca(1626842597));
            }
        }
    }

    public string Session_Scan
    {
        get => sessionScan;
        set
        {
            if (sessionScan != value)
            {
                // The scan count is shown whenever the session text differs from the string-table
                // value the constructor seeds it with. The flag is set before the text is stored,
                // so listeners hear about visibility first.
                ScanCount_Visibility = value != StringTable.aca(1626849267) ? true : false;
                sessionScan = value;
                OnPropertyChanged(StringTable.aca(1626842561));
            }
        }
    }

    public string Frame_Count
    {
        get => frameCount;
        set
        {
            if (frameCount != value)
            {
                frameCount = value;
                OnPropertyChanged(StringTable.aca(1626842578));
            }
        }
    }

    public string Session_Length
    {
        get => sessionLength;
        set
        {
            if (sessionLength != value)
            {
                sessionLength = value;
                OnPropertyChanged(StringTable.aca(1626842148));
            }
        }
    }


    public bool Center_Visibility
    {
        get => centerVisibility;
        set
        {
            if (centerVisibility != value)
            {
                centerVisibility = value;
                OnPropertyChanged(StringTable.aca(1626842123));
            }
        }
    }
    public bool ScanCount_Visibility
    {
        get => scanCountVisibility;
        set
        {
            if (scanCountVisibility != value)
            {
                scanCountVisibility = value;
                OnPropertyChanged(StringTable.aca(1626842131));
            }
        }
    }
}
/// <summary>
/// One-way converter that turns a bound network into a quality label; ConvertBack is not supported.
/// </summary>
public sealed class SignalQualityConverter2 : IValueConverter
{
    public SignalQualityConverter2()
    {

    }

    /// <summary>
    /// Class name from the string table, passed to the exception log.
    /// </summary>
    private static string ClassName = StringTable.aca(1626813750);
    /// <summary>
    /// A value that is not a WiFi_Model gives null, and the resulting exception is logged and
    /// turned into an empty string. The metric key passed is the third one GetQualityLevel checks,
    /// so it uses threshold set 2 and the final branch.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {

        try
        {
            // Convert to WiFi_Model.
            WiFi_Model network = value as WiFi_Model;

            // Get the link quality level.
            return GetQualityLevel(StringTable.aca(1626850145), network.AvgLinkQuality);
        }
        catch (Exception ex)
        {
            Spectrum.Views.WinFiApp.LogException(ClassName, Spectrum.Views.WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// Throws unconditionally, so bindings using this converter must be one-way.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Maps a metric key and a value to one of four string-table labels using the display profile's
    /// thresholds. Any exception, such as a missing profile or threshold entry, is logged and gives
    /// an empty string.
    /// </summary>
    private string GetQualityLevel(string metric, double value)
    {
        try
        {
            // A metric that matches none of the four keys keeps index 0 and then takes the final,
            // lower-is-worse branch.
            int thresholdIndex = 0;
            double goodStart, goodEnd, weakStart, weakEnd, poorStart;

            if (metric == StringTable.aca(1626850057))
                thresholdIndex = 0;
            else if (metric == StringTable.aca(1626850076))
                thresholdIndex = 1;
            else if (metric == StringTable.aca(1626850145))
                thresholdIndex = 2;
            else if (metric == StringTable.aca(1626850162))
                thresholdIndex = 3;

            // Works in ranges between 100 to -100
            value = value < 0 ? 100 - Math.Abs(value) : value;

            // Negative inputs are first moved into 0..100 by taking 100 minus their magnitude, so
            // -70 becomes 30. For the first metric key the value is then inverted, so that 30
            // becomes 70.
            if (metric == StringTable.aca(1626850057))
            {
                // Inverting
                value = 100 - value;
            }

            // Reading thresholds
            _ = Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Excellent_Start;
            // Each threshold is read from the profile selected by the current display mode, at the
            // index chosen above.
            goodStart = Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Good_Start;
            goodEnd = Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Good_End;
            weakStart = Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Weak_Start;
            weakEnd = Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Weak_End;
            poorStart = Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Poor_Start;

            // For the first and fourth metric keys, higher values are worse: anything above
            // poorStart gets the first label before the weak and good ranges are tested.
            if (metric == StringTable.aca(1626850057))
            {
                // The ranges are tested in order (poor, weak, good), each open at its start and
                // closed at its end. A value outside all of them gets the remaining label.
                if (value > poorStart)
                    return StringTable.aca(1626813802);
                else if (value > weakStart && value <= weakEnd)
                    return StringTable.aca(1626813799);
                else if (value > goodStart && value <= goodEnd)
                    return StringTable.aca(1626813808);

                return StringTable.aca(1626813773);
            }
            else if (metric == StringTable.aca(1626850162))
            {
                // Uses the same comparisons as the first key, but without the inversion applied
                // earlier.
                if (value > poorStart)
                    return StringTable.aca(1626813802);
                else if (value > weakStart && value <= weakEnd)
                    return StringTable.aca(1626813799);
                else if (value > goodStart && value <= goodEnd)
                    return StringTable.aca(1626813808);

                return StringTable.aca(1626813773);
            }
            else
            {
                // For all other keys, lower values are worse, so the comparisons flip. With
                // poorStart 30, a value of 25 gets the first label; otherwise the weak and good
                // ranges run downward from start to end.
                if (value < poorStart)
                    return StringTable.aca(1626813802);
                else if (value < weakStart && value >= weakEnd)
                    return StringTable.aca(1626813799);
                else if (value < goodStart && value >= goodEnd)
                    return StringTable.aca(1626813808);

                // A value that falls in no range gets this label, as in the two branches above.
                return StringTable.aca(1626813773);
            }
        }
        catch (Exception ex)
        {
            // The failure is logged with the class name and caller before falling through to the
            // empty result.
            Spectrum.Views.WinFiApp.LogException(ClassName, Spectrum.Views.WinFiApp.GetCallerName(), ex);
        }

        // An empty string is what a binding receives when conversion failed.
        return string.Empty;
    }
}
