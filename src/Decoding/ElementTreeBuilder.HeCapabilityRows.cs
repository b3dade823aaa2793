/*
 * Turns a parsed HE capabilities element from the model into display tree nodes and appends them
 * to the caller's list. The four sections are MAC capability bits, PHY capability bytes grouped by
 * byte range, the supported MCS/NSS maps and the PPE thresholds. Each section runs in its own
 * try/catch, so a failure logs the section name and BSSID and the later sections still run. Every
 * leaf row pairs a label built by BitLabel from the raw bits with a value taken from the model's
 * decoded accessors and usually mapped through a lookup table. The local functions at the end
 * share idBase-based node IDs and the parallel MCS label arrays.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using Spectrum.Views;

public static partial class ElementTreeBuilder {

    /// <summary>
    /// The detail strings passed in become the Details text of the matching group nodes. Nodes are
    /// appended to items in this order: MAC, PHY, MCS, PPE. A section that throws adds nothing,
    /// because its node is added to items only after all of its children are built.
    /// </summary>
    public static void BuildHeCapabilityNodes(WinFi.WiFi_Model model, InformationElements.InformationElement element, int level, ref ObservableCollection<TreeNodeViewModel> items, string macDetails, string spareDetails, string phyBit0Details, string channelWidthDetails, string phyBytes1To2Details, string phyBytes3To4Details, string phyBytes5To6Details, string phyBytes7To8Details, string phyBytes9To10Details, string extraDetails) {
        // These two arrays are parallel and are read by CreateMcsMapNode at stream index i. Entry
        // i supplies the label template and the name for the stream whose two bits sit at
        // positions 2i+1 and 2i.
        int[] mcsLabelIds = { 1626755503, 1626752801, 1626756933, 1626757027, 1626752783, 1626750704, 1626757089, 1626754124 };
        string[] mcsNames = { McsNssLabel2, McsLabel2, McsLabel3, McsLabel4, McsLabel5, McsLabel6, McsLabel7, McsLabel8 };

        // section is used only in the catch blocks' log messages, so it is reassigned before each
        // try.
        string section = StringTable.aca(1626763883);
        try {
            var mac = model.IeSettings.ieee80211_he_capabilities.ieee80211_he_capabilities_mac_capabilities_information;
            // The bits read by BitLabel only fill in the label; the shown value comes from the mac
            // accessors. Positions are listed highest first, so (4, 3) feeds bit 4 to the first
            // placeholder and bit 3 to the second.
            BitArray macBits = mac.MacBits;
            // All the rows are built inside this Add call. If any accessor returns an index
            // outside its lookup table, the indexer throws and the whole MAC group is left out of
            // items.
            items.Add(CreateGroupNode(0, Text595, macDetails, new ObservableCollection<TreeNodeViewModel> {
                ValueItem(BitLabel(1626747374, macBits, 0), Text596, LookupTables.SupportedStates[mac.HtcHeSupport()]),
                ValueItem(BitLabel(1626746914, macBits, 1), Text597, LookupTables.SupportedStates[mac.TwtRequesterSupport()]),
                ValueItem(BitLabel(1626746982, macBits, 2), Text598, LookupTables.SupportedStates[mac.TwtResponderSupport()]),
                ValueItem(BitLabel(1626747066, macBits, 4, 3), Text599, IntTable633[mac.DynamicFragmentationSupport()]),
                ValueItem(BitLabel(1626747120, macBits, 7, 6, 5), Text600, mac.MaxFragmentedMsdusExponent().ToString()),
                ValueItem(BitLabel(1626748680, macBits, 9, 8), Text601, IntTable634[mac.MinimumFragmentSize()]),
                ValueItem(BitLabel(1626748750, macBits, 11, 10), Text602, mac.TriggerFrameMacPaddingDuration().ToString()),
                ValueItem(BitLabel(1626748804, macBits, 14, 13, 12), Text603, mac.MultiTidAggregationRxSupport().ToString()),
                ValueItem(BitLabel(1626748892, macBits, 16, 15), Text604, IntTable635[mac.HeLinkAdaptationSupport()]),
                ValueItem(BitLabel(1626748434, macBits, 17), Text605, LookupTables.SupportedStates[mac.AllAckSupport()]),
                ValueItem(BitLabel(1626748502, macBits, 18), Text606, LookupTables.SupportedStates[mac.TrsSupport()]),
                ValueItem(BitLabel(1626748650, macBits, 19), Text607, LookupTables.SupportedStates[mac.BsrSupport()]),
                ValueItem(BitLabel(1626748206, macBits, 20), Text608, LookupTables.SupportedStates[mac.BroadcastTwtSupport()]),
                ValueItem(BitLabel(1626748258, macBits, 21), Text609, LookupTables.SupportedStates[mac.Ba32BitBitmapSupport()]),
                ValueItem(BitLabel(1626748326, macBits, 22), Text610, LookupTables.SupportedStates[mac.MuCascadingSupport()]),
                ValueItem(BitLabel(1626748410, macBits, 23), Text611, LookupTables.SupportedStates[mac.AckEnabledAggregationSupport()]),
                NoteItem(BitLabel(1626747966, macBits, 24), Text612),
                ValueItem(BitLabel(1626748018, macBits, 25), Text613, LookupTables.SupportedStates[mac.OmControlSupport()]),
                ValueItem(BitLabel(1626748086, macBits, 26), Text614, LookupTables.SupportedStates[mac.OfdmaRaSupport()]),
                ValueItem(BitLabel(1626748106, macBits, 28, 27), Text615, mac.MaxAmpduLengthExponentExtension().ToString()),
                ValueItem(BitLabel(1626749696, macBits, 29), Text616, LookupTables.SupportedStates[mac.AmsduFragmentationSupport()]),
                ValueItem(BitLabel(1626749764, macBits, 30), Text617, LookupTables.SupportedStates[mac.FlexibleTwtScheduleSupport()]),
                ValueItem(BitLabel(1626749848, macBits, 31), Text618, LookupTables.SupportedStates[mac.RxControlFrameToMultiBss()]),
                ValueItem(BitLabel(1626749916, macBits, 32), Text619, LookupTables.SupportedStates[mac.BsrpBqrpAmpduAggregation()]),
                ValueItem(BitLabel(1626749456, macBits, 33), Text620, LookupTables.SupportedStates[mac.QtpSupport()]),
                ValueItem(BitLabel(1626749524, macBits, 34), Text621, LookupTables.SupportedStates[mac.BqrSupport()]),
                ValueItem(BitLabel(1626749672, macBits, 35), Text622, LookupTables.SupportedStates[mac.PsrResponder()]),
                ValueItem(BitLabel(1626749228, macBits, 36), Text623, LookupTables.SupportedStates[mac.NdpFeedbackReportSupport()]),
                ValueItem(BitLabel(1626749280, macBits, 37), Text624, LookupTables.SupportedStates[mac.OpsSupport()]),
                ValueItem(BitLabel(1626749348, macBits, 38), Text625, LookupTables.SupportedStates[mac.AmsduNotUnderBaInAckEnabledAmpduSupport()]),
                ValueItem(BitLabel(1626749432, macBits, 41, 40, 39), Text626, mac.MultiTidAggregationTxSupport().ToString()),
                ValueItem(BitLabel(1626748976, macBits, 42), Text627, LookupTables.SupportedStates[mac.HeSubchannelSelectiveTransmissionSupport()]),
                ValueItem(BitLabel(1626749044, macBits, 43), Text628, LookupTables.SupportedStates[mac.Ul2x996ToneRuSupport()]),
                ValueItem(BitLabel(1626749064, macBits, 44), Text629, LookupTables.SupportedStates[mac.OmControlUlMuDataDisableRxSupport()]),
                ValueItem(BitLabel(1626749132, macBits, 45), Text630, LookupTables.SupportedStates[mac.HeDynamicSmPowerSave()]),
                ValueItem(BitLabel(1626750720, macBits, 46), Text631, LookupTables.SupportedStates[mac.PuncturedSoundingSupport()]),
                ValueItem(BitLabel(1626750788, macBits, 47), Text632, LookupTables.SupportedStates[mac.HtAndVhtTriggerFrameRxSupport()])
            }));
        } catch (Exception ex) {
            // The message is formatted with the caller name, the section text and the BSSID, so
            // the log shows which AP's element and which section failed.
            WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), section, model.BSSID), ex);
        }

        section = StringTable.aca(1626750958);
        try {
            var phy = model.IeSettings.ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information;
            BitArray phyBits = phy.PhyBits;
            var phyGroups = new ObservableCollection<TreeNodeViewModel>();
            // The hex of the raw PHY bytes is the top node's details. This node is given phyGroups
            // as its children, and the groups below are added to that collection afterwards, with
            // offsets 2 to 8 following the byte order.
            TreeNodeViewModel phyNode = CreateGroupNode(1, Text636, BytesToHexString(phy.PhyBytes), phyGroups);
            phyGroups.Add(CreateGroupNode(2, Text637, phyBit0Details, new ObservableCollection<TreeNodeViewModel> {
                NoteItem(BitLabel(1626786656, phyBits, 0), Text638)
            }));
            // The channel width rows each call ChannelWidthSet() again and read one flag, which
            // matches bits 1 to 6 of the PHY bits.
            phyGroups.Add(CreateGroupNode(3, Text639, channelWidthDetails, new ObservableCollection<TreeNodeViewModel> {
                ValueItem(BitLabel(1626786674, phyBits, 1), Text640, LookupTables.SupportedStates[phy.ChannelWidthSet().Width40In24Ghz()]),
                ValueItem(BitLabel(1626786628, phyBits, 2), Text641, LookupTables.SupportedStates[phy.ChannelWidthSet().Width40And80In5Ghz()]),
                ValueItem(BitLabel(1626786646, phyBits, 3), Text642, LookupTables.SupportedStates[phy.ChannelWidthSet().Width160In5Ghz()]),
                ValueItem(BitLabel(1626755433, phyBits, 4), Text643, LookupTables.SupportedStates[phy.ChannelWidthSet().Width160And80Plus80In5Ghz()]),
                ValueItem(BitLabel(1626755451, phyBits, 5), Text644, LookupTables.SupportedStates[phy.ChannelWidthSet().Ru242In24Ghz()]),
                ValueItem(BitLabel(1626755405, phyBits, 6), Text645, LookupTables.SupportedStates[phy.ChannelWidthSet().Ru242In5Ghz()]),
                NoteItem(BitLabel(1626758324, phyBits, 7), Text646)
            }));
            phyGroups.Add(CreateGroupNode(4, Text647, phyBytes1To2Details, new ObservableCollection<TreeNodeViewModel> {
                ValueItem(BitLabel(1626756911, phyBits, 11, 10, 9, 8), Text648, phy.PuncturedPreambleRx().ToString()),
                ValueItem(BitLabel(1626756038, phyBits, 12), Text649, ClassNameById[phy.DeviceClass()]),
                ValueItem(BitLabel(1626755618, phyBits, 13), Text650, LookupTables.SupportedStates[phy.LdpcCodingInPayload()]),
                ValueItem(BitLabel(1626755598, phyBits, 14), Text651, LookupTables.SupportedStates[phy.HeSuPpdu1xLtf08usGi()]),
                ValueItem(BitLabel(1626750916, phyBits, 16, 15), Text652, IntTable708[phy.MidambleTxRxMaxNsts()]),
                ValueItem(BitLabel(1626755469, phyBits, 17), Text653, LookupTables.SupportedStates[phy.Ndp4xLtf32usGi()]),
                ValueItem(BitLabel(1626755561, phyBits, 18), Text654, LookupTables.SupportedStates[phy.StbcTxUpTo80Mhz()]),
                ValueItem(BitLabel(1626755573, phyBits, 19), Text655, LookupTables.SupportedStates[phy.StbcRxUpTo80Mhz()]),
                ValueItem(BitLabel(1626755537, phyBits, 20), Text656, LookupTables.SupportedStates[phy.DopplerTx()]),
                ValueItem(BitLabel(1626755133, phyBits, 21), Text657, LookupTables.SupportedStates[phy.DopplerRx()]),
                ValueItem(BitLabel(1626755097, phyBits, 22), Text658, LookupTables.SupportedStates[phy.FullBandwidthUlMuMimo()]),
                ValueItem(BitLabel(1626755173, phyBits, 23), Text659, LookupTables.SupportedStates[phy.PartialBandwidthUlMuMimo()])
            }));
            // The two beamformee STS rows are notes whose text is built from the SuBeamformee flag
            // together with the field value. The second row also uses the channel width set.
            phyGroups.Add(CreateGroupNode(5, Text660, phyBytes3To4Details, new ObservableCollection<TreeNodeViewModel> {
                ValueItem(BitLabel(1626755503, phyBits, 25, 24), Text661, IntTable709[phy.DcmMaxConstellationTx()]),
                ValueItem(BitLabel(1626755998, phyBits, 26), Text662, CodeNameById[phy.DcmMaxNssTx()]),
                ValueItem(BitLabel(1626750498, phyBits, 28, 27), Text663, IntTable711[phy.DcmMaxConstellationRx()]),
                ValueItem(BitLabel(1626755618, phyBits, 29), Text664, IntTable712[phy.DcmMaxNssRx()]),
                ValueItem(BitLabel(1626755598, phyBits, 30), Text665, LookupTables.SupportedStates[phy.RxPartialBwSuIn20MhzHeMuPpdu()]),
                ValueItem(BitLabel(1626755690, phyBits, 31), Text666, LookupTables.SupportedStates[phy.SuBeamformer()]),
                ValueItem(BitLabel(1626755702, phyBits, 32), Text667, LookupTables.SupportedStates[phy.SuBeamformee()]),
                ValueItem(BitLabel(1626755469, phyBits, 33), Text668, LookupTables.SupportedStates[phy.MuBeamformer()]),
                NoteItem(BitLabel(1626750464, phyBits, 36, 35, 34), FormatFlagLabel(phy.SuBeamformee(), phy.BeamformeeStsUpTo80Mhz())),
                NoteItem(BitLabel(1626754025, phyBits, 39, 38, 37), FormatUiLabel(phy.ChannelWidthSet(), phy.SuBeamformee(), phy.BeamformeeStsAbove80Mhz()))
            }));
            // The sounding dimension notes likewise combine the SuBeamformer flag with each 3-bit
            // field. The last row uses PresenceStates instead of SupportedStates.
            phyGroups.Add(CreateGroupNode(6, Text671, phyBytes5To6Details, new ObservableCollection<TreeNodeViewModel> {
                NoteItem(BitLabel(1626750560, phyBits, 42, 41, 40), FormatPpduLabel(phy.SuBeamformer(), phy.SoundingDimensionsUpTo80Mhz())),
                NoteItem(BitLabel(1626750528, phyBits, 45, 44, 43), FormatRuLabel(phy.SuBeamformer(), phy.SoundingDimensionsAbove80Mhz())),
                ValueItem(BitLabel(1626755598, phyBits, 46), Text674, LookupTables.SupportedStates[phy.Ng16SuFeedback()]),
                ValueItem(BitLabel(1626755690, phyBits, 47), Text675, LookupTables.SupportedStates[phy.Ng16MuFeedback()]),
                ValueItem(BitLabel(1626755702, phyBits, 48), Text676, LookupTables.SupportedStates[phy.Codebook42SuFeedback()]),
                ValueItem(BitLabel(1626755469, phyBits, 49), Text677, LookupTables.SupportedStates[phy.Codebook75MuFeedback()]),
                ValueItem(BitLabel(1626755561, phyBits, 50), Text678, LookupTables.SupportedStates[phy.TriggeredSuBeamformingFeedback()]),
                ValueItem(BitLabel(1626755573, phyBits, 51), Text679, LookupTables.SupportedStates[phy.TriggeredMuBeamformingPartialBwFeedback()]),
                ValueItem(BitLabel(1626755537, phyBits, 52), Text680, LookupTables.SupportedStates[phy.TriggeredCqiFeedback()]),
                ValueItem(BitLabel(1626755133, phyBits, 53), Text681, LookupTables.SupportedStates[phy.PartialBandwidthExtendedRange()]),
                ValueItem(BitLabel(1626755097, phyBits, 54), Text682, LookupTables.SupportedStates[phy.PartialBandwidthDlMuMimo()]),
                ValueItem(BitLabel(1626755173, phyBits, 55), Text683, LookupTables.PresenceStates[phy.PpeThresholdsPresent()])
            }));
            phyGroups.Add(CreateGroupNode(7, Text684, phyBytes7To8Details, new ObservableCollection<TreeNodeViewModel> {
                ValueItem(BitLabel(1626755926, phyBits, 56), Text685, LookupTables.SupportedStates[phy.SrpBasedSrSupport()]),
                ValueItem(BitLabel(1626756018, phyBits, 57), Text686, LookupTables.SupportedStates[phy.PowerBoostFactorSupport()]),
                ValueItem(BitLabel(1626755998, phyBits, 58), Text687, LookupTables.SupportedStates[phy.HeSuAndMuPpdu4xLtf08usGi()]),
                NoteItem(BitLabel(1626750528, phyBits, 61, 60, 59), FormatBssColorLabel(phy.SuBeamformee(), phy.MaxNc())),
                ValueItem(BitLabel(1626755598, phyBits, 62), Text689, LookupTables.SupportedStates[phy.StbcTxAbove80Mhz()]),
                ValueItem(BitLabel(1626755690, phyBits, 63), Text690, LookupTables.SupportedStates[phy.StbcRxAbove80Mhz()]),
                ValueItem(BitLabel(1626755702, phyBits, 64), Text691, LookupTables.SupportedStates[phy.HeErSuPpdu4xLtf08usGi()]),
                ValueItem(BitLabel(1626755469, phyBits, 65), Text692, LookupTables.SupportedStates[phy.Width20In40MhzPpduIn24Ghz()]),
                ValueItem(BitLabel(1626755561, phyBits, 66), Text693, LookupTables.SupportedStates[phy.Width20In160MhzPpdu()]),
                ValueItem(BitLabel(1626755573, phyBits, 67), Text694, LookupTables.SupportedStates[phy.Width80In160MhzPpdu()]),
                ValueItem(BitLabel(1626755537, phyBits, 68), Text695, LookupTables.SupportedStates[phy.HeErSuPpdu1xLtf08usGi()]),
                ValueItem(BitLabel(1626755133, phyBits, 69), Text696, LookupTables.SupportedStates[phy.MidambleTxRx2xAnd1xLtf()]),
                ValueItem(BitLabel(1626754124, phyBits, 71, 70), Text697, IntTable714[phy.DcmMaxRu()])
            }));
            phyGroups.Add(CreateGroupNode(8, Text698, phyBytes9To10Details, new ObservableCollection<TreeNodeViewModel> {
                ValueItem(BitLabel(1626755926, phyBits, 72), Text699, LookupTables.SupportedStates[phy.LongerThan16SigBSymbols()]),
                ValueItem(BitLabel(1626756018, phyBits, 73), Text700, LookupTables.SupportedStates[phy.NonTriggeredCqiFeedback()]),
                ValueItem(BitLabel(1626755998, phyBits, 74), Text701, LookupTables.SupportedStates[phy.Tx1024QamBelow242ToneRu()]),
                ValueItem(BitLabel(1626756090, phyBits, 75), Text702, LookupTables.SupportedStates[phy.Rx1024QamBelow242ToneRu()]),
                ValueItem(BitLabel(1626756038, phyBits, 76), Text703, LookupTables.SupportedStates[phy.RxFullBwSuCompressedSigB()]),
                ValueItem(BitLabel(1626755618, phyBits, 77), Text704, LookupTables.SupportedStates[phy.RxFullBwSuNonCompressedSigB()]),
                ValueItem(BitLabel(1626757027, phyBits, 79, 78), Text705, IntTable715[phy.NominalPacketPadding()]),
                ValueItem(BitLabel(1626750624, phyBits, 87, 86, 85, 84, 83, 82, 81, 80), Text706, WlanHelpers.ToHexString(phy.Reserved()))
            }));
            // phyNode reaches items only after all seven groups were built without an exception.
            items.Add(phyNode);
        } catch (Exception ex) {
            WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), section, model.BSSID), ex);
        }

        section = StringTable.aca(1626750958);
        try {
            // The MCS node starts with fixed details. Each optional 160 or 80+80 map found below
            // appends a further string to those details.
            TreeNodeViewModel mcsNode = CreateGroupNode(9, Text716, StringTable.aca(1626759826), new ObservableCollection<TreeNodeViewModel>());
            var mcsSet = model.IeSettings.ieee80211_he_capabilities.ieee80211_he_capabilities_supported_mcs_and_nss_set;
            var rx80 = mcsSet.RxMcsMap80();
            var tx80 = mcsSet.TxMcsMap80();
            // The 80 MHz rx and tx maps are always shown; the group's details are their raw bytes
            // as hex, joined by PairDetails.
            mcsNode.Children.Add(CreateGroupNode(10, Text717, PairDetails(rx80.Data, tx80.Data), new ObservableCollection<TreeNodeViewModel> {
                CreateMcsMapNode(11, Text718, FormatCapabilitySummary(rx80), rx80.Bits, new MediaTypes.StreamKind?[] { rx80.Stream1(), rx80.Stream2(), rx80.Stream3(), rx80.Stream4(), rx80.Stream5(), rx80.Stream6(), rx80.Stream7(), rx80.Stream8() }),
                CreateMcsMapNode(12, Text719, FormatCapabilitySummary(tx80), tx80.Bits, new MediaTypes.StreamKind?[] { tx80.Stream1(), tx80.Stream2(), tx80.Stream3(), tx80.Stream4(), tx80.Stream5(), tx80.Stream6(), tx80.Stream7(), tx80.Stream8() })
            }));
            // The 160 MHz maps are shown only when both rx and tx are non-null; if either is
            // missing, the whole pair is skipped.
            if (mcsSet.RxMcsMap160() != null && mcsSet.TxMcsMap160() != null) {
                mcsNode.Details += StringTable.aca(1626750686);
                var rx160 = mcsSet.RxMcsMap160();
                var tx160 = mcsSet.TxMcsMap160();
                mcsNode.Children.Add(CreateGroupNode(13, Text720, PairDetails(rx160.Data, tx160.Data), new ObservableCollection<TreeNodeViewModel> {
                    CreateMcsMapNode(14, Text721, FormatCapabilitySummary(rx160), rx160.Bits, new MediaTypes.StreamKind?[] { rx160.Stream1(), rx160.Stream2(), rx160.Stream3(), rx160.Stream4(), rx160.Stream5(), rx160.Stream6(), rx160.Stream7(), rx160.Stream8() }),
                    CreateMcsMapNode(15, Text722, FormatCapabilitySummary(tx160), tx160.Bits, new MediaTypes.StreamKind?[] { tx160.Stream1(), tx160.Stream2(), tx160.Stream3(), tx160.Stream4(), tx160.Stream5(), tx160.Stream6(), tx160.Stream7(), tx160.Stream8() })
                }));
            }
            // The 80+80 MHz pair follows the same rule: both maps must be present.
            if (mcsSet.RxMcsMap80p80() != null && mcsSet.TxMcsMap80p80() != null) {
                mcsNode.Details += StringTable.aca(1626750262);
                var rx8080 = mcsSet.RxMcsMap80p80();
                var tx8080 = mcsSet.TxMcsMap80p80();
                mcsNode.Children.Add(CreateGroupNode(16, Text723, PairDetails(rx8080.Data, tx8080.Data), new ObservableCollection<TreeNodeViewModel> {
                    CreateMcsMapNode(17, Text724, FormatCapabilitySummary(rx8080), rx8080.Bits, new MediaTypes.StreamKind?[] { rx8080.Stream1(), rx8080.Stream2(), rx8080.Stream3(), rx8080.Stream4(), rx8080.Stream5(), rx8080.Stream6(), rx8080.Stream7(), rx8080.Stream8() }),
                    CreateMcsMapNode(18, Text725, FormatCapabilitySummary(tx8080), tx8080.Bits, new MediaTypes.StreamKind?[] { tx8080.Stream1(), tx8080.Stream2(), tx8080.Stream3(), tx8080.Stream4(), tx8080.Stream5(), tx8080.Stream6(), tx8080.Stream7(), tx8080.Stream8() })
                }));
            }
            items.Add(mcsNode);
        } catch (Exception ex) {
            WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), section, model.BSSID), ex);
        }

        section = StringTable.aca(1626750306);
        try {
            var ppe = model.IeSettings.ieee80211_he_capabilities.ieee80211_he_capabilities_ppe_thresholds;
            // The four bits taken from position 3 are rendered as hex. They match the bits 6 to 3
            // label of the second child row, and the same hex appears in both the node details and
            // that row.
            string ruIndexHex = WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(ppe.ThresholdBits, 3, 4));
            // The details list how many per-stream threshold lists there are and the RU hex.
            // Children start as null and are assigned just below.
            TreeNodeViewModel ppeNode = CreateGroupNode(19, Text726, string.Format(StringTable.aca(1626750282), new object[] { StringTable.aca(1626750290), ppe.PerStreamThresholds().Count.ToString(), StringTable.aca(1626762507), Text728, ruIndexHex }), null);
            ppeNode.Children = new ObservableCollection<TreeNodeViewModel> {
                ValueItem(BitLabel(1626753368, ppe.ThresholdBits, 2, 1, 0), Text729, ppe.Nsts().ToString()),
                CreateBitmaskItem(0, BitLabel(1626750370, ppe.ThresholdBits, 6, 5, 4, 3), string.Format(StringTable.aca(1626752060), Text728, ruIndexHex))
            };
            // entryIndex counts entries across all streams and is not reset per stream. It feeds
            // the offsets of both the stream nodes and the entry nodes.
            int entryIndex = 0;
            foreach (var entryList in ppe.PerStreamThresholds()) {
                // emptyDetails is the starting text of each stream node and also marks it as not
                // yet extended. The first slot name is appended directly, and each later one gets
                // a separator first. With slots A and B the details end as prefix + A + separator
                // + B.
                string emptyDetails = Text727 + StringTable.aca(1626750346);
                TreeNodeViewModel nssNode = CreateGroupNode(20 + entryIndex, string.Format(StringTable.aca(1626752060), Text729, entryList.Limit.ToString()), emptyDetails, new ObservableCollection<TreeNodeViewModel>());
                foreach (var entry in entryList.Entries()) {
                    // The index is incremented before use, so the first entry of the first stream
                    // gets offset 21 + 1 = 22.
                    entryIndex++;
                    if (nssNode.Details != emptyDetails) {
                        nssNode.Details += StringTable.aca(1626762507);
                    }
                    nssNode.Details += IntTable733[entry.Slot];
                    // Both thresholds of an entry are looked up in the same table IntTable732. The
                    // child rows show each text next to its raw field: EntryBits 0 to 2 for the
                    // first and 3 to 5 for the second.
                    string firstThreshold = IntTable732[entry.Ppet16()];
                    string secondThreshold = IntTable732[entry.Ppet8()];
                    nssNode.Children.Add(CreateGroupNode(21 + entryIndex, string.Format(StringTable.aca(1626752060), Text727, IntTable733[entry.Slot]), string.Format(StringTable.aca(1626750340), new object[] { Text730, firstThreshold, StringTable.aca(1626762507), Text731, secondThreshold }), new ObservableCollection<TreeNodeViewModel> {
                        CreateItem(0, Text730, string.Format(StringTable.aca(1626756781), firstThreshold, StringTable.aca(1626845920), WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(entry.EntryBits, 0, 3)))),
                        CreateItem(0, Text731, string.Format(StringTable.aca(1626756781), secondThreshold, StringTable.aca(1626845920), WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(entry.EntryBits, 3, 3))))
                    }));
                }
                // A stream whose Entries() is empty is still added, with its details left as
                // emptyDetails and no children.
                ppeNode.Children.Add(nssNode);
            }
            items.Add(ppeNode);
        } catch (Exception ex) {
            WinFiApp.LogException(string.Empty, string.Format(StringTable.aca(1626750872), WinFiApp.GetCallerName(), section, model.BSSID), ex);
        }

        // The ID is idBase + Value594 + offset, so the offset alone separates nodes within this
        // element. IE number and length are hidden because these are sub-nodes, not whole
        // elements.
        TreeNodeViewModel CreateGroupNode(int offset, string name, string details, ObservableCollection<TreeNodeViewModel> children) {
            return new TreeNodeViewModel { ID = idBase + Value594 + offset, Name = name, Details = details, Children = children, IENumberVisibility = false, LengthVisibility = false };
        }

        // Each position is turned into yes/no text from bits in the order given and passed to the
        // template as placeholders {0}, {1} and so on. If the template uses more placeholders than
        // positions were passed, string.Format throws and the enclosing section is skipped.
        string BitLabel(int labelId, BitArray bits, params int[] positions) {
            return string.Format(StringTable.aca(labelId), positions.Select(p => (object)WlanHelpers.FormatYesNo(bits[p])).ToArray());
        }

        // The name and value are merged into one detail string by a shared template, and the bit
        // label becomes the row label.
        TreeNodeViewModel ValueItem(string label, string name, object value) {
            return CreateBitmaskItem(0, label, string.Format(StringTable.aca(1626751815), name, value));
        }

        // Used for rows that show a single text, such as a reserved bit or a formatted note,
        // instead of a name/value pair.
        TreeNodeViewModel NoteItem(string label, object text) {
            return CreateBitmaskItem(0, label, string.Format(StringTable.aca(1626850415), text));
        }

        // The rx hex and tx hex are joined with the common separator string into one detail line.
        string PairDetails(byte[] rxRaw, byte[] txRaw) {
            return string.Format(StringTable.aca(1626750618), WlanHelpers.ToHexString(rxRaw), StringTable.aca(1626762507), WlanHelpers.ToHexString(txRaw));
        }

        // Builds one row per stream, with the loop bound set by maxMcs.Length; every caller passes
        // eight, matching the label arrays. Stream index 2 reads bits 5 and 4, and its value is
        // IntTable757 indexed by the enum's integer value.
        TreeNodeViewModel CreateMcsMapNode(int offset, string name, string summary, BitArray bits, MediaTypes.StreamKind?[] maxMcs) {
            var mapItems = new ObservableCollection<TreeNodeViewModel>();
            for (int i = 0; i < maxMcs.Length; i++) {
                mapItems.Add(CreateBitmaskItem(0, BitLabel(mcsLabelIds[i], bits, 2 * i + 1, 2 * i), string.Format(StringTable.aca(1626750688), mcsNames[i], IntTable757[(int)maxMcs[i].Value])));
            }
            return CreateGroupNode(offset, name, summary, mapItems);
        }
    }
}
