/*
 * Decodes an HE capabilities element by slicing its data into consecutive regions and handing each
 * to its own decoder, creating each decoder only on first access and then caching it. Byte 0 is
 * read as elementIdExtension, bytes 1 to 6 go to MacCapabilityBits and bytes 7 to 17 to
 * PhyCapabilityBits. The MCS/NSS set starts at byte 18, with a length of 4, 8 or 12 bytes chosen
 * from two width flags in the first PHY byte. The PPE thresholds take whatever bytes remain after
 * that set, so reading them first forces the PHY and MCS decoders to be built.
 */
using System.Security.Principal;
using System.Windows;

public static partial class HeCapabilityTypes
{
    public class ieee80211_he_capabilities
    {
        public InformationElements.InformationElement Information_Element;

        private int? _elementIdExtension;

        private MacCapabilityBits _ieee80211_he_capabilities_mac_capabilities_information;

        private PhyCapabilityBits _ie_he_capabilities_phy_capabilities_information;

        private FrameCodecs.FrameData _ieee80211_he_capabilities_supported_mcs_and_nss_set;

        private PpeThresholdBits _ieee80211_he_capabilities_ppe_thresholds;

        public ieee80211_he_capabilities (InformationElements.InformationElement ie)
        {
            Information_Element = ie;
        }

        public int? elementIdExtension
        {
            get
            {
                if (!_elementIdExtension.HasValue)
                {
                    // Reads byte 0 with no length check, so empty data throws
                    // IndexOutOfRangeException; the value is cached once read.
                    _elementIdExtension = Information_Element.ItsData[0];
                };

                return _elementIdExtension;
            }
        }

        public MacCapabilityBits ieee80211_he_capabilities_mac_capabilities_information
        {
            get
            {
                if
                (
                    _ieee80211_he_capabilities_mac_capabilities_information == null
                )
                {
                    // Slice starting at byte 1, six bytes long; the PHY slice starts at 7 = 1 + 6.
                    _ieee80211_he_capabilities_mac_capabilities_information
                    =
                    new MacCapabilityBits
                    (
                        WlanHelpers.SliceBytes(Information_Element.ItsData, 1, 6)
                    );
                };

                return _ieee80211_he_capabilities_mac_capabilities_information;
            }
        }

        public PhyCapabilityBits ie_he_capabilities_phy_capabilities_information
        {
            get
            {
                if (_ie_he_capabilities_phy_capabilities_information == null)
                {
                    // Eleven bytes from 7, ending just before the MCS/NSS set at 18 = 7 + 11.
                    _ie_he_capabilities_phy_capabilities_information
                    =
                    new PhyCapabilityBits
                    (
                        WlanHelpers.SliceBytes
                        (
                            Information_Element.ItsData,
                            7,
                            11
                        )
                    );
                };

                return _ie_he_capabilities_phy_capabilities_information;
            }
        }

        public FrameCodecs.FrameData ieee80211_he_capabilities_supported_mcs_and_nss_set
        {
            get
            {
                if (_ieee80211_he_capabilities_supported_mcs_and_nss_set == null)
                {
                    // Fixed start 18, independent of the PHY slice's actual length.
                    var size_from = 18;

                    // Base 4 bytes, plus 4 for each of the two ChannelWidthSet flags tested below:
                    // neither set gives 4 (bytes 18 to 21), one gives 8, and both give 12 (bytes
                    // 18 to 29).
                    var size
                    =
                    4;

                    // Builds the PHY decoder here if needed; the flag comes from the first PHY
                    // byte, which is byte 7 of the element data.
                    var a
                    =
                    ie_he_capabilities_phy_capabilities_information.ChannelWidthSet().Width160In5Ghz();

                    if (a)
                    {
                        size += 4;
                    };

                    var a2
                    =
                    ie_he_capabilities_phy_capabilities_information.ChannelWidthSet().Width160And80Plus80In5Ghz();

                    if (a2)
                    {
                        size += 4;
                    };

                    // The same two flags are passed along with the slice; ChannelWidthSet returns
                    // its cached instance, so these match the values used to size it.
                    _ieee80211_he_capabilities_supported_mcs_and_nss_set
                    =
                    new FrameCodecs.FrameData
                    (
                        WlanHelpers.SliceBytes(Information_Element.ItsData, size_from, size),
                        ie_he_capabilities_phy_capabilities_information.ChannelWidthSet().Width160In5Ghz(),
                        ie_he_capabilities_phy_capabilities_information.ChannelWidthSet().Width160And80Plus80In5Ghz()
                    );
                };

                return _ieee80211_he_capabilities_supported_mcs_and_nss_set;
            }
        }

        public PpeThresholdBits ieee80211_he_capabilities_ppe_thresholds
        {
            get
            {
                if (_ieee80211_he_capabilities_ppe_thresholds == null)
                {
                    // Any exception from the slices or lengths is swallowed and leaves the field
                    // null. Because null also means not yet built, the whole attempt is repeated
                    // on every later access.
                    try
                    {
                        // Starts after the MCS/NSS set, using the length FrameData actually holds
                        // in rawBytes rather than the size computed above.
                        var size_from
                        =
                        18
                        +
                        ieee80211_he_capabilities_supported_mcs_and_nss_set.rawBytes.Length;

                        // All remaining bytes: with 40 bytes of data and a 4-byte MCS/NSS set,
                        // start is 22 and size 18.
                        var size
                        =
                        Information_Element.ItsData.Length
                        -
                        size_from;

                        // Only leftover length decides presence; PpeThresholdsPresent is not
                        // consulted, and with no bytes left the result stays null.
                        if (size > 0)
                        {
                            _ieee80211_he_capabilities_ppe_thresholds
                            =
                            new PpeThresholdBits
                            (
                                WlanHelpers.SliceBytes(Information_Element.ItsData, size_from, size)
                            );
                        };
                    }
                    catch
                    {

                    };
                };

                return _ieee80211_he_capabilities_ppe_thresholds;
            }
        }

    }
}
