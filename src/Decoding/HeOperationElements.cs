/*
 * Decodes an HE Operation extension element. Its payload starts with the extension ID byte, then
 * three bytes of operation parameters, one BSS color byte, and two bytes at offsets 5–6 for
 * basic_he_mcs_nss_set. From offset 7 come optional fields, in this order: VHT operation
 * information (3 bytes), a max co-hosted BSSID indicator (1 byte) and 6 GHz operation information
 * (5 bytes). Bits in the operation parameters flag which of these are present, so each optional
 * getter consults ieee80211_he_operation_parameters and shifts its offset past the earlier fields
 * that are present. Every field is sliced out on first read and cached, and each small sealed
 * class keeps both the raw bytes and a bit array for flag access.
 */
using System;
using System.Collections;

public static partial class HeOperationElements
{
    public sealed class BssColorData
    {
        /// <summary>
        /// Bit view of the single color byte: bits 0–5 hold the color, bit 6 the partial flag and
        /// bit 7 the disabled flag.
        /// </summary>
        public BitArray bssColorBits;
        public byte[] bssColorBytes;

        public BssColorData(byte[] bytes)
        {
            bssColorBytes = bytes;
            bssColorBits = WlanHelpers.ToBitArray(bssColorBytes);
        }

        public int BssColor() => WlanHelpers.BitsToFirstByte(bssColorBits, 0, 6);

        public bool PartialBssColor() => bssColorBits[6];

        public bool BssColorDisabled() => bssColorBits[7];
    }

    public sealed partial class HeOperationParameters
    {
        /// <summary>
        /// Holds 24 bits over the three parameter bytes; the accessors below partition them as
        /// 3+1+10+1+1+1+1+6.
        /// </summary>
        public BitArray operationBits;
        public byte[] operationBytes;

        public HeOperationParameters(byte[] bytes)
        {
            operationBytes = bytes;
            operationBits = WlanHelpers.ToBitArray(operationBytes);
        }

        public int DefaultPeDuration() => WlanHelpers.BitsToFirstByte(operationBits, 0, 3);

        public bool TwtRequired() => operationBits[3];

        /// <summary>
        /// The ten bits 4–13 are repacked by WlanHelpers.BitsToBytes and read with
        /// BitConverter.ToUInt16, which needs at least two bytes from index 0.
        /// </summary>
        public int TxopDurationRtsThreshold() => BitConverter.ToUInt16(WlanHelpers.BitsToBytes(operationBits, 4, 10), 0);

        /// <summary>
        /// Bits 14, 15 and 17 decide which optional fields ieee80211_he_opearation decodes and
        /// where each one starts.
        /// </summary>
        public bool HasVhtOperationInformation() => operationBits[14];

        public bool HasCoHostedBss() => operationBits[15];

        public bool ErSuDisable() => operationBits[16];

        public bool HasSixGhzOperationInformation() => operationBits[17];

        public byte[] Reserved() => WlanHelpers.BitsToBytes(operationBits, 18, 6);
    }

    public sealed class SixGhzOperationInformation
    {
        public BitArray sixGhzBits;
        public byte[] sixGhzBytes;

        public SixGhzOperationInformation(byte[] bytes)
        {
            sixGhzBytes = bytes;
            sixGhzBits = WlanHelpers.ToBitArray(sixGhzBytes);
        }

        /// <summary>
        /// Byte layout: 0 is the primary channel, 1 the control byte, 2 and 3 the center frequency
        /// segments, and 4 the minimum rate. The container only builds this from a 5-byte slice.
        /// </summary>
        public int PrimaryChannel() => sixGhzBytes[0];

        /// <summary>
        /// Wraps byte 1 in a SixGhzControl on the first call and returns that same instance
        /// afterwards.
        /// </summary>
        public SixGhzControl Control() => control ?? (control = new SixGhzControl(WlanHelpers.SliceBytes(sixGhzBytes, 1, 1)));

        private SixGhzControl control;

        public int? CenterFrequencySegment0() => sixGhzBytes[2];

        public int? CenterFrequencySegment1() => sixGhzBytes[3];

        public int? MinimumRate() => sixGhzBytes[4];
    }

    public sealed class SixGhzControl
    {
        public BitArray controlBits;
        public byte[] controlBytes;

        public SixGhzControl(byte[] bytes)
        {
            controlBytes = bytes;
            controlBits = WlanHelpers.ToBitArray(controlBytes);
        }

        /// <summary>
        /// Bits 0–1 of the control byte give the channel width, and bit 2 is the duplicate beacon
        /// flag.
        /// </summary>
        public int ChannelWidth() => WlanHelpers.BitsToFirstByte(controlBits, 0, 2);

        public bool DuplicateBeacon() => controlBits[2];
    }

    public class ieee80211_he_opearation
    {
        public InformationElements.InformationElement Information_Element;
        /// <summary>
        /// These caches are filled lazily; null means not yet decoded or, for an optional field,
        /// absent or too short, in which case it is retried on each read.
        /// </summary>
        private int? elementId;
        private HeOperationParameters operationParameters;
        private BssColorData bssColor;
        private MediaTypes.MediaReader basicMcsNssSet;
        private VhtOperationElements.VhtOperationInformationField vhtOperation;
        private int? coHostedIndicator;
        private SixGhzOperationInformation sixGhzOperation;

        public ieee80211_he_opearation(InformationElements.InformationElement ie)
        {
            Information_Element = ie;
        }

        public int? elementIdExtension
        {
            get
            {
                if (!elementId.HasValue)
                {
                    // Byte 0 is the extension ID that InformationElementParser dispatched on; no
                    // length check is made here.
                    elementId = Information_Element.ItsData[0];
                }
                return elementId;
            }
        }

        public HeOperationParameters ieee80211_he_operation_parameters
        {
            get
            {
                if (operationParameters == null)
                {
                    // Bytes 1–3. Every optional-field getter below goes through this property, so
                    // it is decoded before any of them.
                    operationParameters = new HeOperationParameters(WlanHelpers.SliceBytes(Information_Element.ItsData, 1, 3));
                }
                return operationParameters;
            }
        }

        public BssColorData bssColorInformation
        {
            get
            {
                if (bssColor == null)
                {
                    bssColor = new BssColorData(WlanHelpers.SliceBytes(Information_Element.ItsData, 4, 1));
                }
                return bssColor;
            }
        }

        public MediaTypes.MediaReader basic_he_mcs_nss_set
        {
            get
            {
                if (basicMcsNssSet == null)
                {
                    basicMcsNssSet = new MediaTypes.MediaReader(WlanHelpers.SliceBytes(Information_Element.ItsData, 5, 2));
                }
                return basicMcsNssSet;
            }
        }

        public VhtOperationElements.VhtOperationInformationField vht_operation_information
        {
            get
            {
                if (vhtOperation == null)
                {
                    // Decoded only when bit 14 is set and the payload reaches offset 9; otherwise
                    // it stays null.
                    if (ieee80211_he_operation_parameters.HasVhtOperationInformation())
                    {
                        if (Information_Element.ItsData.Length >= 10)
                        {
                            vhtOperation = new VhtOperationElements.VhtOperationInformationField(WlanHelpers.SliceBytes(Information_Element.ItsData, 7, 3));
                        }
                    }
                }
                return vhtOperation;
            }
        }

        public int? maxCoHostedBssidIndicator
        {
            get
            {
                if (!coHostedIndicator.HasValue)
                {
                    if (ieee80211_he_operation_parameters.HasCoHostedBss())
                    {
                        // Optional fields start at offset 7; when the VHT block is flagged, it
                        // pushes the indicator to offset 10.
                        int offset = 7;
                        if (ieee80211_he_operation_parameters.HasVhtOperationInformation())
                        {
                            offset += 3;
                        }
                        // Strictly greater, so the byte at offset itself must exist.
                        if (Information_Element.ItsData.Length > offset)
                        {
                            coHostedIndicator = Information_Element.ItsData[offset];
                        }
                    }
                }
                return coHostedIndicator;
            }
        }

        public SixGhzOperationInformation six_ghz_operation_information
        {
            get
            {
                if (sixGhzOperation == null)
                {
                    if (ieee80211_he_operation_parameters.HasSixGhzOperationInformation())
                    {
                        // Example: with both the VHT and co-hosted flags set, the offset is 7 + 3
                        // + 1 = 11, so the payload must be exactly 16 bytes.
                        int offset = 7;
                        if (ieee80211_he_operation_parameters.HasVhtOperationInformation())
                        {
                            offset += 3;
                        }
                        if (ieee80211_he_operation_parameters.HasCoHostedBss())
                        {
                            offset++;
                        }
                        // This is an exact match, not "at least": any extra or missing bytes leave
                        // the 6 GHz information null.
                        if (Information_Element.ItsData.Length == offset + 5)
                        {
                            sixGhzOperation = new SixGhzOperationInformation(WlanHelpers.SliceBytes(Information_Element.ItsData, offset, 5));
                        }
                    }
                }
                return sixGhzOperation;
            }
        }
    }
}
