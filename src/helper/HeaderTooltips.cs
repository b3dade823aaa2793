using System.Runtime.Serialization;

namespace WinFi.helper
{
    /// <summary>
    /// Provides the XML serialization class of the Network column headers.
    /// </summary>
    [DataContract]
    public sealed class HeaderToolTips
    {
        /// <summary>
        /// Title of the BSSID header tooltip.
        /// </summary>
        [DataMember]
        public string BSSID_Title { get; set; }

        /// <summary>
        /// Description of the BSSID header tooltip.
        /// </summary>
        [DataMember]
        public string BSSID_Text { get; set; }

        /// <summary>
        /// Title of the SSID header tooltip.
        /// </summary>
        [DataMember]
        public string SSID_Title { get; set; }

        /// <summary>
        /// Description of the SSID header tooltip.
        /// </summary>
        [DataMember]
        public string SSID_Text { get; set; }

        /// <summary>
        /// Title of the Vendor header tooltip.
        /// </summary>
        [DataMember]
        public string Vendor_Title { get; set; }

        /// <summary>
        /// Description of the Vendor header tooltip.
        /// </summary>
        [DataMember]
        public string Vendor_Text { get; set; }

        /// <summary>
        /// Title of the AP Name header tooltip.
        /// </summary>
        [DataMember]
        public string APName_Title { get; set; }

        /// <summary>
        /// Description of the AP Name header tooltip.
        /// </summary>
        [DataMember]
        public string APName_Text { get; set; }

        /// <summary>
        /// Title of the AP Model header tooltip.
        /// </summary>
        [DataMember]
        public string APModel_Title { get; set; }

        /// <summary>
        /// Description of the AP Model header tooltip.
        /// </summary>
        [DataMember]
        public string APModel_Text { get; set; }

        /// <summary>
        /// Title of the annotation header tooltip.
        /// </summary>
        [DataMember]
        public string Annotation_Title { get; set; }

        /// <summary>
        /// Description of the annotation header tooltip.
        /// </summary>
        [DataMember]
        public string Annotation_Text { get; set; }

        /// <summary>
        /// Title of the RSSI header tooltip.
        /// </summary>
        [DataMember]
        public string RSSI_Title { get; set; }

        /// <summary>
        /// Description of the RSSI header tooltip.
        /// </summary>
        [DataMember]
        public string RSSI_Text { get; set; }

        /// <summary>
        /// Title of the RSSIValue header tooltip.
        /// </summary>
        [DataMember]
        public string RSSIValue_Title { get; set; }

        /// <summary>
        /// Description of the RSSIValue header tooltip.
        /// </summary>
        [DataMember]
        public string RSSIValue_Text { get; set; }

        /// <summary>
        /// Title of the AvgRSSI header tooltip.
        /// </summary>
        [DataMember]
        public string AvgRSSI_Title { get; set; }

        /// <summary>
        /// Description of the AvgRSSI header tooltip.
        /// </summary>
        [DataMember]
        public string AvgRSSI_Text { get; set; }

        /// <summary>
        /// Title of the MinRSSI header tooltip.
        /// </summary>
        [DataMember]
        public string MinRSSI_Title { get; set; }

        /// <summary>
        /// Description of the MinRSSI header tooltip.
        /// </summary>
        [DataMember]
        public string MinRSSI_Text { get; set; }

        /// <summary>
        /// Title of the MaxRSSI header tooltip.
        /// </summary>
        [DataMember]
        public string MaxRSSI_Title { get; set; }

        /// <summary>
        /// Description of the MaxRSSI header tooltip.
        /// </summary>
        [DataMember]
        public string MaxRSSI_Text { get; set; }

        /// <summary>
        /// Title of the LinkQuality header tooltip.
        /// </summary>
        [DataMember]
        public string LinkQuality_Title { get; set; }

        /// <summary>
        /// Description of the LinkQuality header tooltip.
        /// </summary>
        [DataMember]
        public string LinkQuality_Text { get; set; }

        /// <summary>
        /// Title of the LinkQualityValue header tooltip.
        /// </summary>
        [DataMember]
        public string LinkQualityValue_Title { get; set; }

        /// <summary>
        /// Description of the LinkQualityValue header tooltip.
        /// </summary>
        [DataMember]
        public string LinkQualityValue_Text { get; set; }

        /// <summary>
        /// Title of the AvgLinkQuality header tooltip.
        /// </summary>
        [DataMember]
        public string AvgLinkQuality_Title { get; set; }

        /// <summary>
        /// Description of the AvgLinkQuality header tooltip.
        /// </summary>
        [DataMember]
        public string AvgLinkQuality_Text { get; set; }

        /// <summary>
        /// Title of the MinLinkQuality header tooltip.
        /// </summary>
        [DataMember]
        public string MinLinkQuality_Title { get; set; }

        /// <summary>
        /// Description of the MinLinkQuality header tooltip.
        /// </summary>
        [DataMember]
        public string MinLinkQuality_Text { get; set; }

        /// <summary>
        /// Title of the MaxLinkQuality header tooltip.
        /// </summary>
        [DataMember]
        public string MaxLinkQuality_Title { get; set; }

        /// <summary>
        /// Description of the MaxLinkQuality header tooltip.
        /// </summary>
        [DataMember]
        public string MaxLinkQuality_Text { get; set; }

        /// <summary>
        /// Title of the Noise header tooltip.
        /// </summary>
        [DataMember]
        public string Noise_Title { get; set; }

        /// <summary>
        /// Description of the Noise header tooltip.
        /// </summary>
        [DataMember]
        public string Noise_Text { get; set; }

        /// <summary>
        /// Title of the SNR header tooltip.
        /// </summary>
        [DataMember]
        public string SNR_Title { get; set; }

        /// <summary>
        /// Description of the SNR header tooltip.
        /// </summary>
        [DataMember]
        public string SNR_Text { get; set; }

        /// <summary>
        /// Title of the SNRValue header tooltip.
        /// </summary>
        [DataMember]
        public string SNRValue_Title { get; set; }

        /// <summary>
        /// Description of the SNRValue header tooltip.
        /// </summary>
        [DataMember]
        public string SNRValue_Text { get; set; }

        /// <summary>
        /// Title of the AvgSNR header tooltip.
        /// </summary>
        [DataMember]
        public string AvgSNR_Title { get; set; }

        /// <summary>
        /// Description of the AvgSNR header tooltip.
        /// </summary>
        [DataMember]
        public string AvgSNR_Text { get; set; }

        /// <summary>
        /// Title of the MinSNR header tooltip.
        /// </summary>
        [DataMember]
        public string MinSNR_Title { get; set; }

        /// <summary>
        /// Description of the MinSNR header tooltip.
        /// </summary>
        [DataMember]
        public string MinSNR_Text { get; set; }

        /// <summary>
        /// Title of the MaxSNR header tooltip.
        /// </summary>
        [DataMember]
        public string MaxSNR_Title { get; set; }

        /// <summary>
        /// Description of the MaxSNR header tooltip.
        /// </summary>
        [DataMember]
        public string MaxSNR_Text { get; set; }

        /// <summary>
        /// Title of the BeaconPeriod header tooltip.
        /// </summary>
        [DataMember]
        public string BeaconPeriod_Title { get; set; }

        /// <summary>
        /// Description of the BeaconPeriod header tooltip.
        /// </summary>
        [DataMember]
        public string BeaconPeriod_Text { get; set; }

        /// <summary>
        /// Title of the MinMCS header tooltip.
        /// </summary>
        [DataMember]
        public string MinMCS_Title { get; set; }

        /// <summary>
        /// Description of the MinMCS header tooltip.
        /// </summary>
        [DataMember]
        public string MinMCS_Text { get; set; }

        /// <summary>
        /// Title of the MaxMCS header tooltip.
        /// </summary>
        [DataMember]
        public string MaxMCS_Title { get; set; }

        /// <summary>
        /// Description of the MaxMCS header tooltip.
        /// </summary>
        [DataMember]
        public string MaxMCS_Text { get; set; }

        /// <summary>
        /// Title of the BasicRateSet header tooltip.
        /// </summary>
        [DataMember]
        public string BasicRateSet_Title { get; set; }

        /// <summary>
        /// Description of the BasicRateSet header tooltip.
        /// </summary>
        [DataMember]
        public string BasicRateSet_Text { get; set; }

        /// <summary>
        /// Title of the SupportedRatesCombined header tooltip.
        /// </summary>
        [DataMember]
        public string SupportedRatesCombined_Title { get; set; }

        /// <summary>
        /// Description of the SupportedRatesCombined header tooltip.
        /// </summary>
        [DataMember]
        public string SupportedRatesCombined_Text { get; set; }

        /// <summary>
        /// Title of the SupportedRatesBasics header tooltip.
        /// </summary>
        [DataMember]
        public string SupportedRatesBasics_Title { get; set; }

        /// <summary>
        /// Description of the SupportedRatesBasics header tooltip.
        /// </summary>
        [DataMember]
        public string SupportedRatesBasics_Text { get; set; }

        /// <summary>
        /// Title of the SupportedRatesNonBasics header tooltip.
        /// </summary>
        [DataMember]
        public string SupportedRatesNonBasics_Title { get; set; }

        /// <summary>
        /// Description of the SupportedRatesNonBasics header tooltip.
        /// </summary>
        [DataMember]
        public string SupportedRatesNonBasics_Text { get; set; }

        /// <summary>
        /// Title of the Band header tooltip.
        /// </summary>
        [DataMember]
        public string Band_Title { get; set; }

        /// <summary>
        /// Description of the Band header tooltip.
        /// </summary>
        [DataMember]
        public string Band_Text { get; set; }

        /// <summary>
        /// Title of the Channel header tooltip.
        /// </summary>
        [DataMember]
        public string Channel_Title { get; set; }

        /// <summary>
        /// Description of the Channel header tooltip.
        /// </summary>
        [DataMember]
        public string Channel_Text { get; set; }

        /// <summary>
        /// Title of the SecondaryChannel header tooltip.
        /// </summary>
        [DataMember]
        public string SecondaryChannel_Title { get; set; }

        /// <summary>
        /// Description of the SecondaryChannel header tooltip.
        /// </summary>
        [DataMember]
        public string SecondaryChannel_Text { get; set; }

        /// <summary>
        /// Title of the ChannelWidth header tooltip.
        /// </summary>
        [DataMember]
        public string ChannelWidth_Title { get; set; }

        /// <summary>
        /// Description of the ChannelWidth header tooltip.
        /// </summary>
        [DataMember]
        public string ChannelWidth_Text { get; set; }

        /// <summary>
        /// Title of the Frequency header tooltip.
        /// </summary>
        [DataMember]
        public string Frequency_Title { get; set; }

        /// <summary>
        /// Description of the Frequency header tooltip.
        /// </summary>
        [DataMember]
        public string Frequency_Text { get; set; }

        /// <summary>
        /// Title of the GuardInterval header tooltip.
        /// </summary>
        [DataMember]
        public string GuardInterval_Title { get; set; }

        /// <summary>
        /// Description of the GuardInterval header tooltip.
        /// </summary>
        [DataMember]
        public string GuardInterval_Text { get; set; }

        /// <summary>
        /// Title of the Type80211String header tooltip.
        /// </summary>
        [DataMember]
        public string Type80211String_Title { get; set; }

        /// <summary>
        /// Description of the Type80211String header tooltip.
        /// </summary>
        [DataMember]
        public string Type80211String_Text { get; set; }

        /// <summary>
        /// Title of the Amendments header tooltip.
        /// </summary>
        [DataMember]
        public string Amendments_Title { get; set; }

        /// <summary>
        /// Description of the Amendments header tooltip.
        /// </summary>
        [DataMember]
        public string Amendments_Text { get; set; }

        /// <summary>
        /// Title of the ieee80211_r header tooltip.
        /// </summary>
        [DataMember]
        public string ieee80211_r_Title { get; set; }

        /// <summary>
        /// Description of the ieee80211_r header tooltip.
        /// </summary>
        [DataMember]
        public string ieee80211_r_Text { get; set; }

        /// <summary>
        /// Title of the ieee80211_k header tooltip.
        /// </summary>
        [DataMember]
        public string ieee80211_k_Title { get; set; }

        /// <summary>
        /// Description of the ieee80211_k header tooltip.
        /// </summary>
        [DataMember]
        public string ieee80211_k_Text { get; set; }

        /// <summary>
        /// Title of the ieee80211_v header tooltip.
        /// </summary>
        [DataMember]
        public string ieee80211_v_Title { get; set; }

        /// <summary>
        /// Description of the ieee80211_v header tooltip.
        /// </summary>
        [DataMember]
        public string ieee80211_v_Text { get; set; }

        /// <summary>
        /// Title of the ieee80211_w header tooltip.
        /// </summary>
        [DataMember]
        public string ieee80211_w_Title { get; set; }

        /// <summary>
        /// Description of the ieee80211_w header tooltip.
        /// </summary>
        [DataMember]
        public string ieee80211_w_Text { get; set; }

        /// <summary>
        /// Title of the MaxPower header tooltip.
        /// </summary>
        [DataMember]
        public string MaxPower_Title { get; set; }

        /// <summary>
        /// Description of the MaxPower header tooltip.
        /// </summary>
        [DataMember]
        public string MaxPower_Text { get; set; }

        /// <summary>
        /// Title of the MinPower header tooltip.
        /// </summary>
        [DataMember]
        public string MinPower_Title { get; set; }

        /// <summary>
        /// Description of the MinPower header tooltip.
        /// </summary>
        [DataMember]
        public string MinPower_Text { get; set; }

        /// <summary>
        /// Title of the Country header tooltip.
        /// </summary>
        [DataMember]
        public string Country_Title { get; set; }

        /// <summary>
        /// Description of the Country header tooltip.
        /// </summary>
        [DataMember]
        public string Country_Text { get; set; }

        /// <summary>
        /// Title of the Streams header tooltip.
        /// </summary>
        [DataMember]
        public string Streams_Title { get; set; }

        /// <summary>
        /// Description of the Streams header tooltip.
        /// </summary>
        [DataMember]
        public string Streams_Text { get; set; }

        /// <summary>
        /// Title of the Stations header tooltip.
        /// </summary>
        [DataMember]
        public string Stations_Title { get; set; }

        /// <summary>
        /// Description of the Stations header tooltip.
        /// </summary>
        [DataMember]
        public string Stations_Text { get; set; }

        /// <summary>
        /// Title of the DtimPeriod header tooltip.
        /// </summary>
        [DataMember]
        public string DtimPeriod_Title { get; set; }

        /// <summary>
        /// Description of the DtimPeriod header tooltip.
        /// </summary>
        [DataMember]
        public string DtimPeriod_Text { get; set; }

        /// <summary>
        /// Title of the ProtectionMode header tooltip.
        /// </summary>
        [DataMember]
        public string ProtectionMode_Title { get; set; }

        /// <summary>
        /// Description of the ProtectionMode header tooltip.
        /// </summary>
        [DataMember]
        public string ProtectionMode_Text { get; set; }

        /// <summary>
        /// Title of the ChannelUtilization header tooltip.
        /// </summary>
        [DataMember]
        public string ChannelUtilization_Title { get; set; }

        /// <summary>
        /// Description of the ChannelUtilization header tooltip.
        /// </summary>
        [DataMember]
        public string ChannelUtilization_Text { get; set; }

        /// <summary>
        /// Title of the ChannelUtilizationValue header tooltip.
        /// </summary>
        [DataMember]
        public string ChannelUtilizationValue_Title { get; set; }

        /// <summary>
        /// Description of the ChannelUtilizationValue header tooltip.
        /// </summary>
        [DataMember]
        public string ChannelUtilizationValue_Text { get; set; }

        /// <summary>
        /// Title of the AvgChannelUtilization header tooltip.
        /// </summary>
        [DataMember]
        public string AvgChannelUtilization_Title { get; set; }

        /// <summary>
        /// Description of the AvgChannelUtilization header tooltip.
        /// </summary>
        [DataMember]
        public string AvgChannelUtilization_Text { get; set; }

        /// <summary>
        /// Title of the MinChannelUtilization header tooltip.
        /// </summary>
        [DataMember]
        public string MinChannelUtilization_Title { get; set; }

        /// <summary>
        /// Description of the MinChannelUtilization header tooltip.
        /// </summary>
        [DataMember]
        public string MinChannelUtilization_Text { get; set; }

        /// <summary>
        /// Title of the MaxChannelUtilization header tooltip.
        /// </summary>
        [DataMember]
        public string MaxChannelUtilization_Title { get; set; }

        /// <summary>
        /// Description of the MaxChannelUtilization header tooltip.
        /// </summary>
        [DataMember]
        public string MaxChannelUtilization_Text { get; set; }

        /// <summary>
        /// Title of the Gen header tooltip.
        /// </summary>
        [DataMember]
        public string Gen_Title { get; set; }

        /// <summary>
        /// Description of the Gen header tooltip.
        /// </summary>
        [DataMember]
        public string Gen_Text { get; set; }

        /// <summary>
        /// Title of the MacAge header tooltip.
        /// </summary>
        [DataMember]
        public string MacAge_Title { get; set; }

        /// <summary>
        /// Description of the MacAge header tooltip.
        /// </summary>
        [DataMember]
        public string MacAge_Text { get; set; }

        /// <summary>
        /// Title of the Security header tooltip.
        /// </summary>
        [DataMember]
        public string Security_Title { get; set; }

        /// <summary>
        /// Description of the Security header tooltip.
        /// </summary>
        [DataMember]
        public string Security_Text { get; set; }

        /// <summary>
        /// Title of the GroupCipher header tooltip.
        /// </summary>
        [DataMember]
        public string GroupCipher_Title { get; set; }

        /// <summary>
        /// Description of the GroupCipher header tooltip.
        /// </summary>
        [DataMember]
        public string GroupCipher_Text { get; set; }

        /// <summary>
        /// Title of the PairwiseCipher header tooltip.
        /// </summary>
        [DataMember]
        public string PairwiseCipher_Title { get; set; }

        /// <summary>
        /// Description of the PairwiseCipher header tooltip.
        /// </summary>
        [DataMember]
        public string PairwiseCipher_Text { get; set; }

        /// <summary>
        /// Title of the AKMSuite header tooltip.
        /// </summary>
        [DataMember]
        public string AKMSuite_Title { get; set; }

        /// <summary>
        /// Description of the AKMSuite header tooltip.
        /// </summary>
        [DataMember]
        public string AKMSuite_Text { get; set; }

        /// <summary>
        /// Title of the BSSType header tooltip.
        /// </summary>
        [DataMember]
        public string BSSType_Title { get; set; }

        /// <summary>
        /// Description of the BSSType header tooltip.
        /// </summary>
        [DataMember]
        public string BSSType_Text { get; set; }

        /// <summary>
        /// Title of the FirstSeen header tooltip.
        /// </summary>
        [DataMember]
        public string FirstSeen_Title { get; set; }

        /// <summary>
        /// Description of the FirstSeen header tooltip.
        /// </summary>
        [DataMember]
        public string FirstSeen_Text { get; set; }

        /// <summary>
        /// Title of the LastSeen header tooltip.
        /// </summary>
        [DataMember]
        public string LastSeen_Title { get; set; }

        /// <summary>
        /// Description of the LastSeen header tooltip.
        /// </summary>
        [DataMember]
        public string LastSeen_Text { get; set; }

        /// <summary>
        /// Title of the Seen header tooltip.
        /// </summary>
        [DataMember]
        public string Seen_Title { get; set; }

        /// <summary>
        /// Description of the Seen header tooltip.
        /// </summary>
        [DataMember]
        public string Seen_Text { get; set; }

        /// <summary>
        /// Title of the Timestamp header tooltip.
        /// </summary>
        [DataMember]
        public string Timestamp_Title { get; set; }

        /// <summary>
        /// Description of the Timestamp header tooltip.
        /// </summary>
        [DataMember]
        public string Timestamp_Text { get; set; }

        /// <summary>
        /// Title of the BarkerPreamble header tooltip.
        /// </summary>
        [DataMember]
        public string BarkerPreamble_Title { get; set; }

        /// <summary>
        /// Description of the BarkerPreamble header tooltip.
        /// </summary>
        [DataMember]
        public string BarkerPreamble_Text { get; set; }
    }
}
