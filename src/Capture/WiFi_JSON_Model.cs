using System;
using System.Runtime.Serialization;
using Spectrum.Views;
using WinFi;

/// <summary>
/// One network as the JSON and CSV exports write it: a grid row (WiFi_Model) or a beacon of a capture, with the
/// number of the scan it belongs to. No text is null.
/// </summary>
[DataContract]
public sealed class WiFi_JSON_Model
{
    private static TimestampLookup macAges;

    public WiFi_JSON_Model(WiFi_Model model, int scanNumber)
    {
        ScanNumber = scanNumber;
        SSID = model.SSID ?? string.Empty;
        BSSID = model.BSSID ?? string.Empty;
        Vendor = model.Vendor ?? string.Empty;
        APName = model.APName ?? string.Empty;
        APModel = model.APModel ?? string.Empty;
        Annotation = model.Annotation ?? string.Empty;
        RSSI = model.RSSI;
        Noise = model.Noise;
        SNR = model.SNR;
        Signal = model.LinkQuality;
        CenterChannel = model.CenterChannel;
        SecondaryChannel = model.SecondaryChannel;
        ChannelWidth = model.ChannelWidth;
        GuardInterval = model.GuardInterval ?? string.Empty;
        Band = model.Band ?? string.Empty;
        Frequency = model.Frequency;
        Streams = model.Streams;
        Stations = model.Stations;
        ChannelUtilization = model.ChannelUtilization;
        MinMCS = model.MinMCS ?? string.Empty;
        MaxMCS = model.MaxMCS ?? string.Empty;
        SupportedRates = model.SupportedRates ?? string.Empty;
        BasicRateSet = model.BasicRateSet ?? string.Empty;
        BeaconPeriod = model.BeaconPeriod;
        Type80211 = model.Type80211String ?? string.Empty;
        Amendments = model.Amendments ?? string.Empty;
        WiFiGeneration = model.Gen ?? string.Empty;
        Country = model.Country ?? string.Empty;
        BSSType = model.BSSType ?? string.Empty;
        Security = model.Security ?? string.Empty;
        GroupCipher = model.GroupCipher ?? string.Empty;
        PairwiseCipher = model.PairwiseCipher ?? string.Empty;
        AKMSuite = model.AKMSuite ?? string.Empty;
        MinPower = model.MinPower ?? string.Empty;
        MaxPower = model.MaxPower ?? string.Empty;
        MacAge = model.MacAge;
        FirstSeen = model.FirstSeen;
        LastSeen = model.LastSeen;
    }

    public WiFi_JSON_Model(BeaconInfo beacon, int scanNumber)
    {
        DateTime seen = WinFiApp.UnixEpoch.AddTicks((long)beacon.GetHostTicks()).ToLocalTime();
        ScanNumber = scanNumber;
        SSID = beacon.GetSsid() ?? string.Empty;
        BSSID = beacon.BSSID?.ToString() ?? string.Empty;
        Vendor = string.Empty;
        APName = beacon.APName ?? string.Empty;
        APModel = beacon.APModel ?? string.Empty;
        Annotation = WinFiApp.Tracker.GetAnnotation(beacon.GetIdHash());
        RSSI = beacon.GetRssi();
        Noise = beacon.Noise;
        SNR = beacon.SNR;
        Signal = beacon.GetSignalStrength();
        CenterChannel = beacon.CenterChannel;
        SecondaryChannel = beacon.GetChannelOffset();
        ChannelWidth = beacon.Width;
        GuardInterval = beacon.GuardInterval ?? string.Empty;
        Frequency = beacon.GetCenterFrequency();
        Band = Frequency >= 5955u ? StringTable.Get(1626801827) : CenterChannel <= 14 ? StringTable.Get(1626847191) : StringTable.Get(1626820150);
        Streams = beacon.Streams;
        Stations = beacon.Stations;
        ChannelUtilization = beacon.ChannelUtilization;
        MinMCS = beacon.MinMCS + StringTable.Get(1626820098);
        MaxMCS = beacon.MaxMCS + StringTable.Get(1626820098);
        SupportedRates = WlanHelpers.FormatSupportedRates(beacon.GetSupportedRates()) ?? string.Empty;
        BasicRateSet = beacon.BasicRateSet ?? string.Empty;
        BeaconPeriod = beacon.BeaconPeriod;
        Type80211 = beacon.Type80211String ?? string.Empty;
        Amendments = beacon.Amendments ?? string.Empty;
        WiFiGeneration = beacon.Gen ?? string.Empty;
        Country = beacon.Country ?? string.Empty;
        BSSType = beacon.GetInformationText() ?? string.Empty;
        Security = beacon.Security ?? string.Empty;
        GroupCipher = beacon.GroupCipher ?? string.Empty;
        PairwiseCipher = beacon.PairwiseCipher ?? string.Empty;
        AKMSuite = beacon.AKMSuite ?? string.Empty;
        MinPower = beacon.MinPower ?? string.Empty;
        MaxPower = beacon.MaxPower ?? string.Empty;
        MacAge = (macAges ??= new TimestampLookup(WinFiApp.GetDataFolder())).ResolveDate(beacon.BSSID);
        FirstSeen = seen;
        LastSeen = seen;
    }

    [DataMember] public int ScanNumber { get; set; }
    [DataMember] public string SSID { get; set; }
    [DataMember] public string BSSID { get; set; }
    [DataMember] public string Vendor { get; set; }
    [DataMember] public string APName { get; set; }
    [DataMember] public string APModel { get; set; }
    [DataMember] public string Annotation { get; set; }
    [DataMember] public int RSSI { get; set; }
    [DataMember] public int Noise { get; set; }
    [DataMember] public int SNR { get; set; }
    [DataMember] public int Signal { get; set; }
    [DataMember] public int CenterChannel { get; set; }
    [DataMember] public int SecondaryChannel { get; set; }
    [DataMember] public int ChannelWidth { get; set; }
    [DataMember] public string GuardInterval { get; set; }
    [DataMember] public string Band { get; set; }
    [DataMember] public uint Frequency { get; set; }
    [DataMember] public int Streams { get; set; }
    [DataMember] public uint Stations { get; set; }
    [DataMember] public int ChannelUtilization { get; set; }
    [DataMember] public string MinMCS { get; set; }
    [DataMember] public string MaxMCS { get; set; }
    [DataMember] public string SupportedRates { get; set; }
    [DataMember] public string BasicRateSet { get; set; }
    [DataMember] public double BeaconPeriod { get; set; }
    [DataMember] public string Type80211 { get; set; }
    [DataMember] public string Amendments { get; set; }
    [DataMember] public string WiFiGeneration { get; set; }
    [DataMember] public string Country { get; set; }
    [DataMember] public string BSSType { get; set; }
    [DataMember] public string Security { get; set; }
    [DataMember] public string GroupCipher { get; set; }
    [DataMember] public string PairwiseCipher { get; set; }
    [DataMember] public string AKMSuite { get; set; }
    [DataMember] public string MinPower { get; set; }
    [DataMember] public string MaxPower { get; set; }
    [DataMember] public DateTime MacAge { get; set; }
    [DataMember] public DateTime FirstSeen { get; set; }
    [DataMember] public DateTime LastSeen { get; set; }
}
