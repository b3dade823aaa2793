using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using WinFi.Shared.MVVM;
using WinFi.Shared.PCAP;
using WinFi.WLAN;

namespace WinFi
{
    /// <summary>
    /// One row of the network list: one BSS with the values of its last beacon (BeaconInfo) and the statistics
    /// kept over the scans. Rows are updated in place, so every setter raises PropertyChanged.
    /// </summary>
    public class WiFi_Model : NotifyBase
    {
        /// <summary>The row's id, its BSS hash.</summary>
        public int ID => HashCode;

        private int _HashCode;
        public int HashCode { get => _HashCode; set => Set(ref _HashCode, value); }

        /// <summary>Kept at 0: the 2D spectrum sorts by it after sorting by signal, which keeps the signal order.</summary>
        private int _InternalWiFi_Index;
        public int InternalWiFi_Index { get => _InternalWiFi_Index; set => Set(ref _InternalWiFi_Index, value); }

        private string _SSID;
        public string SSID { get => _SSID; set => Set(ref _SSID, value); }

        private string _BSSID;
        public string BSSID { get => _BSSID; set => Set(ref _BSSID, value); }

        private string _Vendor;
        public string Vendor { get => _Vendor; set => Set(ref _Vendor, value); }

        private string _Band;
        public string Band { get => _Band; set => Set(ref _Band, value); }

        private uint _Frequency;
        public uint Frequency { get => _Frequency; set => Set(ref _Frequency, value); }

        private string _CenterFrequency;
        public string CenterFrequency { get => _CenterFrequency; set => Set(ref _CenterFrequency, value); }

        private int _CenterChannel;
        public int CenterChannel { get => _CenterChannel; set => Set(ref _CenterChannel, value); }

        private int _SecondaryChannel;
        public int SecondaryChannel { get => _SecondaryChannel; set => Set(ref _SecondaryChannel, value); }

        private int _ChannelWidth;
        public int ChannelWidth { get => _ChannelWidth; set => Set(ref _ChannelWidth, value); }

        private string _ChannelWidthString;
        public string ChannelWidthString { get => _ChannelWidthString; set => Set(ref _ChannelWidthString, value); }

        private int _RSSI;
        public int RSSI { get => _RSSI; set => Set(ref _RSSI, value); }

        private int _MinRSSI;
        public int MinRSSI { get => _MinRSSI; set => Set(ref _MinRSSI, value); }

        private int _MaxRSSI;
        public int MaxRSSI { get => _MaxRSSI; set => Set(ref _MaxRSSI, value); }

        private int _AvgRSSI;
        public int AvgRSSI { get => _AvgRSSI; set => Set(ref _AvgRSSI, value); }

        private int _SNR;
        public int SNR { get => _SNR; set => Set(ref _SNR, value); }

        private int _MinSNR;
        public int MinSNR { get => _MinSNR; set => Set(ref _MinSNR, value); }

        private int _MaxSNR;
        public int MaxSNR { get => _MaxSNR; set => Set(ref _MaxSNR, value); }

        private int _AvgSNR;
        public int AvgSNR { get => _AvgSNR; set => Set(ref _AvgSNR, value); }

        private int _Noise;
        public int Noise { get => _Noise; set => Set(ref _Noise, value); }

        private int _LinkQuality;
        public int LinkQuality { get => _LinkQuality; set => Set(ref _LinkQuality, value); }

        private int _MinLinkQuality;
        public int MinLinkQuality { get => _MinLinkQuality; set => Set(ref _MinLinkQuality, value); }

        private int _MaxLinkQuality;
        public int MaxLinkQuality { get => _MaxLinkQuality; set => Set(ref _MaxLinkQuality, value); }

        private int _AvgLinkQuality;
        public int AvgLinkQuality { get => _AvgLinkQuality; set => Set(ref _AvgLinkQuality, value); }

        private int _ChannelUtilization;
        public int ChannelUtilization { get => _ChannelUtilization; set => Set(ref _ChannelUtilization, value); }

        private int _MinChannelUtilization;
        public int MinChannelUtilization { get => _MinChannelUtilization; set => Set(ref _MinChannelUtilization, value); }

        private int _MaxChannelUtilization;
        public int MaxChannelUtilization { get => _MaxChannelUtilization; set => Set(ref _MaxChannelUtilization, value); }

        private int _AvgChannelUtilization;
        public int AvgChannelUtilization { get => _AvgChannelUtilization; set => Set(ref _AvgChannelUtilization, value); }

        private Visibility _RSSIVisibility;
        public Visibility RSSIVisibility { get => _RSSIVisibility; set => Set(ref _RSSIVisibility, value); }

        private Visibility _LinkQualityVisibility;
        public Visibility LinkQualityVisibility { get => _LinkQualityVisibility; set => Set(ref _LinkQualityVisibility, value); }

        private Visibility _SNRVisibility;
        public Visibility SNRVisibility { get => _SNRVisibility; set => Set(ref _SNRVisibility, value); }

        private Visibility _ChannelUtilizationVisibility;
        public Visibility ChannelUtilizationVisibility { get => _ChannelUtilizationVisibility; set => Set(ref _ChannelUtilizationVisibility, value); }

        private Visibility _BSSLoad;
        public Visibility BSSLoad { get => _BSSLoad; set => Set(ref _BSSLoad, value); }

        private uint _Stations;
        public uint Stations { get => _Stations; set => Set(ref _Stations, value); }

        private DateTime _FirstSeen;
        public DateTime FirstSeen { get => _FirstSeen; set => Set(ref _FirstSeen, value); }

        private DateTime _LastSeen;
        public DateTime LastSeen { get => _LastSeen; set => Set(ref _LastSeen, value); }

        private TimeSpan _Timestamp;
        public TimeSpan Timestamp { get => _Timestamp; set => Set(ref _Timestamp, value); }

        private ulong _TimeStampValue;
        public ulong TimeStampValue { get => _TimeStampValue; set => Set(ref _TimeStampValue, value); }

        private ulong _HostTimeStampValue;
        public ulong HostTimeStampValue { get => _HostTimeStampValue; set => Set(ref _HostTimeStampValue, value); }

        private DateTime _MacAge;
        public DateTime MacAge { get => _MacAge; set => Set(ref _MacAge, value); }

        private string _Annotation;
        public string Annotation { get => _Annotation; set => Set(ref _Annotation, value); }

        private bool _IsUnreachable;
        public bool IsUnreachable { get => _IsUnreachable; set { if (_IsUnreachable != value) { Set(ref _IsUnreachable, value); OnPropertyChanged(nameof(Seen)); } } }

        private int _UnreachableCount;
        public int UnreachableCount { get => _UnreachableCount; set => Set(ref _UnreachableCount, value); }

        private bool? _Connected;
        public bool? Connected { get => _Connected; set => Set(ref _Connected, value); }

        /// <summary>The "seen" text while the network is reachable (the gauges and signal bars colour it then), else empty.</summary>
        public string Seen => IsUnreachable ? string.Empty : StringTable.aca(1626850111);

        private Dictionary<int, Dictionary<DateTime, int>> _History;
        public Dictionary<int, Dictionary<DateTime, int>> History { get => _History; set => Set(ref _History, value); }

        private string _Security;
        public string Security { get => _Security; set => Set(ref _Security, value); }

        private bool _Secured;
        public bool Secured { get => _Secured; set => Set(ref _Secured, value); }

        private Visibility _SecuredIconVisibility;
        public Visibility SecuredIconVisibility { get => _SecuredIconVisibility; set => Set(ref _SecuredIconVisibility, value); }

        private string _GroupCipher;
        public string GroupCipher { get => _GroupCipher; set => Set(ref _GroupCipher, value); }

        private string _PairwiseCipher;
        public string PairwiseCipher { get => _PairwiseCipher; set => Set(ref _PairwiseCipher, value); }

        private string _AKMSuite;
        public string AKMSuite { get => _AKMSuite; set => Set(ref _AKMSuite, value); }

        private string _Type80211String;
        public string Type80211String { get => _Type80211String; set => Set(ref _Type80211String, value); }

        private string _Gen;
        public string Gen { get => _Gen; set => Set(ref _Gen, value); }

        private int _Streams;
        public int Streams { get => _Streams; set => Set(ref _Streams, value); }

        private string _MinMCS;
        public string MinMCS { get => _MinMCS; set => Set(ref _MinMCS, value); }

        private string _MaxMCS;
        public string MaxMCS { get => _MaxMCS; set => Set(ref _MaxMCS, value); }

        private double _MinMCSValue;
        public double MinMCSValue { get => _MinMCSValue; set => Set(ref _MinMCSValue, value); }

        private double _MaxMCSValue;
        public double MaxMCSValue { get => _MaxMCSValue; set => Set(ref _MaxMCSValue, value); }

        private string _BasicRateSet;
        public string BasicRateSet { get => _BasicRateSet; set => Set(ref _BasicRateSet, value); }

        private string _SupportedRates;
        public string SupportedRates { get => _SupportedRates; set => Set(ref _SupportedRates, value); }

        private string _SupportedRatesBasics;
        public string SupportedRatesBasics { get => _SupportedRatesBasics; set => Set(ref _SupportedRatesBasics, value); }

        private string _SupportedRatesNonBasics;
        public string SupportedRatesNonBasics { get => _SupportedRatesNonBasics; set => Set(ref _SupportedRatesNonBasics, value); }

        private double _BeaconPeriod;
        public double BeaconPeriod { get => _BeaconPeriod; set => Set(ref _BeaconPeriod, value); }

        private string _DtimPeriod;
        public string DtimPeriod { get => _DtimPeriod; set => Set(ref _DtimPeriod, value); }

        private string _ProtectionMode;
        public string ProtectionMode { get => _ProtectionMode; set => Set(ref _ProtectionMode, value); }

        private string _GuardInterval;
        public string GuardInterval { get => _GuardInterval; set => Set(ref _GuardInterval, value); }

        private string _APName;
        public string APName { get => _APName; set => Set(ref _APName, value); }

        private string _APModel;
        public string APModel { get => _APModel; set => Set(ref _APModel, value); }

        private string _Amendments;
        public string Amendments { get => _Amendments; set => Set(ref _Amendments, value); }

        private string _MaxPower;
        public string MaxPower { get => _MaxPower; set => Set(ref _MaxPower, value); }

        private string _MinPower;
        public string MinPower { get => _MinPower; set => Set(ref _MinPower, value); }

        private string _Country;
        public string Country { get => _Country; set => Set(ref _Country, value); }

        private string _BSSType;
        public string BSSType { get => _BSSType; set => Set(ref _BSSType, value); }

        private Visibility _Amendments_d;
        public Visibility Amendments_d { get => _Amendments_d; set => Set(ref _Amendments_d, value); }

        private Visibility _Amendments_e;
        public Visibility Amendments_e { get => _Amendments_e; set => Set(ref _Amendments_e, value); }

        private Visibility _Amendments_h;
        public Visibility Amendments_h { get => _Amendments_h; set => Set(ref _Amendments_h, value); }

        private Visibility _Amendments_i;
        public Visibility Amendments_i { get => _Amendments_i; set => Set(ref _Amendments_i, value); }

        private Visibility _Amendments_k;
        public Visibility Amendments_k { get => _Amendments_k; set => Set(ref _Amendments_k, value); }

        private Visibility _Amendments_r;
        public Visibility Amendments_r { get => _Amendments_r; set => Set(ref _Amendments_r, value); }

        private Visibility _Amendments_s;
        public Visibility Amendments_s { get => _Amendments_s; set => Set(ref _Amendments_s, value); }

        private Visibility _Amendments_v;
        public Visibility Amendments_v { get => _Amendments_v; set => Set(ref _Amendments_v, value); }

        private Visibility _Amendments_w;
        public Visibility Amendments_w { get => _Amendments_w; set => Set(ref _Amendments_w, value); }

        private Visibility _ieee80211_k;
        public Visibility ieee80211_k { get => _ieee80211_k; set => Set(ref _ieee80211_k, value); }

        private Visibility _ieee80211_v;
        public Visibility ieee80211_v { get => _ieee80211_v; set => Set(ref _ieee80211_v, value); }

        private Visibility _BarkerPreamble;
        public Visibility BarkerPreamble { get => _BarkerPreamble; set => Set(ref _BarkerPreamble, value); }

        private string _ieee80211_r;
        public string ieee80211_r { get => _ieee80211_r; set => Set(ref _ieee80211_r, value); }

        private string _ieee80211_w;
        public string ieee80211_w { get => _ieee80211_w; set => Set(ref _ieee80211_w, value); }

        private BitArray _CapabilityBits;
        public BitArray CapabilityBits { get => _CapabilityBits; set => Set(ref _CapabilityBits, value); }

        private byte[] _CapabilityBytes;
        public byte[] CapabilityBytes { get => _CapabilityBytes; set => Set(ref _CapabilityBytes, value); }

        private InformationElementParser.Settings _IeSettings;
        public InformationElementParser.Settings IeSettings { get => _IeSettings; set => Set(ref _IeSettings, value); }

        private IEnumerable<global::InformationElements.InformationElement> _InformationElements;
        public IEnumerable<global::InformationElements.InformationElement> InformationElements { get => _InformationElements; set => Set(ref _InformationElements, value); }

        private WinFiBssEntry _BSSEntry;
        public WinFiBssEntry BSSEntry { get => _BSSEntry; set => Set(ref _BSSEntry, value); }

        private Packet _Packet;
        public Packet Packet { get => _Packet; set => Set(ref _Packet, value); }

        private string _RSSIColor;
        public string RSSIColor { get => _RSSIColor; set => Set(ref _RSSIColor, value); }

        private string _SNRColor;
        public string SNRColor { get => _SNRColor; set => Set(ref _SNRColor, value); }

        private string _SignalColor;
        public string SignalColor { get => _SignalColor; set => Set(ref _SignalColor, value); }

        private string _UtilizationColor;
        public string UtilizationColor { get => _UtilizationColor; set => Set(ref _UtilizationColor, value); }

        private string _FontColor;
        public string FontColor { get => _FontColor; set => Set(ref _FontColor, value); }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }
    }
}
