/*
 * Turns the raw bytes of wireless information elements into tree-view nodes and one-line summary
 * strings. Each top-level builder takes an element and wraps child rows in a TreeNodeViewModel.
 * The children are the element number, the length, the decoded fields or bit groups, and the raw
 * bytes. The builders pass a details string by ref to their helpers, which append to it, and the
 * filled text then becomes the parent's summary. Per-position formatter methods turn one bit, or a
 * packed run of bits, into a label and value string taken from StringTable. Methods that read
 * element bytes catch exceptions, log them with the caller's name, and fall back to an error
 * element, an empty string, a partly filled collection or null.
 */
using System;
using System.Collections;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Spectrum.Views;

//this is a class to hold static methods and variables for information elements
public static partial class ElementTreeBuilder
{
    /// <summary>
    /// Builds a one-line summary from up to nine data bytes. The low four bits of byte 0 pick a
    /// FirstByteNames entry. Bytes 1 and 2 are appended when present. A six-byte address from
    /// offset 3 is appended only when the data is exactly nine bytes long.
    /// </summary>
    public static string SummarizeElement(InformationElements.InformationElement data)
    {
        string _data;
        try
        {
            // If the element has fewer than four bits, the indexing below throws, and the catch
            // returns an empty string.
            BitArray bits = WlanHelpers.ToBitArray(data.ItsData);
            // The array is sized at 8 so that CopyTo fills exactly one byte. Bits 4 to 7 stay
            // false, so the packed value is 0 to 15.
            BitArray power = new BitArray(8);

            // BitArray.CopyTo puts index 0 in the least significant bit. For example, bits 0 to 3
            // of 1,0,1,0 pack to 1 + 4 = 5.
            power[0] = bits[0];
            power[1] = bits[1];
            power[2] = bits[2];
            power[3] = bits[3];

            Byte[] _power = new Byte[1];
            power.CopyTo(_power, 0);
            // FirstByteNames is indexed by the packed 0 to 15 value, so it needs an entry for each
            // of those sixteen values. The raw number is shown in parentheses after the name.
            _data = string.Format(StringTable.Get(1626751815), RangeZeroLabel, (FirstByteNames[_power[0]] + StringTable.Get(1626846757) + _power[0].ToString() + ")"));
            // Bytes 1 and 2 are only read when present. Byte 1 indexes IntTable402, so that table
            // has to cover every byte value that can occur, and byte 2 is shown as a plain number.
            if (data.ItsData.Length >= 3)
            {
                _data += StringTable.Get(1626863249) + RegulatoryClassLabel + StringTable.Get(1626857088) + IntTable402[data.ItsData[1]] + StringTable.Get(1626846757) + data.ItsData[1].ToString() + ")";
                _data += StringTable.Get(1626863249) + ChannelLabel + StringTable.Get(1626857088) + data.ItsData[2].ToString();
            }

            // Nine bytes are the three leading bytes plus a six-byte address at offsets 3 to 8.
            // Lengths 4 to 8 or above 9 add no address line.
            if (data.ItsData.Length == 9)
            {
                //mac

                MacAddress mac = new MacAddress(WlanHelpers.SliceBytes(data.ItsData, 3, 6));

                // The vendor lookup goes through the analyzer store. An empty result means no
                // vendor name is shown.
                string macOUI = AnalyzerPage.AnalyzerStore.LookupVendor(mac);
                string macOUIValue = string.Empty;
                // Without a vendor, only the address text is shown. With one, the result reads as
                // vendor name followed by the address in parentheses.
                if (macOUI == string.Empty)
                {
                    macOUIValue = mac.ToString();
                }
                else
                {
                    macOUIValue = macOUI + " (" + mac.ToString() + ")";
                }
                _data += StringTable.Get(1626863249) + AddressLabel + StringTable.Get(1626857088) + macOUIValue;
            }
        }
        catch (Exception ex)
        {
            // Any text built before the failure is dropped, and the caller gets an empty string.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            return string.Empty;
        }
        return _data;
    }

    //this will be passed the information element to evaluate information element value
    public static TreeNodeViewModel BuildElementNode2(InformationElements.InformationElement value)
    {
        // Builds the top-level node for this element kind. The ID is 2001 plus the element number.
        // BuildCapabilityNodes fills both the children and, through the ref argument, the summary
        // text.
        string details;
        ObservableCollection<TreeNodeViewModel> _children;
        try
        {
            details = string.Empty;
            _children = new ObservableCollection<TreeNodeViewModel>();
            // details has to be filled by this call before the initializer below reads it.
            // Otherwise the node's summary would stay empty.
            _children = BuildCapabilityNodes(value, ref details);

            return new TreeNodeViewModel()
            {
                ID = 2001 + value.ItsNumber,
                IENumber = value.ItsNumber,
                Length = value.ItsLength,
                Name = LookupElementName(value),
                Details = details,
                Children = _children,
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // Reached only when building the node threw. The fallback error node is labelled with a
        // table string.
        return CreateErrorElement(value, StringTable.Get(1626751671));
    }
    /// <summary>
    /// Returns four rows in this order: number, length, a grouping node of sub-element entries, and
    /// raw bytes. If a step throws, the rows added before it are still returned.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildCapabilityNodes(InformationElements.InformationElement element, ref string details)
    {
        ObservableCollection<TreeNodeViewModel> d = new ObservableCollection<TreeNodeViewModel>();

        try
        {
            d.Add(CreateNumberItem(element));
            d.Add(CreateLengthItem(element));

            BitArray bits = WlanHelpers.ToBitArray(element.ItsData);

            ObservableCollection<TreeNodeViewModel> _children = new ObservableCollection<TreeNodeViewModel>();
            // The ref details string is filled here, so the grouping node below and the caller's
            // parent node end up with the same summary text.
            _children = BuildSubElementNodes(element, ref details);
            d.Add(new TreeNodeViewModel()
            {
                ID = SubNodeId,
                Name = StringTable.Get(1626753077),
                Details = details,
                Children = _children,
                IENumberVisibility = false,
                LengthVisibility = false
            });
            // The raw-byte row comes last, so the decoded rows appear above the bytes they came
            // from.
            d.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        
        return d;
    }
    /// <summary>
    /// Walks the data as two-byte pairs: byte i is a value and byte i+1 is an id. Id 0 adds a child
    /// that breaks down the value byte, id 221 is skipped, and any other id ends the walk. For
    /// example, {0x81,0x00, 0x05,0xDD, 0x10,0x07} adds one node for 0x81, skips the 221 pair and
    /// stops at id 7.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildSubElementNodes(InformationElements.InformationElement element, ref string details)
    {
        BitArray bits;
        TreeNodeViewModel _child;
        int size;
        int i;
        ObservableCollection<TreeNodeViewModel> _children = new ObservableCollection<TreeNodeViewModel>();

        try
        {
            i = 0;
            size = element.ItsData.Length;

            // size counts the bytes not yet consumed, so i+1 is in range while two or more remain.
            // A trailing odd byte is never read: five bytes give two pairs, then size 1 ends the
            // loop.
            while (size >= 2)
            {
                int id = element.ItsData[i + 1];
                if (id == 0)
                {
                    size -= 2;

                    // Only the single value byte at offset i is expanded into bits for this entry.
                    bits = WlanHelpers.ToBitArray(WlanHelpers.SliceBytes(element.ItsData, i, 1));

                    // Each id 0 entry appends its name to the shared summary, with a separator
                    // after the first one. ElementNames and ElementDescriptions are indexed by the
                    // id.
                    details += details != string.Empty ? StringTable.Get(1626863249) + ElementNames[id] : ElementNames[id];
                    _child = new TreeNodeViewModel()
                    {
                        ID = SubNodeId,
                        Name = string.Format(StringTable.Get(1626753128), ElementNames[id]),
                        Details = ElementDescriptions[id] + " (" + id.ToString() + ")"
                    };

                    // The first row lists bits 6 down to 0 with the packed seven-bit number from
                    // FormatFlagBits. The second row covers bit 7 alone. The third row repeats the
                    // description under the reserved label.
                    _child.Children = new ObservableCollection<TreeNodeViewModel>()
                    {
                        CreateBitmaskItem(0, string.Format(StringTable.Get(1626753088), WlanHelpers.FormatYesNo(bits[6]), WlanHelpers.FormatYesNo(bits[5]), WlanHelpers.FormatYesNo(bits[4]), WlanHelpers.FormatYesNo(bits[3]), WlanHelpers.FormatYesNo(bits[2]), WlanHelpers.FormatYesNo(bits[1]), WlanHelpers.FormatYesNo(bits[0])), FormatFlagBits(bits, 0)),
                        CreateBitmaskItem(0, string.Format(StringTable.Get(1626758324), WlanHelpers.FormatYesNo(bits[7])), FormatFlagBits(bits, 7)),
                        CreateItem(0, ReservedLabel, ElementDescriptions[id] + " (" + id.ToString() + ")"),
                    };

                    _child.IENumberVisibility = false;
                    _child.LengthVisibility = false;

                    _children.Add(_child);
                }
                else if(id != 221)
                {
                    // Setting size to zero, rather than breaking, still lets i advance once before
                    // the loop condition fails.
                    size = 0;                                                
                }
                else
                {
                    size -= 2;
                }
                // i moves by a whole pair in every branch, so the next id read stays aligned on
                // odd offsets.
                i = i + 2;
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return _children;
    }
    /// <summary>
    /// Position 0 packs bits 0 to 6 into one number from 0 to 127. For example, 0x81 has only bit 0
    /// set among them, so it gives 1. Position 7 reports bit 7 as yes or no. Any other position
    /// gives an empty string.
    /// </summary>
    public static string FormatFlagBits(BitArray value, int position)
    {
        try
        {
            BitArray source;
            byte[] b4;

            switch (position)
            {
                case 0:
                    // Index 7 is left false, so the high bit never adds to the packed value.
                    source = new BitArray(8);
                    source[0] = value[position];
                    source[1] = value[position + 1];
                    source[2] = value[position + 2];
                    source[3] = value[position + 3];
                    source[4] = value[position + 4];
                    source[5] = value[position + 5];
                    source[6] = value[position + 6];
                    b4 = new byte[1];
                    source.CopyTo(b4, 0);
                    return string.Format(StringTable.Get(1626751815), LowBitsLabel, b4[0].ToString());
                case 7:
                    return string.Format(StringTable.Get(1626751815), HighBitLabel, WlanHelpers.FormatYesNo(value[position]));
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }
    /// <summary>
    /// Maps a byte value to a label. Value 1 gets its own string. Values 0 and 2 to 254 share one
    /// string, and 255 or anything outside 0 to 254 gets another. BuildRateCapabilityNodes leaves
    /// those two shared strings out of its summary.
    /// </summary>
    public static string FormatTriStateFlag(int value)
    {
        if (value == 0)
        {
            return StringTable.Get(1626846310);
        }
        else if (value == 1)
        {
            return StringTable.Get(1626753198);
        }
        else if (value >= 2 && value <= 254)
        {
            return StringTable.Get(1626846310);
        }
        return StringTable.Get(1626846224);
    }
    /// <summary>
    /// Same ranges as FormatTriStateFlag: only value 1 has its own label, and 0, 2 to 254 and 255
    /// fall into the two strings that the summary filters out.
    /// </summary>
    public static string FormatFlagState(int value)
    {
        if (value == 0)
        {
            return StringTable.Get(1626846310);
        }
        else if (value == 1)
        {
            return StringTable.Get(1626753154);
        }
        else if (value >= 2 && value <= 254)
        {
            return StringTable.Get(1626846310);
        }
        return StringTable.Get(1626846224);
    }
    /// <summary>
    /// Both 0 and 1 have their own labels here, so a zero byte still reaches the summary. Values 2
    /// to 254 and 255 map to the two filtered strings.
    /// </summary>
    public static string FormatModeFlag(int value)
    {
        if (value == 0)
        {
            return StringTable.Get(1626753260);
        }
        else if (value == 1)
        {
            return StringTable.Get(1626754872);
        }
        else if (value >= 2 && value <= 254)
        {
            return StringTable.Get(1626846310);
        }
        return StringTable.Get(1626846224);
    }
    /// <summary>
    /// Only value 1 has a distinct label. The other values map to the two strings that the summary
    /// skips.
    /// </summary>
    public static string FormatLevelFlag(int value)
    {
        if (value == 0)
        {
            return StringTable.Get(1626846310);
        }
        else if (value == 1)
        {
            return StringTable.Get(1626754836);
        }
        else if (value >= 2 && value <= 254)
        {
            return StringTable.Get(1626846310);
        }
        return StringTable.Get(1626846224);
    }
    /// <summary>
    /// Values 0, 1 and 2 each have a distinct label, 3 to 254 share one string, and 255 or anything
    /// outside that range gets another.
    /// </summary>
    public static string GetTypeLabel(int value)
    {
        if (value == 0)
        {
            return StringTable.Get(1626754978);
        }
        else if (value == 1)
        {
            return StringTable.Get(1626846442);
        }
        else if (value == 2)
        {
            return StringTable.Get(1626755016);
        }
        else if (value >= 3 && value <= 254)
        {
            return StringTable.Get(1626846310);
        }
        return StringTable.Get(1626846224);
    }
    /// <summary>
    /// Position 0 and position 7 each report one bit through EnabledNames, which is indexed by the
    /// bit's bool value. Position 1 packs bits 1 to 6 into a number from 0 to 63. For example, with
    /// only bits 1 and 3 set, source[0] and source[2] are true, giving 1 + 4 = 5. Other positions
    /// give an empty string.
    /// </summary>
    public static string FormatIndexedBits(BitArray value, int position)
    {
        try
        {
            BitArray source;
            byte[] b;

            switch (position)
            {
                case 0:
                    return string.Format(StringTable.Get(1626751815), PrimaryFlagLabel, LookupTables.EnabledNames[value[position]]);
                case 1:
                    // source[6] and source[7] stay false, so bits 0 and 7 of the original byte are
                    // kept out of the packed number.
                    source = new BitArray(8);
                    source[0] = value[position];
                    source[1] = value[position + 1];
                    source[2] = value[position + 2];
                    source[3] = value[position + 3];
                    source[4] = value[position + 4];
                    source[5] = value[position + 5];
                    b = new byte[1];
                    source.CopyTo(b, 0);
                    return string.Format(StringTable.Get(1626751815), Text420, b[0].ToString());
                case 7:
                    return string.Format(StringTable.Get(1626751815), LastFlagLabel, LookupTables.EnabledNames[value[position]]);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }
    /// <summary>
    /// Positions 0 to 5 report their bit through EnabledNames. Position 6 uses BitValueNames
    /// instead. Position 7 returns only its label, without reading the bit. Anything else gives an
    /// empty string.
    /// </summary>
    public static string FormatBitFlag(BitArray value, int position)
    {
        try
        {
            switch (position)
            {
                case 0:
                    return string.Format(StringTable.Get(1626751815), Bit0Label2, LookupTables.EnabledNames[value[position]]);
                case 1:
                    return string.Format(StringTable.Get(1626751815), Bit1Label2, LookupTables.EnabledNames[value[position]]);
                case 2:
                    return string.Format(StringTable.Get(1626751815), Bit2Label2, LookupTables.EnabledNames[value[position]]);
                case 3:
                    return string.Format(StringTable.Get(1626751815), Bit3Label2, LookupTables.EnabledNames[value[position]]);
                case 4:
                    return string.Format(StringTable.Get(1626751815), Bit4Label2, LookupTables.EnabledNames[value[position]]);
                case 5:
                    return string.Format(StringTable.Get(1626751815), Bit5Label2, LookupTables.EnabledNames[value[position]]);
                case 6:
                    return string.Format(StringTable.Get(1626751815), Bit6Label2, BitValueNames[value[position]]);
                case 7:
                    return string.Format(StringTable.Get(1626850415), Bit7Label2);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }
    

    //this will be passed the information element to evaluate information element value
    public static TreeNodeViewModel BuildSecondElementNode(InformationElements.InformationElement value)
    {
        // Builds the top-level node the same way BuildElementNode2 does, except that the children
        // and summary come from BuildRateCapabilityNodes. The ID is again 2001 plus the element
        // number.
        string details;
        ObservableCollection<TreeNodeViewModel> _children;
        try
        {
            details = string.Empty;
            _children = new ObservableCollection<TreeNodeViewModel>();
            // details is written through ref before the initializer reads it for the node's
            // summary.
            _children = BuildRateCapabilityNodes(value, ref details);

            return new TreeNodeViewModel()
            {
                ID = 2001 + value.ItsNumber,
                IENumber = value.ItsNumber,
                Length = value.ItsLength,
                Name = LookupElementName(value),
                Details = details,
                Children = _children,
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // Fallback error node, used only when building the node above threw.
        return CreateErrorElement(value, StringTable.Get(1626751671));
    }
    /// <summary>
    /// Reads bytes 0 to 6 by index. With fewer than seven bytes, the first missing index throws,
    /// and the rows and summary built so far are returned. The summary takes the first tier that
    /// yields text: labels of bytes 0 to 4, then bits 0 and 7 of byte 5, then bits 0 to 6 of byte
    /// 6, then a hex dump.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildRateCapabilityNodes(InformationElements.InformationElement element, ref string details)
    {
        ObservableCollection<TreeNodeViewModel> d = new ObservableCollection<TreeNodeViewModel>();
        BitArray rsn_capabilities;
        BitArray rsn_capabilities_counter;
        try
        {
            d.Add(CreateNumberItem(element));
            d.Add(CreateLengthItem(element));
            // Each byte goes through its own mapper, so the same value can mean different things
            // per field. All zeros gives the filtered string for v1, v2 and v4, but distinct
            // labels for v3 and v5.
            string v1 = FormatTriStateFlag(element.ItsData[0]);
            string v2 = FormatFlagState(element.ItsData[1]);
            string v3 = FormatModeFlag(element.ItsData[2]);
            string v4 = FormatLevelFlag(element.ItsData[3]);
            string v5 = GetTypeLabel(element.ItsData[4]);

            // A value is added to the summary only if it differs from both shared fallback
            // strings. With all-zero bytes 0 to 4, details becomes v3, a separator, then v5, and
            // the byte 5 and byte 6 tiers are skipped.
            if ((v1 != StringTable.Get(1626846310)) && (v1 != StringTable.Get(1626846224)))
            {
                details += details == string.Empty ? v1 : StringTable.Get(1626863249) + v1;
            }
            if ((v2 != StringTable.Get(1626846310)) && (v2 != StringTable.Get(1626846224)))
            {
                details += details == string.Empty ? v2 : StringTable.Get(1626863249) + v2;
            }
            if ((v3 != StringTable.Get(1626846310)) && (v3 != StringTable.Get(1626846224)))
            {
                details += details == string.Empty ? v3 : StringTable.Get(1626863249) + v3;
            }
            if ((v4 != StringTable.Get(1626846310)) && (v4 != StringTable.Get(1626846224)))
            {
                details += details == string.Empty ? v4 : StringTable.Get(1626863249) + v4;
            }
            if ((v5 != StringTable.Get(1626846310)) && (v5 != StringTable.Get(1626846224)))
            {
                details += details == string.Empty ? v5 : StringTable.Get(1626863249) + v5;
            }
            // Each field row shows its mapped label beside ByteToLabel of the raw byte, so the
            // value is visible even when the label is a fallback.
            d.Add(CreateItem(0, FirstFieldLabel, string.Format(StringTable.Get(1626752060), v1, ByteToLabel(element.ItsData[0]))));
            d.Add(CreateItem(0, SecondFieldLabel, string.Format(StringTable.Get(1626752060), v2, ByteToLabel(element.ItsData[1]))));
            d.Add(CreateItem(0, Text415, string.Format(StringTable.Get(1626752060), v3, ByteToLabel(element.ItsData[2]))));
            d.Add(CreateItem(0, FourthFieldLabel, string.Format(StringTable.Get(1626752060), v4, ByteToLabel(element.ItsData[3]))));
            d.Add(CreateItem(0, FifthFieldLabel, string.Format(StringTable.Get(1626752060), v5, ByteToLabel(element.ItsData[4]))));

            //group capabilities
            rsn_capabilities = WlanHelpers.ToBitArray(new byte[] { element.ItsData[5] });
            // Byte 5 is shown as three rows: bit 0, bits 6 to 1 with their packed number, and bit
            // 7.
            d.Add(new TreeNodeViewModel()
            {
                ID = SupportedRatesId,
                Name = SupportedRatesLabel,
                Details = BitsToText(rsn_capabilities),
                Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(rsn_capabilities[0])), FormatIndexedBits(rsn_capabilities, 0)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626754603), WlanHelpers.FormatYesNo(rsn_capabilities[6]), WlanHelpers.FormatYesNo(rsn_capabilities[5]), WlanHelpers.FormatYesNo(rsn_capabilities[4]), WlanHelpers.FormatYesNo(rsn_capabilities[3]), WlanHelpers.FormatYesNo(rsn_capabilities[2]), WlanHelpers.FormatYesNo(rsn_capabilities[1])), FormatIndexedBits(rsn_capabilities, 1)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626758324), WlanHelpers.FormatYesNo(rsn_capabilities[7])), FormatIndexedBits(rsn_capabilities, 7))
                    },
                IENumberVisibility = false,
                LengthVisibility = false
            });
            // This tier runs only if none of bytes 0 to 4 produced a label. Only bits 0 and 7 of
            // byte 5 can add text, and bits 1 to 6 never reach the summary.
            if (details == string.Empty)
            {
                if (rsn_capabilities[0] == true)
                {
                    details += details == string.Empty ? PrimaryFlagLabel : StringTable.Get(1626863249) + PrimaryFlagLabel;
                }
                if (rsn_capabilities[7] == true)
                {
                    details += details == string.Empty ? LastFlagLabel : StringTable.Get(1626863249) + LastFlagLabel;
                }
            }

            //group capabilities counter
            rsn_capabilities_counter = WlanHelpers.ToBitArray(new byte[] { element.ItsData[6] });
            // Byte 6 is shown as eight single-bit rows. Row 7 carries only its label from
            // FormatBitFlag.
            d.Add(new TreeNodeViewModel()
            {
                ID = CapabilityInfoId,
                Name = FlagsNodeName,
                Details = BitsToText(rsn_capabilities_counter),
                Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(rsn_capabilities_counter[0])), FormatBitFlag(rsn_capabilities_counter, 0)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674), WlanHelpers.FormatYesNo(rsn_capabilities_counter[1])), FormatBitFlag(rsn_capabilities_counter, 1)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786628), WlanHelpers.FormatYesNo(rsn_capabilities_counter[2])), FormatBitFlag(rsn_capabilities_counter, 2)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786646), WlanHelpers.FormatYesNo(rsn_capabilities_counter[3])), FormatBitFlag(rsn_capabilities_counter, 3)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755433), WlanHelpers.FormatYesNo(rsn_capabilities_counter[4])), FormatBitFlag(rsn_capabilities_counter, 4)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755451), WlanHelpers.FormatYesNo(rsn_capabilities_counter[5])), FormatBitFlag(rsn_capabilities_counter, 5)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755405), WlanHelpers.FormatYesNo(rsn_capabilities_counter[6])), FormatBitFlag(rsn_capabilities_counter, 6)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626758324), WlanHelpers.FormatYesNo(rsn_capabilities_counter[7])), FormatBitFlag(rsn_capabilities_counter, 7))
                },
                IENumberVisibility = false,
                LengthVisibility = false
            });

            // This tier runs only if the earlier tiers left the summary empty. Bits 0 to 6 add
            // their labels in ascending order, and bit 7 is never included.
            if (details == string.Empty)
            {
                if (rsn_capabilities_counter[0] == true)
                {
                    details += details == string.Empty ? Bit0Label2 : StringTable.Get(1626863249) + Bit0Label2;
                }
                if (rsn_capabilities_counter[1] == true)
                {
                    details += details == string.Empty ? Bit1Label2 : StringTable.Get(1626863249) + Bit1Label2;
                }
                if (rsn_capabilities_counter[2] == true)
                {
                    details += details == string.Empty ? Bit2Label2 : StringTable.Get(1626863249) + Bit2Label2;
                }
                if (rsn_capabilities_counter[3] == true)
                {
                    details += details == string.Empty ? Bit3Label2 : StringTable.Get(1626863249) + Bit3Label2;
                }
                if (rsn_capabilities_counter[4] == true)
                {
                    details += details == string.Empty ? Bit4Label2 : StringTable.Get(1626863249) + Bit4Label2;
                }
                if (rsn_capabilities_counter[5] == true)
                {
                    details += details == string.Empty ? Bit5Label2 : StringTable.Get(1626863249) + Bit5Label2;
                }
                if (rsn_capabilities_counter[6] == true)
                {
                    details += details == string.Empty ? Bit6Label2 : StringTable.Get(1626863249) + Bit6Label2;
                }

            }
            // Last resort: if no tier produced text, the summary is the element's bytes in hex, so
            // it is not left blank when the data exists.
            if (details == string.Empty)
            {
                details = BytesToHexString(element.ItsData);
            }
            // The raw-byte row is added last. If an earlier read threw, it is missing from the
            // returned rows.
            d.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return d;
    }
    //this will be passed the information element to evaluate information element value
    public static TreeNodeViewModel BuildSsidNode(InformationElements.InformationElement value)
    {
        // Decodes the data as UTF-8 and removes every occurrence of a table string from the
        // result. Encoding.UTF8 replaces invalid byte sequences instead of throwing, and empty
        // data gives an empty name. The decoded text feeds both the summary and a dedicated child
        // row.
        string _data;
        try
        {
            _data = Encoding.UTF8.GetString(value.ItsData).Replace(StringTable.Get(1626851816), string.Empty);

            return new TreeNodeViewModel()
            {
                ID = 2001 + value.ItsNumber,
                IENumber = value.ItsNumber,
                Length = value.ItsLength,
                Name = LookupElementName(value),
                Details = string.Format(StringTable.Get(1626754615), _data),
                Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    CreateNumberItem(value),
                    CreateLengthItem(value),
                    CreateItem(ElementNumberBase + 1, StringTable.Get(1626795741), _data),
                    CreateBytesItem(value.ItsData, StringTable.Get(1626755966))
                },
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        // Fallback error node for a failed build.
        return CreateErrorElement(value, StringTable.Get(1626751671));
    }


    //this will be passed the information element to evaluate information element value
    public static TreeNodeViewModel BuildExtendedCapabilitiesNode(InformationElements.InformationElement value)
    {
        // Decodes the element into a model whose bit array decides how many byte groups are shown.
        // The group count is the bit count divided by eight and rounded up: 20 bits give 3, and 64
        // bits give 8.
        ElementDecoders.ieee80211_extended_capabilities model;
        int size;
        try
        {
            model = new ElementDecoders.ieee80211_extended_capabilities(value);
            size = Convert.ToInt16(Math.Ceiling(model.bits.Length / 8.0));

            // The same group count drives both the summary and the children, so the summary and
            // the child rows cover the same groups.
            return new TreeNodeViewModel()
            {
                ID = 2001 + value.ItsNumber,
                IENumber = value.ItsNumber,
                Length = value.ItsLength,
                Name = LookupElementName(value),
                Details = FormatExtendedCapabilities(model, size),
                Children = BuildExtendedCapabilityChildren(model, size),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return CreateErrorElement(value, StringTable.Get(1626751671));
    }
    /// <summary>
    /// Adds number and length, then one node per group up to eight. The checks are cumulative, so a
    /// count of 3 adds the groups for bytes 1 and 2 and the group starting at bit 16. Bytes past
    /// the eighth get no group node but still appear in the closing raw-byte row.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildExtendedCapabilityChildren(ElementDecoders.ieee80211_extended_capabilities value, int counter)
    {
        ObservableCollection<TreeNodeViewModel> _children = new ObservableCollection<TreeNodeViewModel>();

        try
        {
            _children.Add(CreateNumberItem(value.Information_Element));
            _children.Add(CreateLengthItem(value.Information_Element));

            if (counter >= 1)
            {
                _children.Add(BuildExtCapByte1Node(value));
            }
            if (counter >= 2)
            {
                _children.Add(BuildExtCapByte2Node(value));
            }
            if (counter >= 3)
            {
                _children.Add(BuildGroup16Node(value));
            }
            if (counter >= 4)
            {
                _children.Add(BuildGroup24Node(value));
            }
            if (counter >= 5)
            {
                _children.Add(BuildGroup32Node(value));
            }
            if (counter >= 6)
            {
                _children.Add(BuildGroup40Node(value));
            }
            if (counter >= 7)
            {
                _children.Add(BuildGroup48Node(value));
            }
            if (counter >= 8)
            {
                _children.Add(BuildGroup56Node(value));
            }
            _children.Add(CreateBytesItem(value.Information_Element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return _children;
    }
    /// <summary>
    /// Adds one labelled entry per present group, up to eight. Each entry slices the model bits
    /// starting at 8 times the group index with 7 as the other argument, then joins the entries. If
    /// anything throws, it instead returns a formatted string that carries the group count.
    /// </summary>
    public static string FormatExtendedCapabilities(ElementDecoders.ieee80211_extended_capabilities model, int counter)
    {
        try
        {
            List<string> _data = new List<string>();
            if (counter >= 1)
            {
                _data.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753331), BitsToText(WlanHelpers.SliceBits(model.bits, 0, 7))));
            }
            if (counter >= 2)
            {
                _data.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753281), BitsToText(WlanHelpers.SliceBits(model.bits, 8, 7))));
            }
            if (counter >= 3)
            {
                _data.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753311), BitsToText(WlanHelpers.SliceBits(model.bits, 16, 7))));
            }
            if (counter >= 4)
            {
                _data.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753389), BitsToText(WlanHelpers.SliceBits(model.bits, 24, 7))));
            }
            if (counter >= 5)
            {
                _data.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626753403), BitsToText(WlanHelpers.SliceBits(model.bits, 32, 7))));
            }
            if (counter >= 6)
            {
                _data.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626754585), BitsToText(WlanHelpers.SliceBits(model.bits, 40, 7))));
            }
            if (counter >= 7)
            {
                _data.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626754583), BitsToText(WlanHelpers.SliceBits(model.bits, 48, 7))));
            }
            if (counter >= 8)
            {
                _data.Add(string.Format(StringTable.Get(1626753315), StringTable.Get(1626754661), BitsToText(WlanHelpers.SliceBits(model.bits, 56, 7))));
            }
            return JoinStrings(_data);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Format(StringTable.Get(1626753353), counter.ToString());
    }
    /// <summary>
    /// Positions 0, 2, 4, 6 and 7 report support through SupportedNames. Positions 1, 3 and 5 pick
    /// one of two table strings depending on whether the bit is set. Other positions give an empty
    /// string.
    /// </summary>
    public static string FormatExtCapByte1Bits(BitArray value, int position)
    {

        try
        {
            switch (position)
            {

                case 0:
                    return string.Format(StringTable.Get(1626751815), ExtCap0Label, LookupTables.SupportedNames[value[position]]);
                case 1:
                    return string.Format(StringTable.Get(1626751815), ExtCap1Label, value[position] ? StringTable.Get(1626754637) : StringTable.Get(1626754675));
                case 2:
                    return string.Format(StringTable.Get(1626751815), ExtCap2Label, LookupTables.SupportedNames[value[position]]);
                case 3:
                    return string.Format(StringTable.Get(1626751815), ExtCap3Label, value[position] ? StringTable.Get(1626754637) : StringTable.Get(1626754675));
                case 4:
                    return string.Format(StringTable.Get(1626751815), ExtCap4Label, LookupTables.SupportedNames[value[position]]);
                case 5:
                    return string.Format(StringTable.Get(1626751815), ExtCap5Label, value[position] ? StringTable.Get(1626754637) : StringTable.Get(1626754675));
                case 6:
                    return string.Format(StringTable.Get(1626751815), ExtCap6Label, LookupTables.SupportedNames[value[position]]);
                case 7:
                    return string.Format(StringTable.Get(1626751815), ExtCap7Label, LookupTables.SupportedNames[value[position]]);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }
    /// <summary>
    /// Builds the node for the first capability byte, with one row per bit 0 to 7. The model's bits
    /// need at least eight entries. If building throws, the result is null rather than an error
    /// node.
    /// </summary>
    public static TreeNodeViewModel BuildExtCapByte1Node(ElementDecoders.ieee80211_extended_capabilities value)
    {
        try
        {
            return new TreeNodeViewModel()
            {
                ID = Bits0To7Id,
                Name = string.Format(StringTable.Get(1626752060), CapabilityLabel, StringTable.Get(1626753331)),
                Details = string.Format(StringTable.Get(1626850415), BitsToText(WlanHelpers.SliceBits(value.bits, 0, 7))),
                Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(value.bits[0])), FormatExtCapByte1Bits(value.bits, 0)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674), WlanHelpers.FormatYesNo(value.bits[1])), FormatExtCapByte1Bits(value.bits, 1)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786628), WlanHelpers.FormatYesNo(value.bits[2])), FormatExtCapByte1Bits(value.bits, 2)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786646), WlanHelpers.FormatYesNo(value.bits[3])), FormatExtCapByte1Bits(value.bits, 3)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755433), WlanHelpers.FormatYesNo(value.bits[4])), FormatExtCapByte1Bits(value.bits, 4)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755451), WlanHelpers.FormatYesNo(value.bits[5])), FormatExtCapByte1Bits(value.bits, 5)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755405), WlanHelpers.FormatYesNo(value.bits[6])), FormatExtCapByte1Bits(value.bits, 6)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626758324), WlanHelpers.FormatYesNo(value.bits[7])), FormatExtCapByte1Bits(value.bits, 7))
                },
                LengthVisibility = false,
                IENumberVisibility = false
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return null;
    }
    /// <summary>
    /// Takes absolute bit positions 8 to 15, not offsets within the byte. Passing 0 to 7 falls
    /// through the switch and returns an empty string.
    /// </summary>
    public static string FormatExtCapByte2Bits(BitArray value, int position)
    {

        try
        {
            switch (position)
            {

                case 8:
                    return string.Format(StringTable.Get(1626751815), ExtCap8Label, LookupTables.SupportedNames[value[position]]);
                case 9:
                    return string.Format(StringTable.Get(1626751815), ExtCap9Label, LookupTables.SupportedNames[value[position]]);
                case 10:
                    return string.Format(StringTable.Get(1626751815), ExtCap10Label, LookupTables.SupportedNames[value[position]]);
                case 11:
                    return string.Format(StringTable.Get(1626751815), ExtCap11Label, LookupTables.SupportedNames[value[position]]);
                case 12:
                    return string.Format(StringTable.Get(1626751815), ExtCap12Label, LookupTables.SupportedNames[value[position]]);
                case 13:
                    return string.Format(StringTable.Get(1626751815), ExtCap13Label, LookupTables.SupportedNames[value[position]]);
                case 14:
                    return string.Format(StringTable.Get(1626751815), ExtCap14Label, LookupTables.SupportedNames[value[position]]);
                case 15:
                    return string.Format(StringTable.Get(1626751815), ExtCap15Label, LookupTables.SupportedNames[value[position]]);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }
    /// <summary>
    /// Mirrors BuildExtCapByte1Node for bits 8 to 15. The row text templates repeat those of the
    /// first byte while the bit indexes shift up by eight. The result is null if building throws.
    /// </summary>
    public static TreeNodeViewModel BuildExtCapByte2Node(ElementDecoders.ieee80211_extended_capabilities value)
    {
        try
        {
            return new TreeNodeViewModel()
            {
                ID = ExtCapByte2Id,
                Name = string.Format(StringTable.Get(1626752060), CapabilityLabel, StringTable.Get(1626753281)),
                Details = string.Format(StringTable.Get(1626850415), BitsToText(WlanHelpers.SliceBits(value.bits, 8, 7))),
                Children = new ObservableCollection<TreeNodeViewModel>()
                {
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(value.bits[8])), FormatExtCapByte2Bits(value.bits, 8)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674), WlanHelpers.FormatYesNo(value.bits[9])), FormatExtCapByte2Bits(value.bits, 9)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786628), WlanHelpers.FormatYesNo(value.bits[10])), FormatExtCapByte2Bits(value.bits, 10)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786646), WlanHelpers.FormatYesNo(value.bits[11])), FormatExtCapByte2Bits(value.bits, 11)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755433), WlanHelpers.FormatYesNo(value.bits[12])), FormatExtCapByte2Bits(value.bits, 12)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755451), WlanHelpers.FormatYesNo(value.bits[13])), FormatExtCapByte2Bits(value.bits, 13)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755405), WlanHelpers.FormatYesNo(value.bits[14])), FormatExtCapByte2Bits(value.bits, 14)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626758324), WlanHelpers.FormatYesNo(value.bits[15])), FormatExtCapByte2Bits(value.bits, 15))
                },
                LengthVisibility = false,
                IENumberVisibility = false
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return null;
    }
}
