/*
 * Turns HE capability and operation fields into short display strings and builds the tree node for
 * the HE operation element. Each string method walks the decoded bit accessors in a fixed order,
 * adds a label for each set flag plus some table lookups and formatted values, and hands the list
 * to JoinStrings. Some methods add a fallback entry when nothing was collected. Every string
 * method catches any exception, logs it with the caller's name and returns string.Empty.
 * BuildTreeNode computes three summary strings once, reuses them for the child nodes and for the
 * node's Details, and returns an error element if anything throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi;

public static partial class ElementTreeBuilder
{
    /// <summary>
    /// Collects packetTag, encapType and extraInfo, in that order, skipping any that equal
    /// string.Empty. A null argument is not equal to string.Empty, so it is kept and passed on to
    /// JoinStrings.
    /// </summary>
    public static string JoinNonEmptyParts(string packetTag, string encapType, string encapLink, string ipSource, string ipDest, string portSource, string portDest, string appTag, string appInfo, string extraInfo)
    {
        try
        {
            List<string> tagList = new List<string>();

            // The order of these checks is the order the parts appear in the joined text, so
            // reordering them changes the displayed summary.
            bool hasPacketTag = packetTag != string.Empty;

            if (hasPacketTag)
            {
                tagList.Add(packetTag);
            }


            bool hasEncapType = encapType != string.Empty;

            if (hasEncapType)
            {
                tagList.Add(encapType);
            }

            bool hasExtraInfo = extraInfo != string.Empty;

            if (hasExtraInfo)
            {
                tagList.Add(extraInfo);
            }

            // When all three checked parts are empty, an empty list is still passed to
            // JoinStrings; there is no fallback entry here, unlike the capability methods below.
            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            // After logging, control falls through to the empty-string return, so callers get ""
            // rather than an exception.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// Adds one label per set HE MAC capability flag, in the fixed order of the checks below. For
    /// example, if only HtcHeSupport and BsrSupport are set, the list is [Text596, Text607].
    /// </summary>
    public static string DescribeMacCapabilities(HeCapabilityTypes.MacCapabilityBits macCapabilities)
    {
        try
        {
            List<string> tagList = new List<string>
            {
            };

            // Each flag is read through its own accessor on the bit structure; the label text
            // comes from the matching TextNNN member, so changing a label means editing that
            // member rather than this method.
            bool hasHtcHeSupport = macCapabilities.HtcHeSupport();
            if (hasHtcHeSupport)
            {
                tagList.Add(Text596);
            }

            bool hasTwtRequesterSupport = macCapabilities.TwtRequesterSupport();
            if (hasTwtRequesterSupport)
            {
                tagList.Add(Text597);
            }

            bool hasTwtResponderSupport = macCapabilities.TwtResponderSupport();
            if (hasTwtResponderSupport)
            {
                tagList.Add(Text598);
            }

            bool hasAllAckSupport = macCapabilities.AllAckSupport();
            if (hasAllAckSupport)
            {
                tagList.Add(Text605);
            }

            // Several checks share a line with their if; they behave exactly like the separated
            // ones above and keep the same ordering rule.
            bool hasTrsSupport = macCapabilities.TrsSupport(); if (hasTrsSupport)
            {
                tagList.Add(Text606);
            }

            bool hasBsrSupport = macCapabilities.BsrSupport(); if (hasBsrSupport)
            {
                tagList.Add(Text607);
            }

            bool hasBroadcastTwtSupport = macCapabilities.BroadcastTwtSupport(); if (hasBroadcastTwtSupport)
            {
                tagList.Add(Text608);
            }

            bool hasBa32BitBitmapSupport = macCapabilities.Ba32BitBitmapSupport(); if (hasBa32BitBitmapSupport)
            {
                tagList.Add(Text609);
            }

            bool hasMuCascadingSupport = macCapabilities.MuCascadingSupport(); if (hasMuCascadingSupport)
            {
                tagList.Add(Text610);
            }

            bool hasAckEnabledAggregationSupport = macCapabilities.AckEnabledAggregationSupport(); if (hasAckEnabledAggregationSupport)
            {
                tagList.Add(Text611);
            }

            bool hasOmControlSupport = macCapabilities.OmControlSupport(); if (hasOmControlSupport)
            {
                tagList.Add(Text613);
            }

            bool hasOfdmaRaSupport = macCapabilities.OfdmaRaSupport(); if (hasOfdmaRaSupport)
            {
                tagList.Add(Text614);
            }

            bool hasAmsduFragmentationSupport = macCapabilities.AmsduFragmentationSupport(); if (hasAmsduFragmentationSupport)
            {
                tagList.Add(Text616);
            }

            bool hasFlexibleTwtScheduleSupport = macCapabilities.FlexibleTwtScheduleSupport(); if (hasFlexibleTwtScheduleSupport)
            {
                tagList.Add(Text617);
            }

            bool hasRxControlFrameToMultiBss = macCapabilities.RxControlFrameToMultiBss(); if (hasRxControlFrameToMultiBss)
            {
                tagList.Add(Text618);
            }

            bool hasBsrpBqrpAmpduAggregation = macCapabilities.BsrpBqrpAmpduAggregation(); if (hasBsrpBqrpAmpduAggregation)
            {
                tagList.Add(Text619);
            }

            bool hasQtpSupport = macCapabilities.QtpSupport(); if (hasQtpSupport)
            {
                tagList.Add(Text620);
            }

            bool hasBqrSupport = macCapabilities.BqrSupport(); if (hasBqrSupport)
            {
                tagList.Add(Text621);
            }

            bool hasPsrResponder = macCapabilities.PsrResponder(); if (hasPsrResponder)
            {
                tagList.Add(Text622);
            }

            bool hasNdpFeedbackReportSupport = macCapabilities.NdpFeedbackReportSupport(); if (hasNdpFeedbackReportSupport)
            {
                tagList.Add(Text623);
            }

            bool hasOpsSupport = macCapabilities.OpsSupport(); if (hasOpsSupport)
            {
                tagList.Add(Text624);
            }

            // This flag and the following ones keep the same per-bit pattern; a new bit must be
            // inserted at the position where its label should appear in the output.
            bool hasAmsduNotUnderBaInAckEnabledAmpduSupport = macCapabilities.AmsduNotUnderBaInAckEnabledAmpduSupport(); if (hasAmsduNotUnderBaInAckEnabledAmpduSupport)
            {
                tagList.Add(Text625);
            }
            bool hasHeSubchannelSelectiveTransmissionSupport = macCapabilities.HeSubchannelSelectiveTransmissionSupport(); if (hasHeSubchannelSelectiveTransmissionSupport)
            {
                tagList.Add(Text627);
            }

            bool hasUl2x996ToneRuSupport = macCapabilities.Ul2x996ToneRuSupport(); if (hasUl2x996ToneRuSupport)
            {
                tagList.Add(Text628);
            }

            bool hasOmControlUlMuDataDisableRxSupport = macCapabilities.OmControlUlMuDataDisableRxSupport(); if (hasOmControlUlMuDataDisableRxSupport)
            {
                tagList.Add(Text629);
            }

            bool hasHeDynamicSmPowerSave = macCapabilities.HeDynamicSmPowerSave(); if (hasHeDynamicSmPowerSave)
            {
                tagList.Add(Text630);
            }

            bool hasPuncturedSoundingSupport = macCapabilities.PuncturedSoundingSupport(); if (hasPuncturedSoundingSupport)
            {
                tagList.Add(Text631);
            }

            // Last flag in the list; its label, when present, is always the final entry before the
            // fallback check.
            bool hasHtAndVhtTriggerFrameRxSupport = macCapabilities.HtAndVhtTriggerFrameRxSupport();

            if (hasHtAndVhtTriggerFrameRxSupport)
            {
                tagList.Add(Text632);
            }

            // If no flag was set, a single fallback entry from StringTable is added, so the
            // summary is never an empty join of zero labels.
            if (tagList.Count == 0)
            {
                tagList.Add(StringTable.Get(1626750446));
            }

            // JoinStrings receives at least one entry here because of the fallback just above.
            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// Keeps every argument that is not string.Empty, preserving argument order. For example ("A",
    /// "", "B", "", "", "", "C") yields [A, B, C]; a null argument is kept because it does not
    /// equal string.Empty.
    /// </summary>
    public static string JoinEmptyParts(string packetTag, string encapType, string encapLink, string physFrequency,
        string physChannel, string physBand, string physMode)
    {
        try
        {
            List<string> tagList = new List<string>();
            // The array literal fixes the output order to the parameter order.
            foreach (string part in new[] { packetTag, encapType, encapLink, physFrequency, physChannel, physBand, physMode })
            {
                if (part != string.Empty)
                {
                    tagList.Add(part);
                }
            }

            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static string DescribePhyBit0(HeCapabilityTypes.PhyCapabilityBits phyCapabilities)
    {
        try
        {
            List<string> tagList = new List<string>
            {
            };

            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }
    /// <summary>
    /// Describes the channel width set subfield: each width or RU bit that is set adds its label.
    /// ChannelWidthSet() is called afresh for every check, so each test reads the same subfield
    /// from phyCapabilities.
    /// </summary>
    public static string DescribeChannelWidthSet(HeCapabilityTypes.PhyCapabilityBits phyCapabilities)
    {
        try
        {
            List<string> tagList = new List<string>();

            // Bits are tested independently, so several width labels can appear together, e.g.
            // both the 2.4 GHz and 5 GHz 40 MHz labels when both bits are set.
            bool hasWidth40In24Ghz = phyCapabilities.ChannelWidthSet().Width40In24Ghz(); if (hasWidth40In24Ghz)
            {
                tagList.Add(Text640);
            }
            bool hasWidth40And80In5Ghz = phyCapabilities.ChannelWidthSet().Width40And80In5Ghz(); if (hasWidth40And80In5Ghz)
            {
                tagList.Add(Text641);
            }

            bool hasWidth160In5Ghz = phyCapabilities.ChannelWidthSet().Width160In5Ghz(); if (hasWidth160In5Ghz)
            {
                tagList.Add(Text642);
            }

            bool hasWidth160And80Plus80In5Ghz = phyCapabilities.ChannelWidthSet().Width160And80Plus80In5Ghz(); if (hasWidth160And80Plus80In5Ghz)
            {
                tagList.Add(Text643);
            }

            bool hasRu242In24Ghz = phyCapabilities.ChannelWidthSet().Ru242In24Ghz(); if (hasRu242In24Ghz)
            {
                tagList.Add(Text644);
            }

            bool hasRu242In5Ghz = phyCapabilities.ChannelWidthSet().Ru242In5Ghz(); if (hasRu242In5Ghz)
            {
                tagList.Add(Text645);
            }

            // With no width bit set, the same StringTable fallback as for MAC capabilities is
            // used, so an all-clear subfield still shows one entry.
            bool isEmpty = tagList.Count == 0;

            if (isEmpty)
            {
                tagList.Add(StringTable.Get(1626750446));
            }

            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }


    /// <summary>
    /// Mixes entries that are always present with conditional flag labels. The punctured preamble
    /// value, the device class name and the midamble NSTS entry are added whatever their values;
    /// the other flags add a label only when set.
    /// </summary>
    public static string DescribePhyBytes1To2(HeCapabilityTypes.PhyCapabilityBits phyCapabilities)
    {
        try
        {
            List<string> tagList = new List<string>();

            // The punctured preamble value is rendered with ToString and inserted, together with
            // Text648, into a format string from StringTable.
            tagList.Add(string.Format(StringTable.Get(1626751815), Text648, phyCapabilities.PuncturedPreambleRx().ToString()));
            // The device class value is used directly as a lookup key; if the lookup throws, the
            // catch below discards the whole summary and the method returns "".
            tagList.Add(ClassNameById[phyCapabilities.DeviceClass()]);
            bool hasLdpcCodingInPayload = phyCapabilities.LdpcCodingInPayload();
            if (hasLdpcCodingInPayload)
            {
                tagList.Add(Text650);
            }
            bool hasHeSuPpdu1xLtf08usGi = phyCapabilities.HeSuPpdu1xLtf08usGi();

            if (hasHeSuPpdu1xLtf08usGi)
            {
                tagList.Add(Text651);
            }

            // Added with no zero check, so a value of zero still produces whatever entry the table
            // holds at that position; the same lookup-failure rule as for the device class
            // applies.
            tagList.Add(IntTable708[phyCapabilities.MidambleTxRxMaxNsts()]);

            bool hasNdp4xLtf32usGi = phyCapabilities.Ndp4xLtf32usGi();

            if (hasNdp4xLtf32usGi)
            {
                tagList.Add(Text653);
            }

            bool hasStbcTxUpTo80Mhz = phyCapabilities.StbcTxUpTo80Mhz();

            if (hasStbcTxUpTo80Mhz)
            {
                tagList.Add(Text654);
            }

            bool hasStbcRxUpTo80Mhz = phyCapabilities.StbcRxUpTo80Mhz();

            if (hasStbcRxUpTo80Mhz)
            {
                tagList.Add(Text655);
            }

            bool hasDopplerTx = phyCapabilities.DopplerTx();

            if (hasDopplerTx)
            {
                tagList.Add(Text656);
            }

            bool hasDopplerRx = phyCapabilities.DopplerRx();

            if (hasDopplerRx)
            {
                tagList.Add(Text657);
            }

            bool hasFullBandwidthUlMuMimo = phyCapabilities.FullBandwidthUlMuMimo();

            if (hasFullBandwidthUlMuMimo)
            {
                tagList.Add(Text658);
            }
            bool hasPartialBandwidthUlMuMimo = phyCapabilities.PartialBandwidthUlMuMimo();

            if (hasPartialBandwidthUlMuMimo)
            {
                tagList.Add(Text659);
            }

            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }




    /// <summary>
    /// Covers DCM and beamforming bits. DCM constellation entries are added only for non-zero
    /// values, while the DCM NSS entries for Tx and Rx are always added. The beamformee-related
    /// labels depend on the SU beamformee flag.
    /// </summary>
    public static string DescribePhyBytes3To4(HeCapabilityTypes.PhyCapabilityBits phyCapabilities)
    {
        try
        {
            List<string> tagList = new List<string>();

            // A zero constellation value adds nothing; a non-zero value such as 2 adds
            // IntTable709[2].
            bool hasDcmMaxConstellationTx = phyCapabilities.DcmMaxConstellationTx() > 0;
            if (hasDcmMaxConstellationTx)
            {
                tagList.Add(IntTable709[phyCapabilities.DcmMaxConstellationTx()]);
            }

            // The Tx and Rx NSS entries use the same format string and differ only in the
            // StringTable prefix passed as the first argument; the NSS value is resolved through
            // CodeNameById.
            tagList.Add(string.Format(StringTable.Get(1626752060), StringTable.Get(1626754165),
                            CodeNameById[phyCapabilities.DcmMaxNssTx()]));


            bool hasDcmMaxConstellationRx = phyCapabilities.DcmMaxConstellationRx() > 0;
            if (hasDcmMaxConstellationRx)
            {
                // Rx uses its own table, IntTable711, so Tx and Rx constellation texts can differ
                // for the same numeric value.
                tagList.Add(IntTable711[phyCapabilities.DcmMaxConstellationRx()]);
            }
            tagList.Add(string.Format(StringTable.Get(1626752060), StringTable.Get(1626754101),
                            CodeNameById[phyCapabilities.DcmMaxNssRx()]));

            bool hasRxPartialBwSuIn20MhzHeMuPpdu = phyCapabilities.RxPartialBwSuIn20MhzHeMuPpdu();
            if (hasRxPartialBwSuIn20MhzHeMuPpdu)
            {
                tagList.Add(Text665);
            }
            bool hasSuBeamformer = phyCapabilities.SuBeamformer();

            if (hasSuBeamformer)
            {
                tagList.Add(Text666);
            }
            bool hasSuBeamformee = phyCapabilities.SuBeamformee();

            if (hasSuBeamformee)
            {
                tagList.Add(Text667);
            }
            bool hasMuBeamformer = phyCapabilities.MuBeamformer();

            if (hasMuBeamformer)
            {
                tagList.Add(Text668);
            }
            // The beamformee STS entry is added only when the SU beamformee bit is set;
            // FormatFlagLabel also receives that flag along with the up-to-80 MHz STS value.
            bool hasFlagLabel = phyCapabilities.SuBeamformee();
            if (hasFlagLabel)
            {
                tagList.Add(FormatFlagLabel(phyCapabilities.SuBeamformee(), phyCapabilities.BeamformeeStsUpTo80Mhz()));
            }
            bool hasUiLabel = phyCapabilities.SuBeamformee();
            if (hasUiLabel)
            {
                // FormatUiLabel additionally gets the channel width set, so its output for the
                // above-80 MHz STS value can vary with the supported widths.
                tagList.Add(FormatUiLabel(phyCapabilities.ChannelWidthSet(), phyCapabilities.SuBeamformee(), phyCapabilities.BeamformeeStsAbove80Mhz()));
            }


            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }





    /// <summary>
    /// Covers sounding dimensions, feedback and related bits. The two sounding-dimension entries
    /// appear only when the SU beamformer bit is set; the other flags add their labels when set,
    /// and an empty result gets the StringTable fallback.
    /// </summary>
    public static string DescribePhyBytes5To6(HeCapabilityTypes.PhyCapabilityBits phyCapabilities)
    {
        try
        {
            List<string> tagList = new List<string>();

            bool hasPpduLabel = phyCapabilities.SuBeamformer();

            if (hasPpduLabel)
            {
                // The formatted label has every occurrence of one StringTable string removed by
                // Replace before it is added; the same removal is applied to the above-80 MHz
                // entry below.
                tagList.Add(FormatPpduLabel(phyCapabilities.SuBeamformer(), phyCapabilities.SoundingDimensionsUpTo80Mhz()).Replace(StringTable.Get(1626750453), string.Empty));
            }

            bool hasRuLabel = phyCapabilities.SuBeamformer();

            if (hasRuLabel)
            {
                tagList.Add(FormatRuLabel(phyCapabilities.SuBeamformer(), phyCapabilities.SoundingDimensionsAbove80Mhz()).Replace(StringTable.Get(1626750453), string.Empty));
            }

            // From here on, each feedback or bandwidth flag is independent and adds its TextNNN
            // label when set, in this order.
            bool hasNg16SuFeedback = phyCapabilities.Ng16SuFeedback();

            if (hasNg16SuFeedback)
            {
                tagList.Add(Text674);
            }
            bool hasNg16MuFeedback = phyCapabilities.Ng16MuFeedback();

            if (hasNg16MuFeedback)
            {
                tagList.Add(Text675);
            }
            bool hasCodebook42SuFeedback = phyCapabilities.Codebook42SuFeedback();

            if (hasCodebook42SuFeedback)
            {
                tagList.Add(Text676);
            }
            bool hasCodebook75MuFeedback = phyCapabilities.Codebook75MuFeedback();

            if (hasCodebook75MuFeedback)
            {
                tagList.Add(Text677);
            }
            bool hasTriggeredSuBeamformingFeedback = phyCapabilities.TriggeredSuBeamformingFeedback();

            if (hasTriggeredSuBeamformingFeedback)
            {
                tagList.Add(Text678);
            }
            bool hasTriggeredMuBeamformingPartialBwFeedback = phyCapabilities.TriggeredMuBeamformingPartialBwFeedback();

            if (hasTriggeredMuBeamformingPartialBwFeedback)
            {
                tagList.Add(Text679);
            }
            bool hasTriggeredCqiFeedback = phyCapabilities.TriggeredCqiFeedback();

            if (hasTriggeredCqiFeedback)
            {
                tagList.Add(Text680);
            }
            bool hasPartialBandwidthExtendedRange = phyCapabilities.PartialBandwidthExtendedRange();

            if (hasPartialBandwidthExtendedRange)
            {
                tagList.Add(Text681);
            }
            bool hasPartialBandwidthDlMuMimo = phyCapabilities.PartialBandwidthDlMuMimo();

            if (hasPartialBandwidthDlMuMimo)
            {
                tagList.Add(Text682);
            }
            bool hasPpeThresholdsPresent = phyCapabilities.PpeThresholdsPresent();

            if (hasPpeThresholdsPresent)
            {
                tagList.Add(Text683);
            }

            // Because the sounding entries depend on the SU beamformer bit, the list can still be
            // empty when that bit and all flags below are clear; the fallback covers that case.
            bool isEmpty = tagList.Count == 0;

            if (isEmpty)
            {
                tagList.Add(StringTable.Get(1626750446));
            }

            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }




    /// <summary>
    /// Adds labels for the set flags in this order, a Max Nc entry when the SU beamformee bit is
    /// set, and always ends with the DCM max RU entry from IntTable714.
    /// </summary>
    public static string DescribePhyBytes7To8(HeCapabilityTypes.PhyCapabilityBits phyCapabilities)
    {
        try
        {
            List<string> tagList = new List<string>();

            bool hasSrpBasedSrSupport = phyCapabilities.SrpBasedSrSupport(); if (hasSrpBasedSrSupport)
            {
                tagList.Add(Text685);
            }

            bool hasPowerBoostFactorSupport = phyCapabilities.PowerBoostFactorSupport(); if (hasPowerBoostFactorSupport)
            {
                tagList.Add(Text686);
            }

            bool hasHeSuAndMuPpdu4xLtf08usGi = phyCapabilities.HeSuAndMuPpdu4xLtf08usGi(); if (hasHeSuAndMuPpdu4xLtf08usGi)
            {
                tagList.Add(Text687);
            }
            bool hasBssColorLabel = phyCapabilities.SuBeamformee(); if (hasBssColorLabel)
            {
                // FormatBssColorLabel receives both the SU beamformee flag and the MaxNc value; it
                // is only reached when that flag is set.
                tagList.Add(FormatBssColorLabel(phyCapabilities.SuBeamformee(), phyCapabilities.MaxNc()));
            }

            bool hasStbcTxAbove80Mhz = phyCapabilities.StbcTxAbove80Mhz(); if (hasStbcTxAbove80Mhz)
            {
                tagList.Add(Text689);
            }

            bool hasStbcRxAbove80Mhz = phyCapabilities.StbcRxAbove80Mhz(); if (hasStbcRxAbove80Mhz)
            {
                tagList.Add(Text690);
            }

            bool hasHeErSuPpdu4xLtf08usGi = phyCapabilities.HeErSuPpdu4xLtf08usGi(); if (hasHeErSuPpdu4xLtf08usGi)
            {
                tagList.Add(Text691);
            }

            bool hasWidth20In40MhzPpduIn24Ghz = phyCapabilities.Width20In40MhzPpduIn24Ghz(); if (hasWidth20In40MhzPpduIn24Ghz)
            {
                tagList.Add(Text692);
            }

            bool hasWidth20In160MhzPpdu = phyCapabilities.Width20In160MhzPpdu(); if (hasWidth20In160MhzPpdu)
            {
                tagList.Add(Text693);
            }

            bool hasWidth80In160MhzPpdu = phyCapabilities.Width80In160MhzPpdu(); if (hasWidth80In160MhzPpdu)
            {
                tagList.Add(Text694);
            }

            bool hasHeErSuPpdu1xLtf08usGi = phyCapabilities.HeErSuPpdu1xLtf08usGi(); if (hasHeErSuPpdu1xLtf08usGi)
            {
                tagList.Add(Text695);
            }

            bool hasMidambleTxRx2xAnd1xLtf = phyCapabilities.MidambleTxRx2xAnd1xLtf(); if (hasMidambleTxRx2xAnd1xLtf)
            {
                tagList.Add(Text696);
            }

            // Always appended last, with no zero check; if the lookup throws, the catch returns ""
            // for the whole summary.
            tagList.Add(IntTable714[phyCapabilities.DcmMaxRu()]);

            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }


    /// <summary>
    /// Adds a label for each set SIG-B, CQI and 1024-QAM flag, then always ends with the nominal
    /// packet padding entry from IntTable715.
    /// </summary>
    public static string DescribePhyBytes9To10(HeCapabilityTypes.PhyCapabilityBits phyCapabilities)
    {
        try
        {
            List<string> tagList = new List<string>();

            bool hasLongerThan16SigBSymbols = phyCapabilities.LongerThan16SigBSymbols();
            if (hasLongerThan16SigBSymbols)
            {
                tagList.Add(Text699);
            }

            bool hasNonTriggeredCqiFeedback = phyCapabilities.NonTriggeredCqiFeedback();
            if (hasNonTriggeredCqiFeedback)
            {
                tagList.Add(Text700);
            }

            bool hasTx1024QamBelow242ToneRu = phyCapabilities.Tx1024QamBelow242ToneRu();
            if (hasTx1024QamBelow242ToneRu)
            {
                tagList.Add(Text701);
            }

            bool hasRx1024QamBelow242ToneRu = phyCapabilities.Rx1024QamBelow242ToneRu();
            if (hasRx1024QamBelow242ToneRu)
            {
                tagList.Add(Text702);
            }

            bool hasRxFullBwSuCompressedSigB = phyCapabilities.RxFullBwSuCompressedSigB();
            if (hasRxFullBwSuCompressedSigB)
            {
                tagList.Add(Text703);
            }

            bool hasRxFullBwSuNonCompressedSigB = phyCapabilities.RxFullBwSuNonCompressedSigB();
            if (hasRxFullBwSuNonCompressedSigB)
            {
                tagList.Add(Text704);
            }

            // Appended unconditionally, so the list is never empty and no fallback entry is needed
            // here.
            tagList.Add(IntTable715[phyCapabilities.NominalPacketPadding()]);
            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }


    public static string DescribePpeThresholds(HeCapabilityTypes.PpeThresholdBits ppeThresholds)
    {
        try
        {
            List<string> tagList = new List<string>()
            {
            };

            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }


    /// <summary>
    /// Builds the tree node for the HE operation element. It reads the operation parameters, BSS
    /// color information and basic MCS/NSS set from som.IeSettings.ieee80211_he_opearation, then
    /// builds the child list and the parent node.
    /// </summary>
    public static TreeNodeViewModel BuildTreeNode(WiFi_Model som, InformationElements.InformationElement ie, int IENumber)
    {
        try
        {

            // The three summary strings are computed once and shared: they go into
            // AddOperationNodes for the child rows and into JoinNonEmpty for the parent's Details.
            string details = FormatHeParameters(som.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters);
            string infoI = FormatBssColor(som.IeSettings.ieee80211_he_opearation.bssColorInformation);
            string infoII = FormatCapabilitySummary(som.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set);

            var ieChildlist = new ObservableCollection<TreeNodeViewModel>();
            // Child order is fixed: number, the IENumber value, length minus one, then the
            // operation rows, then the raw bytes.
            ieChildlist.Add(CreateNumberItem(ie));
            ieChildlist.Add(CreateIntItem(IENumber));
            ieChildlist.Add(CreateLengthMinusOneItem(ie));

            // The list is passed by ref, so AddOperationNodes may append to it or replace it; the
            // node below uses whatever the variable holds after the call.
            AddOperationNodes(som, ie, IENumber, ref ieChildlist, details, infoI, infoII);

            // The raw element bytes are added after the operation rows, so they always appear last
            // among the children.
            ieChildlist.Add(CreateBytesItem(ie.ItsData, StringTable.Get(1626755966)));

            // ID is idBase offset by IENumber, and Name is looked up by the IENumber parameter
            // rather than by ie.ItsNumber; IENumber and Length on the node come from the element
            // itself.
            var space = new TreeNodeViewModel()
            {
                ID = ElementTreeBuilder.idBase + IENumber,
                IENumber = ie.ItsNumber,
                Length = ie.ItsLength,
                Name = ElementNames2[IENumber],
                Details = JoinNonEmpty(details, infoI, infoII),
                Children = ieChildlist,
                LengthVisibility = true,
                IENumberVisibility = true,
            };

            return space;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // Any exception above, including a failed name lookup, yields an error element built from
        // ie and a StringTable message instead of a partial node.
        return CreateErrorElement(ie, StringTable.Get(1626751671));
    }
}
