/*
 * Turns the MAC and PHY capability byte blocks of an HE capabilities element into typed accessors
 * over bit arrays. Each class converts its bytes once in the constructor. Single flags are
 * answered by indexing the array, and multi-bit fields by passing a start index and width to
 * WlanHelpers.BitsToFirstByte. PhyCapabilityBits hands its first byte as a whole to SingleByteBits
 * and exposes the entries after its defined fields as raw bytes. Those two results are cached,
 * while every other accessor recomputes on each call.
 */
using System.Collections;
using System.Security.Principal;
using System.Windows;

public static partial class HeCapabilityTypes
{
    /// <summary>
    /// Fields cover indexes 0 to 47, with only index 24 lacking an accessor. No accessor checks
    /// MacBits.Length, so reading an index at or beyond it throws ArgumentOutOfRangeException from
    /// the BitArray indexer; all accessors together need at least 48 entries.
    /// </summary>
    public sealed class MacCapabilityBits
    {
        public BitArray MacBits;

        /// <summary>
        /// Holds the array given to the constructor; reassigning this field later does not rebuild
        /// MacBits.
        /// </summary>
        public byte[] MacBytes;

        public MacCapabilityBits (byte[] s)
        {
            MacBytes = s;

            MacBits = WlanHelpers.ToBitArray(MacBytes);
        }

        public bool HtcHeSupport() => MacBits[0];
        public bool TwtRequesterSupport() => MacBits[1];
        public bool TwtResponderSupport() => MacBits[2];
        /// <summary>
        /// Start 3, width 2 covers indexes 3 and 4, and the next field starts at 5, so consecutive
        /// runs tile the array without overlap.
        /// </summary>
        public int DynamicFragmentationSupport() => WlanHelpers.BitsToFirstByte(MacBits, 3, 2);
        public int MaxFragmentedMsdusExponent() => WlanHelpers.BitsToFirstByte(MacBits, 5, 3);
        public int MinimumFragmentSize() => WlanHelpers.BitsToFirstByte(MacBits, 8, 2);
        public int TriggerFrameMacPaddingDuration() => WlanHelpers.BitsToFirstByte(MacBits, 10, 2);
        /// <summary>
        /// Three entries from 12 (12, 13, 14); the TX counterpart further down uses the same width
        /// at 39.
        /// </summary>
        public int MultiTidAggregationRxSupport() => WlanHelpers.BitsToFirstByte(MacBits, 12, 3);
        public int HeLinkAdaptationSupport() => WlanHelpers.BitsToFirstByte(MacBits, 15, 2);
        public bool AllAckSupport() => MacBits[17];
        public bool TrsSupport() => MacBits[18];
        public bool BsrSupport() => MacBits[19];
        public bool BroadcastTwtSupport() => MacBits[20];
        public bool Ba32BitBitmapSupport() => MacBits[21];
        public bool MuCascadingSupport() => MacBits[22];
        public bool AckEnabledAggregationSupport() => MacBits[23];
        /// <summary>
        /// Index 25; index 24, between the ack-enabled aggregation flag and this one, is not
        /// exposed.
        /// </summary>
        public bool OmControlSupport() => MacBits[25];
        public bool OfdmaRaSupport() => MacBits[26];
        public int MaxAmpduLengthExponentExtension() => WlanHelpers.BitsToFirstByte(MacBits, 27, 2);
        public bool AmsduFragmentationSupport() => MacBits[29];
        public bool FlexibleTwtScheduleSupport() => MacBits[30];
        public bool RxControlFrameToMultiBss() => MacBits[31];
        public bool BsrpBqrpAmpduAggregation() => MacBits[32];
        public bool QtpSupport() => MacBits[33];
        public bool BqrSupport() => MacBits[34];
        public bool PsrResponder() => MacBits[35];
        public bool NdpFeedbackReportSupport() => MacBits[36];
        public bool OpsSupport() => MacBits[37];
        public bool AmsduNotUnderBaInAckEnabledAmpduSupport() => MacBits[38];
        public int MultiTidAggregationTxSupport() => WlanHelpers.BitsToFirstByte(MacBits, 39, 3);
        public bool HeSubchannelSelectiveTransmissionSupport() => MacBits[42];
        public bool Ul2x996ToneRuSupport() => MacBits[43];
        public bool OmControlUlMuDataDisableRxSupport() => MacBits[44];
        public bool HeDynamicSmPowerSave() => MacBits[45];
        public bool PuncturedSoundingSupport() => MacBits[46];
        public bool HtAndVhtTriggerFrameRxSupport() => MacBits[47];
    }

    public sealed partial class PhyCapabilityBits
    {
        public BitArray PhyBits;

        public byte[] PhyBytes;

        /// <summary>
        /// Cache for ChannelWidthSet, filled on its first call.
        /// </summary>
        private SingleByteBits singleByte;

        /// <summary>
        /// Cache for Reserved, filled on its first call.
        /// </summary>
        private byte[] extraBytes;

        public PhyCapabilityBits (byte[] s)
        {
            PhyBytes = s;

            PhyBits = WlanHelpers.ToBitArray(PhyBytes);
        }

        /// <summary>
        /// Built from the raw first byte rather than from PhyBits, so an empty PhyBytes throws
        /// IndexOutOfRangeException here; later calls return the same SingleByteBits instance.
        /// </summary>
        public SingleByteBits ChannelWidthSet() => singleByte ?? (singleByte = new SingleByteBits(PhyBytes[0]));



        /// <summary>
        /// Eight entries starting at index 80, directly after NominalPacketPadding's 78 and 79. It
        /// is cached like ChannelWidthSet, so reassigning PhyBits afterwards does not change what
        /// it returns.
        /// </summary>
        public byte[] Reserved() => extraBytes ?? (extraBytes = WlanHelpers.BitsToBytes(PhyBits, 80, 8));

        /// <summary>
        /// Field accessors start at index 8 because indexes 0 to 7 are the byte handled by
        /// ChannelWidthSet. From here the runs cover 8 through 79 with no gap, and, as in the MAC
        /// class, nothing checks PhyBits.Length first.
        /// </summary>
        public int PuncturedPreambleRx() => WlanHelpers.BitsToFirstByte(PhyBits, 8, 4);
        /// <summary>
        /// Width 1 reads the single entry at 12 through the numeric helper, so it comes back as an
        /// int rather than a bool, as do DcmMaxNssTx and DcmMaxNssRx.
        /// </summary>
        public int DeviceClass() => WlanHelpers.BitsToFirstByte(PhyBits, 12, 1);
        public bool LdpcCodingInPayload() => PhyBits[13];
        public bool HeSuPpdu1xLtf08usGi() => PhyBits[14];
        public int MidambleTxRxMaxNsts() => WlanHelpers.BitsToFirstByte(PhyBits, 15, 2);
        public bool Ndp4xLtf32usGi() => PhyBits[17];
        public bool StbcTxUpTo80Mhz() => PhyBits[18];
        public bool StbcRxUpTo80Mhz() => PhyBits[19];
        public bool DopplerTx() => PhyBits[20];
        public bool DopplerRx() => PhyBits[21];
        public bool FullBandwidthUlMuMimo() => PhyBits[22];
        public bool PartialBandwidthUlMuMimo() => PhyBits[23];
        public int DcmMaxConstellationTx() => WlanHelpers.BitsToFirstByte(PhyBits, 24, 2);
        public int DcmMaxNssTx() => WlanHelpers.BitsToFirstByte(PhyBits, 26, 1);
        public int DcmMaxConstellationRx() => WlanHelpers.BitsToFirstByte(PhyBits, 27, 2);
        public int DcmMaxNssRx() => WlanHelpers.BitsToFirstByte(PhyBits, 29, 1);
        public bool RxPartialBwSuIn20MhzHeMuPpdu() => PhyBits[30];
        public bool SuBeamformer() => PhyBits[31];
        public bool SuBeamformee() => PhyBits[32];
        public bool MuBeamformer() => PhyBits[33];
        public int BeamformeeStsUpTo80Mhz() => WlanHelpers.BitsToFirstByte(PhyBits, 34, 3);
        public int BeamformeeStsAbove80Mhz() => WlanHelpers.BitsToFirstByte(PhyBits, 37, 3);
        public int SoundingDimensionsUpTo80Mhz() => WlanHelpers.BitsToFirstByte(PhyBits, 40, 3);
        public int SoundingDimensionsAbove80Mhz() => WlanHelpers.BitsToFirstByte(PhyBits, 43, 3);
        public bool Ng16SuFeedback() => PhyBits[46];
        public bool Ng16MuFeedback() => PhyBits[47];
        public bool Codebook42SuFeedback() => PhyBits[48];
        public bool Codebook75MuFeedback() => PhyBits[49];
        public bool TriggeredSuBeamformingFeedback() => PhyBits[50];
        public bool TriggeredMuBeamformingPartialBwFeedback() => PhyBits[51];
        public bool TriggeredCqiFeedback() => PhyBits[52];
        public bool PartialBandwidthExtendedRange() => PhyBits[53];
        public bool PartialBandwidthDlMuMimo() => PhyBits[54];
        public bool PpeThresholdsPresent() => PhyBits[55];
        public bool SrpBasedSrSupport() => PhyBits[56];
        public bool PowerBoostFactorSupport() => PhyBits[57];
        public bool HeSuAndMuPpdu4xLtf08usGi() => PhyBits[58];
        public int MaxNc() => WlanHelpers.BitsToFirstByte(PhyBits, 59, 3);
        public bool StbcTxAbove80Mhz() => PhyBits[62];
        public bool StbcRxAbove80Mhz() => PhyBits[63];
        public bool HeErSuPpdu4xLtf08usGi() => PhyBits[64];
        public bool Width20In40MhzPpduIn24Ghz() => PhyBits[65];
        public bool Width20In160MhzPpdu() => PhyBits[66];
        public bool Width80In160MhzPpdu() => PhyBits[67];
        public bool HeErSuPpdu1xLtf08usGi() => PhyBits[68];
        public bool MidambleTxRx2xAnd1xLtf() => PhyBits[69];
        public int DcmMaxRu() => WlanHelpers.BitsToFirstByte(PhyBits, 70, 2);
        public bool LongerThan16SigBSymbols() => PhyBits[72];
        public bool NonTriggeredCqiFeedback() => PhyBits[73];
        public bool Tx1024QamBelow242ToneRu() => PhyBits[74];
        public bool Rx1024QamBelow242ToneRu() => PhyBits[75];
        public bool RxFullBwSuCompressedSigB() => PhyBits[76];
        public bool RxFullBwSuNonCompressedSigB() => PhyBits[77];
        /// <summary>
        /// Last run, indexes 78 and 79. With Reserved using entries up to 87, the array needs 88
        /// entries for every accessor to succeed.
        /// </summary>
        public int NominalPacketPadding() => WlanHelpers.BitsToFirstByte(PhyBits, 78, 2);
    }
}
