using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi;

public static partial class ElementTreeBuilder
{
    public static string JoinNonEmptyParts(string packetTag, string encapType, string encapLink, string ipSource, string ipDest, string portSource, string portDest, string appTag, string appInfo, string extraInfo)
    {
        try
        {
            List<string> tagList = new List<string>();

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

            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static string DescribeFlagSet(HeCapabilityTypes.MacCapabilityBits proto_Radio)
    {
        try
        {
            List<string> tagList = new List<string>
            {
            };

            bool hasFlag01 = proto_Radio.HtcHeSupport();
            if (hasFlag01)
            {
                tagList.Add(Text596);
            }

            bool hasFlag02 = proto_Radio.TwtRequesterSupport();
            if (hasFlag02)
            {
                tagList.Add(Text597);
            }

            bool hasFlag03 = proto_Radio.TwtResponderSupport();
            if (hasFlag03)
            {
                tagList.Add(Text598);
            }

            bool hasFlag04 = proto_Radio.AllAckSupport();
            if (hasFlag04)
            {
                tagList.Add(Text605);
            }

            bool hasFlag05 = proto_Radio.TrsSupport(); if (hasFlag05)
            {
                tagList.Add(Text606);
            }

            bool hasFlag06 = proto_Radio.BsrSupport(); if (hasFlag06)
            {
                tagList.Add(Text607);
            }

            bool hasFlag07 = proto_Radio.BroadcastTwtSupport(); if (hasFlag07)
            {
                tagList.Add(Text608);
            }

            bool hasFlag08 = proto_Radio.Ba32BitBitmapSupport(); if (hasFlag08)
            {
                tagList.Add(Text609);
            }

            bool hasFlag09 = proto_Radio.MuCascadingSupport(); if (hasFlag09)
            {
                tagList.Add(Text610);
            }

            bool hasFlag10 = proto_Radio.AckEnabledAggregationSupport(); if (hasFlag10)
            {
                tagList.Add(Text611);
            }

            bool hasFlag11 = proto_Radio.OmControlSupport(); if (hasFlag11)
            {
                tagList.Add(Text613);
            }

            bool hasFlag12 = proto_Radio.OfdmaRaSupport(); if (hasFlag12)
            {
                tagList.Add(Text614);
            }

            bool hasFlag13 = proto_Radio.AmsduFragmentationSupport(); if (hasFlag13)
            {
                tagList.Add(Text616);
            }

            bool hasFlag14 = proto_Radio.FlexibleTwtScheduleSupport(); if (hasFlag14)
            {
                tagList.Add(Text617);
            }

            bool hasFlag15 = proto_Radio.RxControlFrameToMultiBss(); if (hasFlag15)
            {
                tagList.Add(Text618);
            }

            bool hasFlag16 = proto_Radio.BsrpBqrpAmpduAggregation(); if (hasFlag16)
            {
                tagList.Add(Text619);
            }

            bool hasFlag17 = proto_Radio.QtpSupport(); if (hasFlag17)
            {
                tagList.Add(Text620);
            }

            bool hasFlag18 = proto_Radio.BqrSupport(); if (hasFlag18)
            {
                tagList.Add(Text621);
            }

            bool hasFlag19 = proto_Radio.PsrResponder(); if (hasFlag19)
            {
                tagList.Add(Text622);
            }

            bool hasFlag20 = proto_Radio.NdpFeedbackReportSupport(); if (hasFlag20)
            {
                tagList.Add(Text623);
            }

            bool hasFlag21 = proto_Radio.OpsSupport(); if (hasFlag21)
            {
                tagList.Add(Text624);
            }

            bool hasFlag22 = proto_Radio.AmsduNotUnderBaInAckEnabledAmpduSupport(); if (hasFlag22)
            {
                tagList.Add(Text625);
            }
            bool hasFlag23 = proto_Radio.HeSubchannelSelectiveTransmissionSupport(); if (hasFlag23)
            {
                tagList.Add(Text627);
            }

            bool hasFlag24 = proto_Radio.Ul2x996ToneRuSupport(); if (hasFlag24)
            {
                tagList.Add(Text628);
            }

            bool hasFlag25 = proto_Radio.OmControlUlMuDataDisableRxSupport(); if (hasFlag25)
            {
                tagList.Add(Text629);
            }

            bool hasFlag26 = proto_Radio.HeDynamicSmPowerSave(); if (hasFlag26)
            {
                tagList.Add(Text630);
            }

            bool hasFlag27 = proto_Radio.PuncturedSoundingSupport(); if (hasFlag27)
            {
                tagList.Add(Text631);
            }

            bool hasFlag28 = proto_Radio.HtAndVhtTriggerFrameRxSupport();

            if (hasFlag28)
            {
                tagList.Add(Text632);
            }

            if (tagList.Count == 0)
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

    public static string JoinEmptyParts(string packetTag, string encapType, string encapLink, string physFrequency,
        string physChannel, string physBand, string physMode)
    {
        try
        {
            List<string> tagList = new List<string>();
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

    public static string DescribeEmptyRecord(HeCapabilityTypes.PhyCapabilityBits proto_Main)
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
    public static string DescribeFrameFlags(HeCapabilityTypes.PhyCapabilityBits proto_Main)
    {
        try
        {
            List<string> tagList = new List<string>();

            bool hasOption1 = proto_Main.ChannelWidthSet().Width40In24Ghz(); if (hasOption1)
            {
                tagList.Add(Text640);
            }
            bool hasOption2 = proto_Main.ChannelWidthSet().Width40And80In5Ghz(); if (hasOption2)
            {
                tagList.Add(Text641);
            }

            bool hasOption3 = proto_Main.ChannelWidthSet().Width160In5Ghz(); if (hasOption3)
            {
                tagList.Add(Text642);
            }

            bool hasOption4 = proto_Main.ChannelWidthSet().Width160And80Plus80In5Ghz(); if (hasOption4)
            {
                tagList.Add(Text643);
            }

            bool hasOption5 = proto_Main.ChannelWidthSet().Ru242In24Ghz(); if (hasOption5)
            {
                tagList.Add(Text644);
            }

            bool hasOption6 = proto_Main.ChannelWidthSet().Ru242In5Ghz(); if (hasOption6)
            {
                tagList.Add(Text645);
            }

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


    public static string DescribeIdentity(HeCapabilityTypes.PhyCapabilityBits proto_Main)
    {
        try
        {
            List<string> tagList = new List<string>();

            tagList.Add(string.Format(StringTable.Get(1626751815), Text648, proto_Main.PuncturedPreambleRx().ToString()));
            tagList.Add(ClassNameById[proto_Main.DeviceClass()]);
            bool hasFlag01 = proto_Main.LdpcCodingInPayload();
            if (hasFlag01)
            {
                tagList.Add(Text650);
            }
            bool hasFlag02 = proto_Main.HeSuPpdu1xLtf08usGi();

            if (hasFlag02)
            {
                tagList.Add(Text651);
            }

            tagList.Add(IntTable708[proto_Main.MidambleTxRxMaxNsts()]);

            bool hasFlag03 = proto_Main.Ndp4xLtf32usGi();

            if (hasFlag03)
            {
                tagList.Add(Text653);
            }

            bool hasFlag04 = proto_Main.StbcTxUpTo80Mhz();

            if (hasFlag04)
            {
                tagList.Add(Text654);
            }

            bool hasFlag05 = proto_Main.StbcRxUpTo80Mhz();

            if (hasFlag05)
            {
                tagList.Add(Text655);
            }

            bool hasFlag06 = proto_Main.DopplerTx();

            if (hasFlag06)
            {
                tagList.Add(Text656);
            }

            bool hasFlag07 = proto_Main.DopplerRx();

            if (hasFlag07)
            {
                tagList.Add(Text657);
            }

            bool hasFlag08 = proto_Main.FullBandwidthUlMuMimo();

            if (hasFlag08)
            {
                tagList.Add(Text658);
            }
            bool hasFlag09 = proto_Main.PartialBandwidthUlMuMimo();

            if (hasFlag09)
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




    public static string DescribeSizeAndCodes(HeCapabilityTypes.PhyCapabilityBits proto_Main)
    {
        try
        {
            List<string> tagList = new List<string>();

            bool hasCode03 = proto_Main.DcmMaxConstellationTx() > 0;
            if (hasCode03)
            {
                tagList.Add(IntTable709[proto_Main.DcmMaxConstellationTx()]);
            }

            tagList.Add(string.Format(StringTable.Get(1626752060), StringTable.Get(1626754165),
                            CodeNameById[proto_Main.DcmMaxNssTx()]));


            bool hasCode05 = proto_Main.DcmMaxConstellationRx() > 0;
            if (hasCode05)
            {
                tagList.Add(IntTable711[proto_Main.DcmMaxConstellationRx()]);
            }
            tagList.Add(string.Format(StringTable.Get(1626752060), StringTable.Get(1626754101),
                            CodeNameById[proto_Main.DcmMaxNssRx()]));

            bool hasFlag10 = proto_Main.RxPartialBwSuIn20MhzHeMuPpdu();
            if (hasFlag10)
            {
                tagList.Add(Text665);
            }
            bool hasFlag11 = proto_Main.SuBeamformer();

            if (hasFlag11)
            {
                tagList.Add(Text666);
            }
            bool hasFlag12 = proto_Main.SuBeamformee();

            if (hasFlag12)
            {
                tagList.Add(Text667);
            }
            bool hasFlag13 = proto_Main.MuBeamformer();

            if (hasFlag13)
            {
                tagList.Add(Text668);
            }
            bool hasFlagLabel = proto_Main.SuBeamformee();
            if (hasFlagLabel)
            {
                tagList.Add(FormatFlagLabel(proto_Main.SuBeamformee(), proto_Main.BeamformeeStsUpTo80Mhz()));
            }
            bool hasUiLabel = proto_Main.SuBeamformee();
            if (hasUiLabel)
            {
                tagList.Add(FormatUiLabel(proto_Main.ChannelWidthSet(), proto_Main.SuBeamformee(), proto_Main.BeamformeeStsAbove80Mhz()));
            }


            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }





    public static string DescribeFeatures(HeCapabilityTypes.PhyCapabilityBits proto_Main)
    {
        try
        {
            List<string> tagList = new List<string>();

            bool hasPpduLabel = proto_Main.SuBeamformer();

            if (hasPpduLabel)
            {
                tagList.Add(FormatPpduLabel(proto_Main.SuBeamformer(), proto_Main.SoundingDimensionsUpTo80Mhz()).Replace(StringTable.Get(1626750453), string.Empty));
            }

            bool hasRuLabel = proto_Main.SuBeamformer();

            if (hasRuLabel)
            {
                tagList.Add(FormatRuLabel(proto_Main.SuBeamformer(), proto_Main.SoundingDimensionsAbove80Mhz()).Replace(StringTable.Get(1626750453), string.Empty));
            }

            bool hasFlag14 = proto_Main.Ng16SuFeedback();

            if (hasFlag14)
            {
                tagList.Add(Text674);
            }
            bool hasFlag15 = proto_Main.Ng16MuFeedback();

            if (hasFlag15)
            {
                tagList.Add(Text675);
            }
            bool hasFlag16 = proto_Main.Codebook42SuFeedback();

            if (hasFlag16)
            {
                tagList.Add(Text676);
            }
            bool hasFlag17 = proto_Main.Codebook75MuFeedback();

            if (hasFlag17)
            {
                tagList.Add(Text677);
            }
            bool hasFlag18 = proto_Main.TriggeredSuBeamformingFeedback();

            if (hasFlag18)
            {
                tagList.Add(Text678);
            }
            bool hasFlag19 = proto_Main.TriggeredMuBeamformingPartialBwFeedback();

            if (hasFlag19)
            {
                tagList.Add(Text679);
            }
            bool hasFlag20 = proto_Main.TriggeredCqiFeedback();

            if (hasFlag20)
            {
                tagList.Add(Text680);
            }
            bool hasFlag21 = proto_Main.PartialBandwidthExtendedRange();

            if (hasFlag21)
            {
                tagList.Add(Text681);
            }
            bool hasFlag22 = proto_Main.PartialBandwidthDlMuMimo();

            if (hasFlag22)
            {
                tagList.Add(Text682);
            }
            bool hasFlag23 = proto_Main.PpeThresholdsPresent();

            if (hasFlag23)
            {
                tagList.Add(Text683);
            }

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




    public static string DescribeExtensions(HeCapabilityTypes.PhyCapabilityBits proto_Main)
    {
        try
        {
            List<string> tagList = new List<string>();

            bool hasFlag24 = proto_Main.SrpBasedSrSupport(); if (hasFlag24)
            {
                tagList.Add(Text685);
            }

            bool hasFlag25 = proto_Main.PowerBoostFactorSupport(); if (hasFlag25)
            {
                tagList.Add(Text686);
            }

            bool hasFlag26 = proto_Main.HeSuAndMuPpdu4xLtf08usGi(); if (hasFlag26)
            {
                tagList.Add(Text687);
            }
            bool hasBssColorLabel = proto_Main.SuBeamformee(); if (hasBssColorLabel)
            {
                tagList.Add(FormatBssColorLabel(proto_Main.SuBeamformee(), proto_Main.MaxNc()));
            }

            bool hasFlag27 = proto_Main.StbcTxAbove80Mhz(); if (hasFlag27)
            {
                tagList.Add(Text689);
            }

            bool hasFlag28 = proto_Main.StbcRxAbove80Mhz(); if (hasFlag28)
            {
                tagList.Add(Text690);
            }

            bool hasFlag29 = proto_Main.HeErSuPpdu4xLtf08usGi(); if (hasFlag29)
            {
                tagList.Add(Text691);
            }

            bool hasFlag30 = proto_Main.Width20In40MhzPpduIn24Ghz(); if (hasFlag30)
            {
                tagList.Add(Text692);
            }

            bool hasFlag31 = proto_Main.Width20In160MhzPpdu(); if (hasFlag31)
            {
                tagList.Add(Text693);
            }

            bool hasFlag32 = proto_Main.Width80In160MhzPpdu(); if (hasFlag32)
            {
                tagList.Add(Text694);
            }

            bool hasFlag33 = proto_Main.HeErSuPpdu1xLtf08usGi(); if (hasFlag33)
            {
                tagList.Add(Text695);
            }

            bool hasFlag34 = proto_Main.MidambleTxRx2xAnd1xLtf(); if (hasFlag34)
            {
                tagList.Add(Text696);
            }

            tagList.Add(IntTable714[proto_Main.DcmMaxRu()]);

            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }


    public static string DescribeVariants(HeCapabilityTypes.PhyCapabilityBits proto_Main)
    {
        try
        {
            List<string> tagList = new List<string>();

            bool hasFlag35 = proto_Main.LongerThan16SigBSymbols();
            if (hasFlag35)
            {
                tagList.Add(Text699);
            }

            bool hasFlag36 = proto_Main.NonTriggeredCqiFeedback();
            if (hasFlag36)
            {
                tagList.Add(Text700);
            }

            bool hasFlag37 = proto_Main.Tx1024QamBelow242ToneRu();
            if (hasFlag37)
            {
                tagList.Add(Text701);
            }

            bool hasFlag38 = proto_Main.Rx1024QamBelow242ToneRu();
            if (hasFlag38)
            {
                tagList.Add(Text702);
            }

            bool hasFlag39 = proto_Main.RxFullBwSuCompressedSigB();
            if (hasFlag39)
            {
                tagList.Add(Text703);
            }

            bool hasFlag40 = proto_Main.RxFullBwSuNonCompressedSigB();
            if (hasFlag40)
            {
                tagList.Add(Text704);
            }

            tagList.Add(IntTable715[proto_Main.NominalPacketPadding()]);
            return JoinStrings(tagList);
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }


    public static string DescribeSubRecord(HeCapabilityTypes.PpeThresholdBits proto_SourceReadParam)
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


    public static TreeNodeViewModel BuildTreeNode(WiFi_Model som, InformationElements.InformationElement ie, int IENumber)
    {
        try
        {

            string details = FormatHeParameters(som.IeSettings.ieee80211_he_opearation.ieee80211_he_operation_parameters);
            string infoI = FormatBssColor(som.IeSettings.ieee80211_he_opearation.bssColorInformation);
            string infoII = FormatCapabilitySummary(som.IeSettings.ieee80211_he_opearation.basic_he_mcs_nss_set);

            var ieChildlist = new ObservableCollection<TreeNodeViewModel>();
            ieChildlist.Add(CreateNumberItem(ie));
            ieChildlist.Add(CreateIntItem(IENumber));
            ieChildlist.Add(CreateLengthMinusOneItem(ie));

            AddOperationNodes(som, ie, IENumber, ref ieChildlist, details, infoI, infoII);

            ieChildlist.Add(CreateBytesItem(ie.ItsData, StringTable.Get(1626755966)));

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

        return CreateErrorElement(ie, StringTable.Get(1626751671));
    }
}
