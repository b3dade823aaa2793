/*
 * Builds display trees (TreeNodeViewModel) from the parsed bit fields of VHT capability, MCS/NSS
 * and VHT operation information elements, plus two other element kinds. The top-level builders
 * (BuildVhtOperationNode, BuildExtendedNode and BuildPayloadNode) each make one node per element,
 * with an ID of 2001 plus the element number. The section builders add one child per field. Each
 * field child pairs a bit-pattern string built from FormatYesNo with a value string from a Format*
 * method. That method reads the field's bits from a start offset, packs them into a byte with
 * BitArray.CopyTo, and then either looks the number up in a table or prints it as hex. Every
 * method catches its own exceptions, logs them through WinFiApp.LogException, and falls back to an
 * empty string, a partial collection, null or an error element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Spectrum.Views;

public static partial class ElementTreeBuilder
{
    /// <summary>
    /// Returns a label-and-value string for the capability sub-field that starts at bit offset
    /// frame in the VHT capabilities info field. Offsets that are not listed give the empty string.
    /// Single-bit fields are shown through LookupTables.SupportedText. Multi-bit fields are packed
    /// into a byte and shown both as a table entry and as hex. BuildVhtCapabilitiesNode calls this
    /// once per sub-field with that field's start offset.
    /// </summary>
    public static string FormatCapabilityField(VhtElements.ieee80211_vht_capabilities capabilities, int frame)
    {
        // Stays empty for unlisted offsets and after a caught exception, so the caller always gets
        // a non-null string.
        string str = string.Empty;
        try
        {
            // The case labels are bit offsets, not field indexes. Each case reads frame and, for
            // wider fields, frame + 1 and frame + 2. The next case label therefore begins just
            // after the last bit the previous case used: 0 covers bits 0-1, and 2 covers bits 2-3.
            switch (frame)
            {
                case 0:
                    // BitArray.CopyTo puts index 0 into the lowest bit of the byte. Bits[0]
                    // becomes the 1s place and Bits[1] the 2s place. Bits[0] true and Bits[1]
                    // false gives byte 1; both true gives 3.
                    System.Collections.BitArray bitArray = new System.Collections.BitArray(8);
                    bitArray[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    byte[] bytes = new byte[1];
                    // bytes[0] now holds 0 to 3 and is used as the index into ByteTable537. If the
                    // value is past the end of the table, the lookup throws into the catch and str
                    // stays empty.
                    bitArray.CopyTo(bytes, 0);
                    // Format 1626751876 takes three arguments: the label, the looked-up text and
                    // the hex of the packed byte. The single-bit cases use format 1626751815 with
                    // two arguments instead.
                    str = string.Format(StringTable.Get(1626751876), ChannelWidthLabel2, ByteTable537[bytes[0]], WlanHelpers.ToHexString(bytes));
                    break;

                case 2:
                    System.Collections.BitArray bitArray2 = new System.Collections.BitArray(8);
                    bitArray2[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray2[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    byte[] bytes2 = new byte[1];
                    bitArray2.CopyTo(bytes2, 0);
                    // Same two-bit packing as offset 0, but read from bits 2 and 3 and mapped
                    // through ByteTable538.
                    str = string.Format(StringTable.Get(1626751876), MaxMpduLengthLabel, ByteTable538[bytes2[0]], WlanHelpers.ToHexString(bytes2));
                    break;

                case 4:
                    // Offsets 4 to 7 are four adjacent one-bit fields. The bit value itself is the
                    // key into LookupTables.SupportedText, so no packing is needed, and only the
                    // label changes between these cases.
                    str = string.Format(StringTable.Get(1626751815), LdpcLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 5:
                    str = string.Format(StringTable.Get(1626751815), StbcTxLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 6:
                    str = string.Format(StringTable.Get(1626751815), StbcRxLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 7:
                    str = string.Format(StringTable.Get(1626751815), SuBeamformerLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 8:
                    // A three-bit field over bits 8 to 10, giving 0 to 7 as the BeamformerNames
                    // index. For example, bits 8 and 10 set with bit 9 clear packs to 1 + 4 = 5.
                    System.Collections.BitArray bitArray3 = new System.Collections.BitArray(8);
                    bitArray3[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray3[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    bitArray3[2] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 2];
                    byte[] bytes3 = new byte[1];
                    bitArray3.CopyTo(bytes3, 0);
                    str = string.Format(StringTable.Get(1626751876), MuBeamformerLabel, BeamformerNames[bytes3[0]], WlanHelpers.ToHexString(bytes3));
                    break;

                case 11:
                    // Offsets 11 and 12 are one bit each, filling the gap between the three-bit
                    // field at 8 and the one at 13.
                    str = string.Format(StringTable.Get(1626751815), BeamformeeStsLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 12:
                    str = string.Format(StringTable.Get(1626751815), SoundingDimensionsLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 13:
                    // Bits 13 to 15 pack to 0 to 7 and are looked up in ByteTable540.
                    System.Collections.BitArray bitArray4 = new System.Collections.BitArray(8);
                    bitArray4[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray4[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    bitArray4[2] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 2];
                    byte[] bytes4 = new byte[1];
                    bitArray4.CopyTo(bytes4, 0);
                    str = string.Format(StringTable.Get(1626751876), BeamformingFeedbackLabel, ByteTable540[bytes4[0]], WlanHelpers.ToHexString(bytes4));
                    break;

                case 16:
                    // Bits 16 to 18 use the same ByteTable540 as offset 13, so both three-bit
                    // fields map equal numbers to equal text.
                    System.Collections.BitArray bitArray5 = new System.Collections.BitArray(8);
                    bitArray5[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray5[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    bitArray5[2] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 2];
                    byte[] bytes5 = new byte[1];
                    bitArray5.CopyTo(bytes5, 0);
                    str = string.Format(StringTable.Get(1626751876), MuBeamformeeLabel, ByteTable540[bytes5[0]], WlanHelpers.ToHexString(bytes5));
                    break;

                case 19:
                    // Offsets 19 to 22 are four more single-bit fields read through SupportedText.
                    str = string.Format(StringTable.Get(1626751815), Text528, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 20:
                    str = string.Format(StringTable.Get(1626751815), HtcVhtLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 21:
                    str = string.Format(StringTable.Get(1626751815), AmpduLengthLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 22:
                    str = string.Format(StringTable.Get(1626751815), LinkAdaptationLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 23:
                    // Bits 23 to 25 pack into 0 to 7 for ByteTable541. Bit 25 lands in the 4s
                    // place, so bit 25 alone set gives 4.
                    System.Collections.BitArray bitArray6 = new System.Collections.BitArray(8);
                    bitArray6[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray6[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    bitArray6[2] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 2];
                    byte[] bytes6 = new byte[1];
                    bitArray6.CopyTo(bytes6, 0);
                    str = string.Format(StringTable.Get(1626751876), PowerSaveLabel, ByteTable541[bytes6[0]], WlanHelpers.ToHexString(bytes6));
                    break;

                case 26:
                    // Bits 26 and 27 pack into 0 to 3 for AntennaPatternNames.
                    System.Collections.BitArray bitArray7 = new System.Collections.BitArray(8);
                    bitArray7[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray7[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    byte[] bytes7 = new byte[1];
                    bitArray7.CopyTo(bytes7, 0);
                    str = string.Format(StringTable.Get(1626751876), RxAntennaPatternLabel, AntennaPatternNames[bytes7[0]], WlanHelpers.ToHexString(bytes7));
                    break;

                case 28:
                    // Offsets 28 and 29 are single bits, and offset 30 starts the final two-bit
                    // field.
                    str = string.Format(StringTable.Get(1626751815), Text534, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 29:
                    str = string.Format(StringTable.Get(1626751815), ShortGiLabel2, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 30:
                    // Bits 30 and 31 are shown only as the hex of their packed value, with no
                    // table lookup, through the two-argument format. Bit 31 set alone packs to 2.
                    System.Collections.BitArray bitArray8 = new System.Collections.BitArray(8);
                    bitArray8[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray8[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    byte[] bytes8 = new byte[1];
                    bitArray8.CopyTo(bytes8, 0);
                    str = string.Format(StringTable.Get(1626751815), SupportedMcsLabel, WlanHelpers.ToHexString(bytes8));
                    break;
            }
        }
        catch (Exception ex)
        {
            // Any exception, such as an index past the end of Bits or of a lookup table, is logged
            // with the caller's name. The method then falls through and returns whatever str
            // holds.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return str;
    }
    /// <summary>
    /// Uses the same offsets and bit packing as FormatCapabilityField but never adds hex. Offsets
    /// 0, 7, 13, 16, 23, 26 and 30 use the two-argument format 1626751815. The rest pass a single
    /// argument to format 1626850415, either the label alone or, for offsets 2 and 8, the table
    /// text alone. In the label-only cases (4-6, 11, 12, 19-22, 28, 29) the bit's value does not
    /// reach the output.
    /// </summary>
    public static string FormatCapabilityLine(VhtElements.ieee80211_vht_capabilities capabilities, int frame)
    {
        // Empty for offsets outside the listed cases or after a caught exception.
        string result = string.Empty;
        try
        {
            // The case labels match FormatCapabilityField, so a given frame refers to the same
            // bits in both methods.
            switch (frame)
            {
                case 0:
                    System.Collections.BitArray bitArray = new System.Collections.BitArray(8);
                    bitArray[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    byte[] bytes = new byte[1];
                    bitArray.CopyTo(bytes, 0);
                    // Label and ByteTable537 text only, without the hex that FormatCapabilityField
                    // appends.
                    result = string.Format(StringTable.Get(1626751815), ChannelWidthLabel2, ByteTable537[bytes[0]]);
                    break;

                case 2:
                    System.Collections.BitArray bitArray2 = new System.Collections.BitArray(8);
                    bitArray2[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray2[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    byte[] bytes2 = new byte[1];
                    bitArray2.CopyTo(bytes2, 0);
                    // Only the ByteTable538 text for bits 2-3 is passed to the one-argument
                    // format.
                    result = string.Format(StringTable.Get(1626850415), ByteTable538[bytes2[0]]);
                    break;


                case 4:
                    result = string.Format(StringTable.Get(1626850415), LdpcLabel);
                    break;

                case 5:
                    result = string.Format(StringTable.Get(1626850415), StbcTxLabel);
                    break;

                case 6:
                    result = string.Format(StringTable.Get(1626850415), StbcRxLabel);
                    break;

                case 7:
                    // Unlike the neighbouring single-bit cases, offset 7 keeps the SupportedText
                    // value in the line.
                    result = string.Format(StringTable.Get(1626751815), SuBeamformerLabel, LookupTables.SupportedText[capabilities.ieee80211_vht_capabilities_info_field.Bits[frame]]);
                    break;

                case 8:
                    System.Collections.BitArray bitArray3 = new System.Collections.BitArray(8);
                    bitArray3[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray3[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    bitArray3[2] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 2];
                    byte[] bytes3 = new byte[1];
                    bitArray3.CopyTo(bytes3, 0);
                    // Only the BeamformerNames entry for the packed value of bits 8 to 10 is
                    // passed.
                    result = string.Format(StringTable.Get(1626850415), BeamformerNames[bytes3[0]]);
                    break;


                case 11:
                    result = string.Format(StringTable.Get(1626850415), BeamformeeStsLabel);
                    break;

                case 12:
                    result = string.Format(StringTable.Get(1626850415), SoundingDimensionsLabel);
                    break;

                case 13:
                    System.Collections.BitArray bitArray4 = new System.Collections.BitArray(8);
                    bitArray4[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray4[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    bitArray4[2] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 2];
                    byte[] bytes4 = new byte[1];
                    bitArray4.CopyTo(bytes4, 0);
                    // Keeps both the label and the ByteTable540 text, the same shape as the offset
                    // 16 case.
                    result = string.Format(StringTable.Get(1626751815), BeamformingFeedbackLabel, ByteTable540[bytes4[0]]);
                    break;

                case 16:
                    System.Collections.BitArray bitArray5 = new System.Collections.BitArray(8);
                    bitArray5[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray5[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    bitArray5[2] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 2];
                    byte[] bytes5 = new byte[1];
                    bitArray5.CopyTo(bytes5, 0);
                    result = string.Format(StringTable.Get(1626751815), MuBeamformeeLabel, ByteTable540[bytes5[0]]);
                    break;


                case 19:
                    result = string.Format(StringTable.Get(1626850415), Text528);
                    break;

                case 20:
                    result = string.Format(StringTable.Get(1626850415), HtcVhtLabel);
                    break;

                case 21:
                    result = string.Format(StringTable.Get(1626850415), AmpduLengthLabel);
                    break;

                case 22:
                    result = string.Format(StringTable.Get(1626850415), LinkAdaptationLabel);
                    break;

                case 23:
                    System.Collections.BitArray bitArray6 = new System.Collections.BitArray(8);
                    bitArray6[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray6[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    bitArray6[2] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 2];
                    byte[] bytes6 = new byte[1];
                    bitArray6.CopyTo(bytes6, 0);
                    // Bits 23 to 25 map through ByteTable541 exactly as in FormatCapabilityField,
                    // without the hex.
                    result = string.Format(StringTable.Get(1626751815), PowerSaveLabel, ByteTable541[bytes6[0]]);
                    break;

                case 26:
                    System.Collections.BitArray bitArray7 = new System.Collections.BitArray(8);
                    bitArray7[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray7[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    byte[] bytes7 = new byte[1];
                    bitArray7.CopyTo(bytes7, 0);
                    // Bits 26 and 27 map to AntennaPatternNames, label included.
                    result = string.Format(StringTable.Get(1626751815), RxAntennaPatternLabel, AntennaPatternNames[bytes7[0]]);
                    break;


                case 28:
                    result = string.Format(StringTable.Get(1626850415), Text534);
                    break;

                case 29:
                    result = string.Format(StringTable.Get(1626850415), ShortGiLabel2);
                    break;

                case 30:
                    System.Collections.BitArray bitArray8 = new System.Collections.BitArray(8);
                    bitArray8[0] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame];
                    bitArray8[1] = capabilities.ieee80211_vht_capabilities_info_field.Bits[frame + 1];
                    byte[] bytes8 = new byte[1];
                    bitArray8.CopyTo(bytes8, 0);
                    // Same as the offset 30 case in FormatCapabilityField: hex of the packed bits
                    // 30-31 only.
                    result = string.Format(StringTable.Get(1626751815), SupportedMcsLabel, WlanHelpers.ToHexString(bytes8));
                    break;
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return result;
    }
    /// <summary>
    /// Builds the capabilities section node with one child per capability sub-field, 20 in all, in
    /// ascending bit order. Each child is CreateBitmaskItem(0, pattern, text). The pattern is a
    /// format filled with FormatYesNo of each bit of the field, highest bit first. The text comes
    /// from FormatCapabilityField at the field's start offset. Returns null if building throws, so
    /// callers must handle a missing node.
    /// </summary>
    public static TreeNodeViewModel BuildVhtCapabilitiesNode(VhtElements.ieee80211_vht_capabilities capabilities)
    {
        TreeNodeViewModel result;
        try
        {
            // The object and collection initializers run every FormatYesNo and
            // FormatCapabilityField call before the node exists. FormatCapabilityField swallows
            // its own errors. An out-of-range Bits index in a FormatYesNo argument, however,
            // throws here and makes the whole node null.
            result = new TreeNodeViewModel
            {
                ID = RootNodeId,
                Name = CapabilitiesTitle,
                Details = string.Empty,
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626754733), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[1]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[0])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,0)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626754719), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[3]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[2])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,2)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626756161), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[4])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,4)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626756273), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[5])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,5)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626756321), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[6])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,6)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626756305), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[7])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,7)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626754753), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[10]),  WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[9]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[8])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,8)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626758033), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[11])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,11)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626758081), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[12])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,12)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626754357), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[15]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[14]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[13])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,13)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626754425), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[18]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[17]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[16])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,16)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626757761), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[19])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,19)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626757873), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[20])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,20)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626757409), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[21])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,21)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626757393), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[22])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,22)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626754477), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[25]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[24]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[23])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,23)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626754449), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[27]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[26])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,26)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626757121), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[28])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,28)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626757233), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[29])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,29)),

                ElementTreeBuilder.CreateBitmaskItem(0,
                string.Format(StringTable.Get(1626754499), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[31]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_capabilities_info_field.Bits[30])),
                ElementTreeBuilder.FormatCapabilityField(capabilities,30))
                },
                LengthVisibility = false,
                IENumberVisibility = false
            };
        }
        catch (Exception ex)
        {
            // On failure the whole section is dropped, rather than returned partly filled.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            result = null;
        }
        return result;
    }
    /// <summary>
    /// Formats one field of the VHT MCS/NSS set by bit offset, in the same way
    /// FormatCapabilityField does for capabilities. The handled start offsets are 16, 29, 48, 61
    /// and 62; anything else gives the empty string.
    /// </summary>
    public static string FormatMcsField(VhtMcsNss.McsNssSet mcsNssSet, int frame)
    {
        string result = string.Empty;
        try
        {
            switch (frame)
            {
                case 16:
                    // A 16-bit array is needed because the field at offset 16 is 13 bits wide and
                    // spans two bytes. Bits 16 to 23 go to bytes[0], and bits 24 to 28 go to the
                    // low five bits of bytes[1].
                    System.Collections.BitArray bitArray = new System.Collections.BitArray(16);
                    // The loop fills indexes 0 to 12 from Bits[16] to Bits[28]. Indexes 13 to 15
                    // keep their default false, so the top three bits of bytes[1] are always zero.
                    for (int i = 0; i < 13; i++) bitArray[i] = mcsNssSet.Bits[frame + i];
                    byte[] bytes = new byte[2];
                    bitArray.CopyTo(bytes, 0);
                    // Both packed bytes are passed to ToHexString; this field is not looked up in
                    // any table.
                    result = string.Format(StringTable.Get(1626751815), SpatialStreamsLabel, WlanHelpers.ToHexString(bytes));
                    break;

                case 29:
                    // Bits 29 to 31 pack into 0 to 7.
                    System.Collections.BitArray bitArray2 = new System.Collections.BitArray(8);
                    bitArray2[0] = mcsNssSet.Bits[frame];
                    bitArray2[1] = mcsNssSet.Bits[frame + 1];
                    bitArray2[2] = mcsNssSet.Bits[frame + 2];
                    byte[] bytes2 = new byte[1];
                    bitArray2.CopyTo(bytes2, 0);
                    // The packed number itself is printed rather than hex; bits 29 and 30 set with
                    // 31 clear prints 3.
                    result = string.Format(StringTable.Get(1626751815), MaxSpatialStreamsLabel, bytes2[0]);
                    break;

                case 48:
                    System.Collections.BitArray bitArray3 = new System.Collections.BitArray(8);
                    bitArray3[0] = mcsNssSet.Bits[frame];
                    bitArray3[1] = mcsNssSet.Bits[frame + 1];
                    byte[] bytes3 = new byte[1];
                    bitArray3.CopyTo(bytes3, 0);
                    // Bits 48 and 49 are packed for the hex part, but the CapableText lookup is
                    // keyed by bit 48 alone.
                    result = string.Format(StringTable.Get(1626751876), McsNssLabel, LookupTables.CapableText[mcsNssSet.Bits[frame]], WlanHelpers.ToHexString(bytes3));
                    break;

                case 61:
                    // Bit 61 is a single flag read through SupportedText.
                    result = string.Format(StringTable.Get(1626751815), ExtendedNssLabel, LookupTables.SupportedText[mcsNssSet.Bits[frame]]);
                    break;

                case 62:
                    System.Collections.BitArray bitArray4 = new System.Collections.BitArray(8);
                    bitArray4[0] = mcsNssSet.Bits[frame];
                    bitArray4[1] = mcsNssSet.Bits[frame + 1];
                    byte[] bytes4 = new byte[1];
                    bitArray4.CopyTo(bytes4, 0);
                    // Bits 62 and 63 are shown only as the hex of their packed value, 0 to 3; bit
                    // 63 alone gives 2.
                    result = string.Format(StringTable.Get(1626751815), ExtendedMcsLabel, WlanHelpers.ToHexString(bytes4));
                    break;
            }
        }
        catch (Exception ex)
        {
            // Logged with the caller's name; result keeps its value from before the throw.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return result;
    }
    /// <summary>
    /// Builds the MCS/NSS section from ieee80211_vht_mcss_nss_set in bit order: the Rx map, bits
    /// 16-28, bits 29-31, the Tx map, bits 48-60, bit 61, then bits 62-63. The maps go through
    /// BuildSection using GetRxMcsMap and GetTxMcsMap. The other children pair a FormatYesNo bit
    /// pattern, highest bit first, with FormatMcsField at the field's start offset. Returns null if
    /// any step throws.
    /// </summary>
    public static TreeNodeViewModel BuildMcsNssNode(VhtElements.ieee80211_vht_capabilities capabilities)
    {
        TreeNodeViewModel result;
        try
        {
            // Built step by step and only assigned to result at the end, so a throw partway
            // returns null rather than a half-filled node.
            TreeNodeViewModel node = new TreeNodeViewModel();
            node.ID = McsNodeId;
            node.Name = McsNodeTitle;
            node.Details = string.Empty;
            ObservableCollection<TreeNodeViewModel> observableCollection = new ObservableCollection<TreeNodeViewModel>();
            observableCollection.Add(ElementTreeBuilder.BuildSection(capabilities.ieee80211_vht_mcss_nss_set.GetRxMcsMap(), RxMcsMapLabel, StringTable.Get(1626754101)));
            // The 13 FormatYesNo values are passed as an explicit object array. string.Format then
            // receives them as 13 separate arguments, bit 28 first and bit 16 last.
            observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626754060), new object[]
            {
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[28]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[27]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[26]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[25]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[24]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[23]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[22]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[21]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[20]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[19]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[18]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[17]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[16])
            }), ElementTreeBuilder.FormatMcsField(capabilities.ieee80211_vht_mcss_nss_set, 16)));
            // A three-bit field passed as bits 31, 30 and 29 in that order, paired with
            // FormatMcsField at offset 29.
            observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626754025), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[31]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[30]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[29])), ElementTreeBuilder.FormatMcsField(capabilities.ieee80211_vht_mcss_nss_set, 29)));
            // The Tx half mirrors the Rx half: a map section from GetTxMcsMap, then a 13-bit field
            // for bits 48 to 60 that reuses format 1626754060.
            observableCollection.Add(ElementTreeBuilder.BuildSection(capabilities.ieee80211_vht_mcss_nss_set.GetTxMcsMap(), Text548, StringTable.Get(1626754165)));
            observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626754060), new object[]
            {
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[60]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[59]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[58]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[57]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[56]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[55]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[54]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[53]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[52]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[51]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[50]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[49]),
            WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[48])
            }), ElementTreeBuilder.FormatMcsField(capabilities.ieee80211_vht_mcss_nss_set, 48)));
            // Bit 61 is a child of its own, and bits 63 and 62 form the last child.
            observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626755133), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[61])), ElementTreeBuilder.FormatMcsField(capabilities.ieee80211_vht_mcss_nss_set, 61)));
            observableCollection.Add(ElementTreeBuilder.CreateBitmaskItem(0, string.Format(StringTable.Get(1626754124), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[63]), WlanHelpers.FormatYesNo(capabilities.ieee80211_vht_mcss_nss_set.Bits[62])), ElementTreeBuilder.FormatMcsField(capabilities.ieee80211_vht_mcss_nss_set, 62)));
            // Both visibility flags are false here, as in every section node in this file; the
            // top-level element nodes set them true.
            node.Children = observableCollection;
            node.LengthVisibility = false;
            node.IENumberVisibility = false;
            result = node;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            result = null;
        }
        return result;
    }
    /// <summary>
    /// Top-level node for a VHT operation element. The element is parsed into
    /// ieee80211_vht_opearation once, and that one object is shared by FormatOperationDetails for
    /// the summary line and BuildOperationChildren for the children. On any exception the element
    /// is shown through CreateErrorElement instead, so the caller still gets a node.
    /// </summary>
    public static TreeNodeViewModel BuildVhtOperationNode(InformationElements.InformationElement informationElement)
    {
        TreeNodeViewModel result;
        try
        {
            // Parsing happens inside the try, so an exception from the parsed-type constructor
            // also ends in the error element.
            VhtOperationElements.ieee80211_vht_opearation operation = new VhtOperationElements.ieee80211_vht_opearation(informationElement);
            result = new TreeNodeViewModel
            {
                ID = 2001 + informationElement.ItsNumber,
                IENumber = informationElement.ItsNumber,
                Length = informationElement.ItsLength,
                Name = ElementTreeBuilder.LookupElementName(informationElement),
                Details = ElementTreeBuilder.FormatOperationDetails(operation),
                Children = ElementTreeBuilder.BuildOperationChildren(operation),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            result = ElementTreeBuilder.CreateErrorElement(informationElement, StringTable.Get(1626751671));
        }
        return result;
    }
    /// <summary>
    /// Adds the children in a fixed order: element number, length, the operation-info section, the
    /// MCS map section and the raw data bytes. Items added before an exception stay in the returned
    /// collection, so a failure gives a shorter list rather than null.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildOperationChildren(VhtOperationElements.ieee80211_vht_opearation operation)
    {
        ObservableCollection<TreeNodeViewModel> result = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            result.Add(ElementTreeBuilder.CreateNumberItem(operation.Information_Element));
            result.Add(ElementTreeBuilder.CreateLengthItem(operation.Information_Element));
            // BuildOperationInfoNode returns null when it fails, and that null is still added here
            // as a child.
            result.Add(ElementTreeBuilder.BuildOperationInfoNode(operation));
            // The parsed ieee80211_vht_mcs_map is passed straight to BuildSection, unlike
            // BuildMcsNssNode, which calls GetRxMcsMap and GetTxMcsMap.
            result.Add(ElementTreeBuilder.BuildSection(operation.ieee80211_vht_mcs_map, McsMapLabel2, StringTable.Get(1626754218)));
            // Raw element data is the last child, after the decoded fields.
            result.Add(ElementTreeBuilder.CreateBytesItem(operation.Information_Element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return result;
    }
    /// <summary>
    /// Joins the three operation values (channel width, center frequency and secondary channel)
    /// from FormatOperationValue selectors 0, 1 and 2 into one summary line. Returns the empty
    /// string if formatting throws.
    /// </summary>
    public static string FormatOperationDetails(VhtOperationElements.ieee80211_vht_opearation operation)
    {
        string result;
        try
        {
            result = string.Format(StringTable.Get(1626754214), ElementTreeBuilder.FormatOperationValue(operation, 0), ElementTreeBuilder.FormatOperationValue(operation, 1), ElementTreeBuilder.FormatOperationValue(operation, 2));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            result = string.Empty;
        }
        return result;
    }
    /// <summary>
    /// Here frame selects one of three operation values rather than a bit offset: 0 is the channel
    /// width, 1 the center frequency and 2 the secondary channel. Any other value, or a caught
    /// exception, gives the empty string.
    /// </summary>
    public static string FormatOperationValue(VhtOperationElements.ieee80211_vht_opearation operation, int frame)
    {
        string result = string.Empty;
        try
        {
            switch (frame)
            {
                case 0:
                    System.Collections.BitArray bitArray = new System.Collections.BitArray(8);
                    // All eight bits 0 to 7 are copied, so the packed byte ranges from 0 to 255
                    // and indexes ByteTable558; bits 0 and 1 set gives 3. A value past the table's
                    // end throws and is logged.
                    for (int i = 0; i < 8; i++) bitArray[i] = operation.ieee80211_vht_opearation_information.Bits[i];
                    byte[] bytes = new byte[1];
                    bitArray.CopyTo(bytes, 0);
                    result = string.Format(StringTable.Get(1626751876), OperationChannelWidthLabel, ByteTable558[bytes[0]], WlanHelpers.ToHexString(bytes));
                    break;

                case 1:
                    System.Collections.BitArray bitArray2 = new System.Collections.BitArray(8);
                    bitArray2[0] = operation.ieee80211_vht_opearation_information.Bits[frame];
                    byte[] array = new byte[1];
                    bitArray2.CopyTo(array, 0);
                    // The value text comes from GetCenterFrequency on the operation information,
                    // converted with ToString.
                    result = string.Format(StringTable.Get(1626751815), OperationCenterFrequencyLabel, operation.ieee80211_vht_opearation_information.GetCenterFrequency().ToString());
                    break;
                case 2:
                    System.Collections.BitArray bitArray3 = new System.Collections.BitArray(8);
                    bitArray3[0] = operation.ieee80211_vht_opearation_information.Bits[frame];
                    byte[] array2 = new byte[1];
                    bitArray3.CopyTo(array2, 0);
                    // Frame 2 likewise takes its text from GetSecondaryChannel.
                    result = string.Format(StringTable.Get(1626751815), OperationSecondaryChannelLabel, operation.ieee80211_vht_opearation_information.GetSecondaryChannel().ToString());
                    break;
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return result;
    }
    /// <summary>
    /// Builds the operation-info section with three CreateItem children, one for each
    /// FormatOperationValue selector 0, 1 and 2, each paired with its matching label constant. It
    /// takes its name from CapabilitiesTitle, the same as the capabilities section node. Returns
    /// null if building throws.
    /// </summary>
    public static TreeNodeViewModel BuildOperationInfoNode(VhtOperationElements.ieee80211_vht_opearation operation)
    {
        TreeNodeViewModel result;
        try
        {
            result = new TreeNodeViewModel
            {
                ID = OperationInfoNodeId,
                Name = CapabilitiesTitle,
                Details = string.Empty,
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    ElementTreeBuilder.CreateItem(0,OperationChannelWidthLabel,ElementTreeBuilder.FormatOperationValue(operation,0)),
                    ElementTreeBuilder.CreateItem(0,OperationCenterFrequencyLabel,ElementTreeBuilder.FormatOperationValue(operation,1)),
                    ElementTreeBuilder.CreateItem(0,OperationSecondaryChannelLabel,ElementTreeBuilder.FormatOperationValue(operation,2))
                },
                LengthVisibility = false,
                IENumberVisibility = false
            };
        }
        catch (Exception ex)
        {
            // On failure null is returned, and BuildOperationChildren adds it as is.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            result = null;
        }
        return result;
    }
    /// <summary>
    /// Top-level node for an element whose data is read by position: bytes 0-1 as a UInt16, then
    /// bytes 2, 3, 4 and 5 each shown as hex, followed by the raw bytes. The reads reach up to byte
    /// 5 of ItsData. Any exception on the way replaces the whole node with CreateErrorElement.
    /// </summary>
    public static TreeNodeViewModel BuildExtendedNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel result;
        try
        {
            // BitConverter uses the host's byte order, so on a little-endian host the data bytes
            // 0x34 0x12 give 0x1234, which is 4660. It throws when ItsData has fewer than two
            // bytes, and that lands in the catch.
            ushort firstValue = BitConverter.ToUInt16(element.ItsData, 0);
            // Byte 2 as hex is computed once and used both in Details and in its own child item.
            string thirdByteHex = WlanHelpers.ToHexString(WlanHelpers.SliceBytes(element.ItsData, 2, 1));
            result = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = ElementTreeBuilder.LookupElementName(element),
                Details = string.Format(StringTable.Get(1626754180), firstValue, StringTable.Get(1626762507), thirdByteHex),
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    ElementTreeBuilder.CreateNumberItem(element),
                    ElementTreeBuilder.CreateLengthItem(element),
                    ElementTreeBuilder.CreateItem(ElementTreeBuilder.ExtendedIdBase + 1,StringTable.Get(1626754266), firstValue.ToString()),
                    ElementTreeBuilder.CreateItem(ElementTreeBuilder.ExtendedIdBase + 2,StringTable.Get(1626747706),thirdByteHex),
                    ElementTreeBuilder.CreateItem(ElementTreeBuilder.ExtendedIdBase + 3, StringTable.Get(1626747664),WlanHelpers.ToHexString(WlanHelpers.SliceBytes(element.ItsData, 3, 1))),ElementTreeBuilder.CreateItem(ElementTreeBuilder.ExtendedIdBase + 4, StringTable.Get(1626747727),WlanHelpers.ToHexString(WlanHelpers.SliceBytes(element.ItsData, 4, 1))),
                    ElementTreeBuilder.CreateItem(ElementTreeBuilder.ExtendedIdBase + 5, StringTable.Get(1626747834),WlanHelpers.ToHexString(WlanHelpers.SliceBytes(element.ItsData, 5, 1))),
                    ElementTreeBuilder.CreateBytesItem(element.ItsData, StringTable.Get(1626755966))
                },
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            result = ElementTreeBuilder.CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return result;
    }
    /// <summary>
    /// Top-level node for elements handled through ElementData.InformationElementEntry. The entry
    /// is built once and used both for the summary text from BuildSummaryText and for the children
    /// from CreateRootNodes. Any exception yields CreateErrorElement.
    /// </summary>
    public static TreeNodeViewModel BuildPayloadNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel result;
        try
        {
            // Building the entry happens inside the try, so an exception while parsing it also
            // produces the error element.
            ElementData.InformationElementEntry entry = new ElementData.InformationElementEntry(element);
            result = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = ElementTreeBuilder.LookupElementName(element),
                Details = ElementTreeBuilder.BuildSummaryText(entry),
                Children = ElementTreeBuilder.CreateRootNodes(entry),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            result = ElementTreeBuilder.CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return result;
    }
}
