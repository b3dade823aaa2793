using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using WinFi.Shared.PCAP.Elements;
using WinFi.WLAN;
using Xunit;

// The element decoders as BeaconInfo and the details tree reach them: a tagged-parameter blob split by
// InformationElements.ParseElements, then dispatched by InformationElementParser.ParseElements.
public class DecodingTests
{
    private static byte[] Element(int id, params byte[] data)
    {
        return new[] { (byte)id, (byte)data.Length }.Concat(data).ToArray();
    }

    private static InformationElementParser.Settings Decode(params byte[][] elements)
    {
        return InformationElementParser.ParseElements(InformationElements.ParseElements(elements.SelectMany(e => e).ToArray()));
    }

    [Fact]
    public void SsidAndRates()
    {
        var settings = Decode(
            Element(0, (byte)'h', (byte)'o', (byte)'m', (byte)'e'),
            Element(1, 0x82, 0x84, 0x8B, 0x96, 0x0C, 0x12, 0x18, 0x24),
            Element(50, 0x30, 0x48, 0x60, 0x6C));

        Assert.Equal("home", settings.ieee80211_ssid.SSID);
        var rates = settings.ieee80211_supported_rates.rates.Concat(settings.ieee80211_extended_supported_rates.rates).ToList();
        Assert.Equal(new ushort[] { 1000, 2000, 5500, 11000, 6000, 9000, 12000, 18000, 24000, 36000, 48000, 54000 }, rates.Select(r => r.rate));
        Assert.Equal("1*, 2*, 5.5*, 6, 9, 11*, 12, 18, 24, 36, 48, 54", WlanHelpers.FormatSupportedRates(rates));
        Assert.Equal("1, 2, 5.5, 11", WlanHelpers.FormatBasicRates(rates));
        Assert.Equal("6, 9, 12, 18, 24, 36, 48, 54", WlanHelpers.FormatNonBasicRates(rates));
    }

    [Fact]
    public void SplitterDropsATruncatedLastElement()
    {
        byte[] blob = Element(0, (byte)'a').Concat(Element(3, 6)).Concat(new byte[] { 221, 10, 0, 0x50 }).ToArray();

        var elements = InformationElements.ParseElements(blob).ToList();

        Assert.Equal(new ushort[] { 0, 3 }, elements.Select(e => e.ItsNumber));
        Assert.Equal(6, new PhyParameters.ieee80211_ds_parameters(elements[1]).CurrentChannel);
    }

    [Fact]
    public void RsnSuitesCapabilitiesAndManagementCipher()
    {
        var rsn = Decode(Element(48,
            1, 0, 0x00, 0x0F, 0xAC, 4,
            1, 0, 0x00, 0x0F, 0xAC, 4,
            2, 0, 0x00, 0x0F, 0xAC, 2, 0x00, 0x0F, 0xAC, 8,
            0x80, 0,
            1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16,
            0x00, 0x0F, 0xAC, 6)).ieee80211_rsne;

        Assert.Equal("00-0F-AC", rsn.GroupDataCipherSuite.Oui());
        // The details tree notes "IEEE 802.11" beside a suite whose OUI reads as Text227.
        Assert.Equal(ElementTreeBuilder.Text227, rsn.GroupDataCipherSuite.Oui());
        Assert.Equal("CCMP-128", WlanHelpers.DescribeStatusCode(rsn.GroupDataCipherSuite.SuiteType()));
        Assert.Equal(new int?[] { 2, 8 }, rsn.AKMSuiteList.List.Select(s => s.SuiteType()));
        Assert.Equal("PSK", WlanHelpers.DescribeReasonCode(rsn.AKMSuiteList.List[0].SuiteType()));
        Assert.Equal("WPA2-Personal", WlanHelpers.DescribeAuthCipherPair(WlanHelpers.DescribeStatusCode(rsn.PairwiseCipherSuiteList.List[0].SuiteType()), "PSK"));
        Assert.True(rsn.RSNCapabilities.MfpCapable());
        Assert.False(rsn.RSNCapabilities.MfpRequired());
        Assert.Equal("00-0F-AC", rsn.GroupManagementCipherSuite.Oui());
        Assert.Equal(6, rsn.GroupManagementCipherSuite.SuiteType());
    }

    [Fact]
    public void HtCapabilitiesOperationAndRates()
    {
        var settings = Decode(
            Element(45, new byte[] { 0x62, 0x00, 0x17, 0xFF, 0xFF }.Concat(new byte[21]).ToArray()),
            Element(61, new byte[] { 36, 0x05, 0x03 }.Concat(new byte[19]).ToArray()));
        var info = settings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_info_field;
        var operation = settings.ieee80211_ht_opearation.ieee80211_ht_opearation_information;

        Assert.Equal(HtCapabilityTypes.SecondaryChannelOffset.Both, info.ChannelWidth());
        Assert.True(info.ShortGiFor20Mhz() && info.ShortGiFor40Mhz());
        Assert.Equal(HtOperationTypes.SecondaryOffsetType.Above, operation.SecondaryChannelOffset());
        Assert.Equal(HtOperationTypes.ChannelWidthType.Any, operation.StaChannelWidth());
        Assert.Equal(HtOperationTypes.ProtectionType.NonHtMixed, operation.HtProtection());
        Assert.Equal(2, settings.ieee80211_ht_capabilities.ieee80211_ht_mcs_set.Streams);

        List<double> rates = ChannelRates.GetChannelRates(settings.ieee80211_ht_capabilities.ieee80211_ht_mcs_set.RxMcsBitmask(), true, true, 2);
        Assert.Equal(16, rates.Count);
        Assert.Equal(new[] { 15.0, 30.0, 45.0, 60.0, 90.0, 120.0, 135.0, 150.0 }, rates.Take(8));
        Assert.Equal(300.0, rates.Max());
        Assert.Equal(7.2, ChannelRates.GetChannelRates(settings.ieee80211_ht_capabilities.ieee80211_ht_mcs_set.RxMcsBitmask(), true, true, 1).Min());
    }

    [Fact]
    public void VhtCapabilitiesOperationAndRates()
    {
        var settings = Decode(
            Element(191, 0x20, 0, 0, 0, 0xFA, 0xFF, 0, 0, 0xFA, 0xFF, 0, 0),
            Element(192, 1, 50, 42, 0xFC, 0xFF));
        var capabilities = settings.ieee80211_vht_capabilities;
        var operation = settings.ieee80211_vht_opearation.ieee80211_vht_opearation_information;

        Assert.True(capabilities.ieee80211_vht_capabilities_info_field.ShortGi80());
        Assert.False(capabilities.ieee80211_vht_capabilities_info_field.ShortGi160());
        Assert.Equal(2, capabilities.ieee80211_vht_mcss_nss_set.Streams);
        Assert.Equal(VhtOperationElements.VhtChannelWidth.Width80, operation.ChannelWidth());
        Assert.Equal(50, operation.CenterFrequencySegment0());
        Assert.Equal(42, operation.CenterFrequencySegment1());
        Assert.Equal(VhtMcsMap.MaxMcs.NotSupported, settings.ieee80211_vht_opearation.ieee80211_vht_mcs_map.Stream3());

        List<double> rates = RateTable.BuildRates(capabilities.ieee80211_vht_mcss_nss_set.GetRxMcsMap(), false, false, true, false, 3);
        Assert.Equal(20, rates.Count);
        Assert.Equal(866.7, rates.Max());
        Assert.Equal(new[] { 3466.7 }, RateTable.BuildRates(new VhtMcsMap.RawFrame(new byte[] { 0xAA, 0xFF }), true, true, true, true, 4).Where(r => r > 3400));
    }

    [Fact]
    public void HeCapabilitiesOperationAndRates()
    {
        byte[] mac = { 0, 0, 0, 0x04, 0, 0 };
        byte[] phy = { 0x0C, 0, 0, 0, 0, 0, 0x04, 0, 0, 0, 0 };
        byte[] mcs = { 0xFA, 0xFF, 0xFA, 0xFF, 0xFD, 0xFF, 0xFD, 0xFF };
        var settings = Decode(
            Element(255, new byte[] { 35 }.Concat(mac).Concat(phy).Concat(mcs).ToArray()),
            Element(255, 36, 0x00, 0x00, 0x02, 0x05, 0xFC, 0xFF, 37, 0x02, 39, 0, 6));
        var capabilities = settings.ieee80211_he_capabilities;
        var maps = capabilities.ieee80211_he_capabilities_supported_mcs_and_nss_set;
        var operation = settings.ieee80211_he_opearation;

        Assert.True(capabilities.ieee80211_he_capabilities_mac_capabilities_information.OfdmaRaSupport());
        Assert.True(capabilities.ie_he_capabilities_phy_capabilities_information.ChannelWidthSet().Width160In5Ghz());
        Assert.True(capabilities.ie_he_capabilities_phy_capabilities_information.TriggeredSuBeamformingFeedback()); // bit 50
        Assert.Equal(8, maps.rawBytes.Length);
        Assert.Null(capabilities.ieee80211_he_capabilities_ppe_thresholds);
        Assert.Null(maps.RxMcsMap80p80());
        Assert.Equal(2, maps.RxMcsMap80().Streams);
        Assert.Equal(MediaTypes.StreamKind.Mcs0To9, maps.RxMcsMap160().Stream1());
        Assert.Equal(MediaTypes.StreamKind.None, maps.RxMcsMap160().Stream2());

        List<double> rates = RateTables.CollectRates(maps.RxMcsMap80(), StringTable.aca(1626817063), 3, true);
        Assert.Equal(24, rates.Count);
        Assert.Equal(1201.0, rates.Max());
        Assert.Equal(36.0, rates.Min());
        Assert.Equal(960.8, RateTables.CollectRates(maps.RxMcsMap160(), StringTable.aca(1626817063), 4, true).Max());

        Assert.True(operation.ieee80211_he_operation_parameters.HasSixGhzOperationInformation());
        Assert.Equal(5, operation.bssColorInformation.BssColor());
        Assert.Equal(37, operation.six_ghz_operation_information.PrimaryChannel());
        Assert.Equal(2, operation.six_ghz_operation_information.Control().ChannelWidth());
        Assert.Equal(37u, WlanHelpers.ChannelFromFrequency((uint)(operation.six_ghz_operation_information.PrimaryChannel() * 5 + 5950) * 1000u));
    }

    [Fact]
    public void CountryBssLoadAndPowerCapability()
    {
        var settings = Decode(
            Element(7, (byte)'U', (byte)'S', 0x20, 1, 11, 30),
            Element(11, 0x2C, 0x01, 128, 0x10, 0x00),
            Element(33, 0xFB, 20));

        Assert.Equal("US", settings.ieee80211_country.CountryString);
        Assert.Equal("Any", settings.ieee80211_country.Environment);
        Assert.Equal(new byte[] { 1, 11, 30 }, Assert.Single(settings.ieee80211_country.Triplets).Bytes);
        Assert.Equal(300u, settings.ieee80211_bssload.StationCount);
        Assert.Equal(50u, settings.ieee80211_bssload.ChannelUtilization);
        Assert.Equal(16u, settings.ieee80211_bssload.AvailableAdmissionCapacity);
        Assert.Equal(-5, settings.ieee80211_power_capability.MinimumTransmitPowerCapability);
        Assert.Equal(20, settings.ieee80211_power_capability.MaximumTransmitPowerCapability);
    }

    [Fact]
    public void SpatialReuseOffsetsAndBitmaps()
    {
        byte[] colors = { 0x01, 0, 0, 0, 0, 0, 0, 0x80 };
        byte[] bssids = { 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0xAA, 0x55 };
        var reuse = Decode(Element(255, new byte[] { 39, 0x0C, 10, 5, 20 }.Concat(colors).Concat(bssids).ToArray())).ieee80211_spatial_reuse_parameter_set;

        Assert.True(reuse.ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgOffsetPresent());
        Assert.Equal(10, reuse.nonSrgObssPdMaxOffset);
        Assert.Equal(5, reuse.srgObssPdMinOffset);
        Assert.Equal(20, reuse.srgObssPdMaxOffset);
        Assert.Equal(64, reuse.srgBssColorBitmap.Length);
        Assert.True(reuse.srgBssColorBitmap[0] && reuse.srgBssColorBitmap[63]);
        var partial = new byte[8];
        reuse.srgPartialBssidBitmap.CopyTo(partial, 0);
        Assert.Equal(bssids, partial);
    }

    [Fact]
    public void ChannelsAndFrequencies()
    {
        Assert.Equal(new uint[] { 1, 13, 14, 36, 165, 1, 233 }, new uint[] { 2412000, 2472000, 2484000, 5180000, 5825000, 5955000, 7115000 }.Select(WlanHelpers.ChannelFromFrequency));
        Assert.Equal(new uint[] { 2412, 2472, 2484, 5180, 5825 }, new[] { 1, 13, 14, 36, 165 }.Select(WlanHelpers.FrequencyFromChannel));
    }

    [Fact]
    public void RadiotapHeaderOfABssEntryReadsBack()
    {
        // The native layout that recordings store.
        Assert.Equal(360, Marshal.SizeOf<WlanBssEntry>());
        Assert.Equal(66, (int)Marshal.OffsetOf<WlanBssEntry>(nameof(WlanBssEntry.BeaconPeriod)));

        var entry = new WinFiBssEntry(new WlanBssEntry { dot11Bssid = new byte[6], chCenterFrequency = 5180000, timestamp = 123456789 });
        var made = new Radio_Tap_Header();
        made.fake_RadioTapHeader(entry, -61, -95, 78, 638000000000000000);

        var header = new Radio_Tap_Header(made.data);
        Assert.Equal(made.data.Length, header.length);
        Assert.Equal(-61, header.RSSI);
        Assert.Equal(-95, header.get_dbm_antnoise());
        Assert.Equal(78, header.Signal);
        Assert.Equal(5180u, header.Frequency);
        Assert.Equal(123456789ul, header.get_MACTimestamp());
        Assert.Equal(638000000000000000ul, header.get_timestamp().ToTicks());
        Assert.True(header.presentFlags[0].HasChannel());
        Assert.Null(header.get_mcs());
    }
}
