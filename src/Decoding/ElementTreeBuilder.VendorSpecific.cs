/*
 * Turns vendor-specific information elements into display tree nodes and builds short text labels
 * for bit fields. DecodeElement reads the first three payload bytes as an OUI and checks bytes 3
 * to 5, then hands the element either to DecodeDetailedElement or to DecodeStandardElement. The
 * detailed path adds a flags node from byte 6 and four 4-byte parameter records from bytes 8 to
 * 23. Node IDs are derived from BaseId3 so that they stay distinct within one element's tree.
 * Every method with a try block logs through WinFiApp.LogException and returns a fallback: an
 * empty string, an error node or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using static InformationElements;
using Spectrum.Views;
using static SpatialReuse;

public static partial class ElementTreeBuilder
{
    #region Methods

    /// <summary>
    /// Builds one label for each control-field flag that is set, in a fixed order, and joins them
    /// with JoinStrings. The result is empty only after an exception.
    /// </summary>
    public static string DescribeSpatialReuseControl(ieee80211_spatial_reuse_parameter_set parameterSet)
    {
        try
        {
            // Append the selected options to the child description
            List<string> selectedOptions = new List<string>();

            // Each check is independent, so several labels can appear together, and they appear in
            // the order the checks are written.
            if (parameterSet.ieee80211_spatial_reuse_parameter_set_sr_control_field.PsrDisallowed())
                selectedOptions.Add(string.Format(StringTable.aca(1626850415), SrpDisallowedLabel));
            if (parameterSet.ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgObssPdSrDisallowed())
                selectedOptions.Add(string.Format(StringTable.aca(1626850415), NonSrgOffsetLabel));
            if (parameterSet.ieee80211_spatial_reuse_parameter_set_sr_control_field.NonSrgOffsetPresent())
                selectedOptions.Add(string.Format(StringTable.aca(1626850415), SrgInfoPresentLabel));
            if (parameterSet.ieee80211_spatial_reuse_parameter_set_sr_control_field.SrgInformationPresent())
                selectedOptions.Add(string.Format(StringTable.aca(1626850415), NonSrgProhibitedLabel));
            if (parameterSet.ieee80211_spatial_reuse_parameter_set_sr_control_field.HesigaSpatialReuseValue15Allowed())
                selectedOptions.Add(string.Format(StringTable.aca(1626850415), SrgDisallowedLabel));

            // When no flag is set, a single fixed table string is used, so the caller never gets
            // an empty join.
            if (selectedOptions.Count == 0)
                selectedOptions.Add(StringTable.aca(1626750446));

            // Any exception from a flag accessor or from the join goes to the catch block, and the
            // method then returns an empty string.
            return JoinStrings(selectedOptions).ToString();
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static string ReadBitsText(BitArray bits, int offset)
    {
        try
        {
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static void ReadElementDetail(InformationElement element, int offset, ref ObservableCollection<TreeNodeViewModel> items) { }

    /// <summary>
    /// Ignores the detail level and formats the whole payload as hex. If formatting throws, the
    /// error is logged and the result is an empty string.
    /// </summary>
    public static string ReadElementDetailText(InformationElement element, int offset)
    {
        try
        {
            return BytesToHexString(element.ItsData);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static string ReadBitsSummary(BitArray bits, int offset)
    {
        try
        {
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static void ReadElementSummary(InformationElement element, int offset, ref ObservableCollection<TreeNodeViewModel> items) { }

    /// <summary>
    /// Returns the same hex text as ReadElementDetailText, with the same empty-string fallback.
    /// </summary>
    public static string ReadElementSummaryText(InformationElement element, int offset)
    {
        try
        {
            return BytesToHexString(element.ItsData);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static string ReadBitsValue(BitArray bits, int offset)
    {
        try
        {
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static void ReadElementValue(InformationElement element, int offset, ref ObservableCollection<TreeNodeViewModel> items) { }

    public static string ReadElementValueText(InformationElement element, int offset)
    {
        try
        {
            return BytesToHexString(element.ItsData);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static string ReadBitsLabel(BitArray bits, int offset)
    {
        try
        {
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    public static void ReadElementLabel(InformationElement element, int offset, ref ObservableCollection<TreeNodeViewModel> items) { }

    public static string ReadElementLabelText(InformationElement element, int offset)
    {
        try
        {
            return BytesToHexString(element.ItsData);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// Chooses the decoder for a vendor-specific element from the OUI and three marker bytes. If
    /// anything fails, it returns the generic error node, so the caller always gets a node.
    /// </summary>
    public static TreeNodeViewModel DecodeElement(InformationElement element)
    {
        try
        {
            // The first three payload bytes form the OUI. They are wrapped in a MacAddress only to
            // produce the string used in the comparison below.
            byte[] ouiBytes = WlanHelpers.SliceBytes(element.ItsData, 0, 3);

            MacAddress oui = new MacAddress(ouiBytes);

            // Matching is done on the formatted string against one fixed table entry, not on the
            // raw bytes.
            if (oui.ToString() == StringTable.aca(1626818618))
            {
                // Indexes 3, 4 and 5 must exist. A shorter payload throws here and is answered
                // with the error node, even when the OUI does not match.
                int ouiType = element.ItsData[3];
                int extensionId = element.ItsData[4];
                int elementId = element.ItsData[5];

                // Only the exact sequence 2, 1, 1 takes the detailed path. Any other value in any
                // of the three bytes falls through to the standard decoder.
                if (ouiType == 2 && extensionId == 1 && elementId == 1)
                {
                    return DecodeDetailedElement(element);
                }
            }
            // Reached both when the OUI differs and when the marker bytes differ.
            return DecodeStandardElement(element);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return CreateErrorElement(element, StringTable.aca(1626751671));
    }

    /// <summary>
    /// Builds the generic vendor node: the resolved vendor name, the type byte at index 3 and the
    /// raw payload.
    /// </summary>
    public static TreeNodeViewModel DecodeStandardElement(InformationElement element)
    {
        string vendor;
        byte[] ouiBytes;
        MacAddress oui;

        try
        {
            // A payload shorter than four bytes fails here or at index 3 below, and the method
            // returns the error node.
            oui = new MacAddress(WlanHelpers.SliceBytes(element.ItsData, 0, 3));

            vendor = AnalyzerPage.AnalyzerStore.LookupVendor(oui);

            // When the vendor store has no name for this OUI, the OUI text itself is shown. Its
            // colons become dashes, so "10:20:30" is shown as "10-20-30".
            if (vendor == string.Empty)
            {
                vendor = oui.ToString().Replace(':', '-');
            }

            //Some value for Unique Child identification
            ouiBytes = WlanHelpers.SliceBytes(element.ItsData, 0, 3);
            // The type byte is both shown as a note child and added into the node ID.
            int ouiType = element.ItsData[3];

            // The ID is the sum of 2001, the element number, the type byte and the three OUI
            // bytes. For element number 221, type 4 and OUI bytes 0x10, 0x20 and 0x30, the ID is
            // 2001+221+4+16+32+48 = 2322.
            return new TreeNodeViewModel()
            {
                ID = 2001 + element.ItsNumber + ouiType + ouiBytes[0] + ouiBytes[1] + ouiBytes[2],
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = vendor,
                Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    CreateNumberItem(element),
                    CreateLengthItem(element),
                    CreateLabeledItem(oui.ToString(), vendor),
                    CreateNoteItem(ouiType.ToString()),
                    CreateBytesItem(element.ItsData, StringTable.aca(1626755966))
                },
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return CreateErrorElement(element, StringTable.aca(1626751671));
    }

    /// <summary>
    /// Builds the full tree for the element that DecodeElement selected. It needs payload bytes 0
    /// through 23, because the four parameter records end at index 23. Any out-of-range read or
    /// failing table lookup yields the error node.
    /// </summary>
    public static TreeNodeViewModel DecodeDetailedElement(InformationElement element)
    {
        MacAddress oui;
        string vendor;
        int extensionId;
        int elementId;
        int idLength;
        try
        {
            oui = new MacAddress(WlanHelpers.SliceBytes(element.ItsData, 0, 3));
            vendor = AnalyzerPage.AnalyzerStore.LookupVendor(oui);
            if (vendor == string.Empty)
            {
                vendor = oui.ToString().Replace(':', '-');
            }

            // These three reads take bytes 3 to 5, the same bytes DecodeElement tested, under
            // different local names. Bytes 3 and 4 are also used as keys into IntTable803 and
            // IntTable804, so a value missing from either table throws and yields the error node.
            extensionId = element.ItsData[3];
            elementId = element.ItsData[4];
            idLength = element.ItsData[5];

            // The root always takes BaseId3. The flags node and the block records use offsets from
            // it, so the IDs inside this tree do not overlap.
            return new TreeNodeViewModel()
            {
                ID = BaseId3,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = string.Format(StringTable.aca(1626756781), LookupElementName(element), StringTable.aca(1626762507), vendor),
                Details = string.Format(StringTable.aca(1626756781), IntTable803[extensionId], StringTable.aca(1626762507), IntTable804[elementId]),
                Children = new ObservableCollection<TreeNodeViewModel>()
                    {
                         CreateNumberItem(element),
                         CreateLengthItem(element),
                         CreateLabeledItem(oui.ToString(), vendor),
                         CreateNoteItem(extensionId.ToString()),
                         new TreeNodeViewModel()
                         {
                             IENumber = element.ItsNumber,
                             IENumberVisibility = false,
                             Name = StringTable.aca(1626834897),
                             Length = 0,
                             LengthVisibility = false,
                             Details = string.Format(StringTable.aca(1626752060), IntTable803[extensionId], ByteToLabel(element.ItsData[3]))
                         },
                         new TreeNodeViewModel()
                         {
                             IENumber = element.ItsNumber,
                             IENumberVisibility = false,
                             Name = StringTable.aca(1626743379),
                             Length = 0,
                             LengthVisibility = false,
                             Details = string.Format(StringTable.aca(1626752060), IntTable804[elementId], element.ItsData[4])
                         },
                         new TreeNodeViewModel()
                         {
                             IENumber = element.ItsNumber,
                             IENumberVisibility = false,
                             Name = StringTable.aca(1626743461),
                             Length = 0,
                             LengthVisibility = false,
                             Details = idLength.ToString()
                         },
                         DecodeFlagsNode(element),
                         CreateTextItem(ByteToLabel(element.ItsData[7])),
                         DecodeSpatialReuseBlock(element, 0),
                         DecodeSpatialReuseBlock(element, 1),
                         DecodeSpatialReuseBlock(element, 2),
                         DecodeSpatialReuseBlock(element, 3),
                         CreateBytesItem(element.ItsData, StringTable.aca(1626755966))
                    },
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return CreateErrorElement(element, StringTable.aca(1626751671));
    }

    /// <summary>
    /// Splits payload byte 6 into three groups: bits 0 to 3, bits 4 to 6 and bit 7. It shows them
    /// as one summary line and three bitmask children. It returns null if the byte cannot be read.
    /// </summary>
    public static TreeNodeViewModel DecodeFlagsNode(InformationElement element)
    {
        BitArray bits;
        string lowBits;
        try
        {
            // Only byte 6 is converted, so the bit indices 0 to 7 used below all refer to that one
            // byte.
            bits = WlanHelpers.ToBitArray(new byte[] { element.ItsData[6] });
            // The four bits starting at index 0 are packed back into bytes and shown as hex. The
            // same value appears in the summary and in the second child.
            lowBits = WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(bits, 0, 4));

            TreeNodeViewModel node = new TreeNodeViewModel();
            node.ID = BaseId3 + 1;
            node.Name = StringTable.aca(1626743479);
            // The summary puts the bit-7 state, the low-group hex and the raw byte label side by
            // side, separated by the shared separator string.
            node.Details = string.Format(StringTable.aca(1626743448), new object[]
            {
                BandFieldLabel, LookupTables.SupportedLabels[bits[7]], StringTable.aca(1626762507),
                Text801, lowBits, StringTable.aca(1626762507),
                ByteToLabel(element.ItsData[6])
            });

            ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
            // The children are listed with bit 7 first, then bits 3 to 0, then bits 6 to 4. Each
            // child shows its bits from highest to lowest.
            children.Add(CreateBitmaskItem(0,
                string.Format(StringTable.aca(1626758324), WlanHelpers.FormatYesNo(bits[7])),
                string.Format(StringTable.aca(1626751815), BandFieldLabel, LookupTables.SupportedLabels[bits[7]])));
            children.Add(CreateBitmaskItem(0,
                string.Format(StringTable.aca(1626755832), new object[] { WlanHelpers.FormatYesNo(bits[3]), WlanHelpers.FormatYesNo(bits[2]), WlanHelpers.FormatYesNo(bits[1]), WlanHelpers.FormatYesNo(bits[0]) }),
                string.Format(StringTable.aca(1626751815), Text801, lowBits)));
            children.Add(CreateBitmaskItem(0,
                string.Format(StringTable.aca(1626747868), WlanHelpers.FormatYesNo(bits[6]), WlanHelpers.FormatYesNo(bits[5]), WlanHelpers.FormatYesNo(bits[4])),
                string.Format(StringTable.aca(1626751815), SecondFieldLabel2, WlanHelpers.ToHexString(WlanHelpers.BitsToBytes(bits, 4, 3)))));

            node.Children = children;

            node.LengthVisibility = false;
            node.IENumberVisibility = false;

            return node;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // Reached only after an exception. The null is returned to DecodeDetailedElement, which
        // places it directly in its child list.
        return null;
    }

    /// <summary>
    /// Decodes one 4-byte parameter record. blockIndex 0 to 3 selects the bytes at offsets 8, 12,
    /// 16 and 20. Byte 0 of the record holds the AIFSN, admission-control and ACI bits, byte 1
    /// holds the two ECW nibbles, and bytes 2 and 3 hold the TXOP limit.
    /// </summary>
    public static TreeNodeViewModel DecodeSpatialReuseBlock(InformationElement element, int blockIndex)
    {
        try
        {
            // For blockIndex 2 the slice starts at 8 + 2*4 = 16 and covers bytes 16 to 19.
            byte[] block = WlanHelpers.SliceBytes(element.ItsData, 8 + blockIndex * 4, 4);
            BitArray bits = WlanHelpers.ToBitArray(block);
            byte[] limitBytes = WlanHelpers.SliceBytes(block, 2, 2);
            // BitConverter uses the machine's byte order. On a little-endian host, block bytes
            // 0x5E and 0x00 give 94.
            ushort txopLimit = BitConverter.ToUInt16(limitBytes, 0);
            // ecwMin comes from the four bits starting at index 8 and ecwMax from the four
            // starting at index 12, so both lie in byte 1 of the block.
            int ecwMin = WlanHelpers.BitsToFirstByte(bits, 8, 4);
            int ecwMax = WlanHelpers.BitsToFirstByte(bits, 12, 4);
            // Each window size is 2 to the power of the exponent, minus 1. For example, ecwMin 4
            // gives 15 and ecwMax 10 gives 1023. The largest 4-bit exponent, 15, gives 32767,
            // which fits easily in an int.
            int cwMin = (1 << ecwMin) - 1;
            int cwMax = (1 << ecwMax) - 1;
            // AIFSN is taken from the four bits starting at index 0, the low part of block byte 0.
            int aifsn = WlanHelpers.BitsToFirstByte(bits, 0, 4);
            string separator = StringTable.aca(1626762507);

            TreeNodeViewModel record = new TreeNodeViewModel();
            // The stride of 10 keeps each block's IDs apart from the other blocks' IDs. Block 0
            // uses BaseId3+2, +3 and +4, and block 3 uses BaseId3+32, +33 and +34. None of them
            // reach the root at BaseId3 or the flags node at BaseId3+1.
            record.ID = BaseId3 + 2 + blockIndex * 10;
            record.Name = string.Format(StringTable.aca(1626752060), StringTable.aca(1626743526), blockIndex.ToString());
            // The record title is chosen by blockIndex through IntTable805. The ACI bits read
            // further down are shown separately and do not affect this title.
            record.Details = string.Format(StringTable.aca(1626743502), new object[]
            {
                IntTable805[blockIndex], separator,
                StringTable.aca(1626743066), LookupTables.AdmissionControlStates[bits[4]], separator,
                StringTable.aca(1626760576), aifsn.ToString(), separator,
                StringTable.aca(1626743060), ecwMin.ToString(), ecwMax.ToString(), separator,
                StringTable.aca(1626743161), cwMin.ToString(), cwMax.ToString(), separator,
                StringTable.aca(1626743114), txopLimit.ToString()
            });

            ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();

            // This child breaks block byte 0 into its fields. Its details show the raw byte label.
            TreeNodeViewModel aciNode = new TreeNodeViewModel();
            aciNode.ID = BaseId3 + 3 + blockIndex * 10;
            aciNode.Name = StringTable.aca(1626743111);
            aciNode.Details = ByteToLabel(block[0]);

            ObservableCollection<TreeNodeViewModel> aciChildren = new ObservableCollection<TreeNodeViewModel>();
            aciChildren.Add(CreateBitmaskItem(0,
                string.Format(StringTable.aca(1626755832), new object[] { WlanHelpers.FormatYesNo(bits[3]), WlanHelpers.FormatYesNo(bits[2]), WlanHelpers.FormatYesNo(bits[1]), WlanHelpers.FormatYesNo(bits[0]) }),
                string.Format(StringTable.aca(1626751815), StringTable.aca(1626760576), aifsn.ToString())));
            aciChildren.Add(CreateBitmaskItem(0,
                string.Format(StringTable.aca(1626755433), WlanHelpers.FormatYesNo(bits[4])),
                string.Format(StringTable.aca(1626751815), StringTable.aca(1626760604), LookupTables.AdmissionControlStates[bits[4]])));
            // Bits 5 and 6 form a 2-bit value from 0 to 3. It selects an IntTable805 label, and
            // the number itself is also printed.
            byte aci = WlanHelpers.BitsToFirstByte(bits, 5, 2);
            aciChildren.Add(CreateBitmaskItem(0,
                string.Format(StringTable.aca(1626743321), WlanHelpers.FormatYesNo(bits[6]), WlanHelpers.FormatYesNo(bits[5])),
                string.Format(StringTable.aca(1626743215), StringTable.aca(1626760702), IntTable805[aci], aci.ToString())));
            // Bit 7 is shown both as a yes/no value and as a number.
            byte reserved = WlanHelpers.BitsToFirstByte(bits, 7, 1);
            aciChildren.Add(CreateBitmaskItem(0,
                string.Format(StringTable.aca(1626758324), WlanHelpers.FormatYesNo(bits[7])),
                string.Format(StringTable.aca(1626751815), StringTable.aca(1626846310), reserved.ToString())));

            aciNode.Children = aciChildren;
            aciNode.LengthVisibility = false;
            aciNode.IENumberVisibility = false;
            children.Add(aciNode);

            // This child shows byte 1: ecwMax from bits 15 to 12 first, then ecwMin from bits 11
            // to 8, followed by the derived window sizes.
            TreeNodeViewModel ecwNode = new TreeNodeViewModel();
            ecwNode.ID = BaseId3 + 4 + blockIndex * 10;
            ecwNode.Name = StringTable.aca(1626743216);
            ecwNode.Details = ByteToLabel(block[1]);

            ObservableCollection<TreeNodeViewModel> ecwChildren = new ObservableCollection<TreeNodeViewModel>();
            ecwChildren.Add(CreateBitmaskItem(0,
                string.Format(StringTable.aca(1626755763), new object[] { WlanHelpers.FormatYesNo(bits[15]), WlanHelpers.FormatYesNo(bits[14]), WlanHelpers.FormatYesNo(bits[13]), WlanHelpers.FormatYesNo(bits[12]) }),
                string.Format(StringTable.aca(1626751815), StringTable.aca(1626743178), ecwMax.ToString())));
            ecwChildren.Add(CreateBitmaskItem(0,
                string.Format(StringTable.aca(1626755832), new object[] { WlanHelpers.FormatYesNo(bits[11]), WlanHelpers.FormatYesNo(bits[10]), WlanHelpers.FormatYesNo(bits[9]), WlanHelpers.FormatYesNo(bits[8]) }),
                string.Format(StringTable.aca(1626751815), StringTable.aca(1626743192), ecwMin.ToString())));
            // These show the computed window sizes, not the raw exponents, for example 1023 and 15
            // for exponents 10 and 4.
            ecwChildren.Add(CreateItem(0, StringTable.aca(1626743190), cwMax.ToString()));
            ecwChildren.Add(CreateItem(0, StringTable.aca(1626743269), cwMin.ToString()));

            ecwNode.Children = ecwChildren;
            ecwNode.LengthVisibility = false;
            ecwNode.IENumberVisibility = false;
            children.Add(ecwNode);

            // The TXOP limit is printed as a plain number, without any unit conversion.
            children.Add(CreateItem(0, StringTable.aca(1626743280), txopLimit.ToString()));

            record.Children = children;
            record.LengthVisibility = false;
            record.IENumberVisibility = false;

            return record;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // Reached only after an exception, for example when the payload ends before this block
        // does. The null goes into the parent's child list.
        return null;
    }

    /// <summary>
    /// Maps a starting bit offset within a stream capability to a formatted "label: hex" string for
    /// the field that starts there. Offsets with no case, such as 40 or 90, return an empty string.
    /// </summary>
    public static string DescribeBits(WifiRates.StreamCapability capability, int offset)
    {
        try
        {
            // Offsets 0 to 76 read from RxMcsBitmask(). From 79 on, bits are read from
            // capability.Bits. Each case passes the field width and the number of output bytes
            // needed to hold it.
            switch (offset)
            {
                case 0:
                    return FormatBitSlice(i => capability.RxMcsBitmask()[i], offset, 8, 1, StringTable.aca(1626743235));
                case 8:
                    return FormatBitSlice(i => capability.RxMcsBitmask()[i], offset, 8, 1, StringTable.aca(1626742829));
                case 16:
                    return FormatBitSlice(i => capability.RxMcsBitmask()[i], offset, 8, 1, StringTable.aca(1626742838));
                case 24:
                    return FormatBitSlice(i => capability.RxMcsBitmask()[i], offset, 8, 1, StringTable.aca(1626742802));
                case 32:
                    // Width 1 at offset 32 and width 6 at offset 33: together they cover bits 32
                    // to 38, and each fits in one output byte.
                    return FormatBitSlice(i => capability.RxMcsBitmask()[i], offset, 1, 1, StringTable.aca(1626742910));
                case 33:
                    return FormatBitSlice(i => capability.RxMcsBitmask()[i], offset, 6, 1, StringTable.aca(1626742854));
                case 39:
                    // 14 bits from offset 39 need 2 output bytes. The top two bits of the second
                    // byte stay zero.
                    return FormatBitSlice(i => capability.RxMcsBitmask()[i], offset, 14, 2, StringTable.aca(1626742946));
                case 53:
                    return FormatBitSlice(i => capability.RxMcsBitmask()[i], offset, 24, 3, StringTable.aca(1626742926));
                case 79:
                    // Reads from capability.Bits. The 10 bits at offsets 79 to 88 are packed into
                    // 2 bytes.
                    return FormatBitSlice(i => capability.Bits[i], offset, 10, 2, RegionLabel);
                case 95:
                    // Single-bit cases skip FormatBitSlice and use the bit as the key into a table
                    // of state words.
                    return string.Format(StringTable.aca(1626751815), CodeLabel, LookupTables.DefinedStates[capability.Bits[offset]]);
                case 96:
                    return string.Format(StringTable.aca(1626751815), FlagLabel, BoolLabels[capability.Bits[offset]]);
                case 97:
                    return FormatBitSlice(i => capability.Bits[i], offset, 2, 1, SiteLabel);
                case 99:
                    return string.Format(StringTable.aca(1626751815), ModeLabel, LookupTables.SupportedStates[capability.Bits[offset]]);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // Returned both for an offset with no case and after a logged exception.
        return string.Empty;
    }

    /// <summary>
    /// Copies count bits, starting at start, into the low positions of a zeroed buffer of byteCount
    /// bytes, then formats them as hex after the label. count must not exceed byteCount*8,
    /// otherwise the write into slice throws.
    /// </summary>
    private static string FormatBitSlice(Func<int, bool> readBit, int start, int count, int byteCount, string label)
    {
        // A new BitArray starts with every bit false, so any bits beyond count show as zero in the
        // hex.
        BitArray slice = new BitArray(byteCount * 8);
        // readBit is called once per bit. For the RxMcsBitmask cases, that means RxMcsBitmask() is
        // evaluated again for every bit.
        for (int i = 0; i < count; i++)
        {
            slice[i] = readBit(start + i);
        }

        byte[] bytes = new byte[byteCount];
        // BitArray.CopyTo places slice index 0 in the least significant bit of bytes[0]. For
        // example, source bits reading true, false, true, true become the byte 0x0D.
        slice.CopyTo(bytes, 0);

        return string.Format(StringTable.aca(1626751815), label, WlanHelpers.ToHexString(bytes));
    }

    #endregion
}
