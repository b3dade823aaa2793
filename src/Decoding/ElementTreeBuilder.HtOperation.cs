/*
 * Turns information elements into trees of TreeNodeViewModel nodes. One path shows a payload as
 * four octets of bit flags; another parses an HtOperationTypes.ieee80211_ht_opearation and walks
 * its information bits in three groups. Top-level parsers fill the node header and hand Children
 * to builders, which call per-field formatters that pack BitArray entries into a byte with CopyTo
 * and render hex, decimal or a table entry. Every method catches and logs its own exceptions and
 * returns a fallback: an error element, a partial list, an empty string or null. Builders and
 * formatters must agree on each field's starting bit index.
 */
using Spectrum.Views;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Compression;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;

public static partial class ElementTreeBuilder
{
    /// <summary>
    /// Builds the generic top-level node. The children are built first, then the header around
    /// them. Any exception replaces the whole node with CreateErrorElement, so the caller always
    /// receives a node.
    /// </summary>
    public static TreeNodeViewModel ParseElement(InformationElements.InformationElement element)
    {
        string details = string.Empty;
        ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
        TreeNodeViewModel node = new TreeNodeViewModel();

        try
        {
            // ParseElementChildren swallows its own exceptions, so a short payload yields a
            // partial child list here rather than the error element.
            children = ParseElementChildren(element, ref details);
            // Node IDs are the element number offset by 2001; for example, element number 5 gets
            // ID 2006. The other top-level parsers below use the same offset.
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = BytesToHexString(element.ItsData),
                Children = children,
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            // Only exceptions from the header initializer reach this handler, for example a
            // failure inside LookupElementName or BytesToHexString.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            // The error node is built from the same element with a string-table message; nothing
            // from the failed attempt is kept.
            return CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// Lays out the payload as number, length, a four-octet bitmask group and the raw bytes. Bits
    /// are read up to index 31, so the payload needs at least four bytes. With fewer, the BitArray
    /// indexer throws, the handler logs it, and only the number and length items are returned.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> ParseElementChildren(InformationElements.InformationElement element, ref string details)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();

        try
        {
            // These two items are added before any payload access, so they survive every failure
            // further down.
            items.Add(CreateNumberItem(element));
            items.Add(CreateLengthItem(element));

            // The four groups below read indexes 0–7, 8–15, 16–23 and 24–31 of this array, one
            // group per payload octet as WlanHelpers.ToBitArray lays them out.
            BitArray bits = WlanHelpers.ToBitArray(element.ItsData);

            // Each child passes its octet's bits from highest to lowest as format arguments, so
            // the label reads most significant bit first; octet 0 passes bits 7, 6, … 0.
            // DescribeOctet receives the octet's first bit index: 0, 8, 16 or 24.
            items.Add(new TreeNodeViewModel
            {
                ID = OperationInfoId,
                Name = OperationInfoName,
                Details = BitsToText(bits),
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626752071),
                        WlanHelpers.FormatYesNo(bits[7]), WlanHelpers.FormatYesNo(bits[6]), WlanHelpers.FormatYesNo(bits[5]), WlanHelpers.FormatYesNo(bits[4]), WlanHelpers.FormatYesNo(bits[3]), WlanHelpers.FormatYesNo(bits[2]), WlanHelpers.FormatYesNo(bits[1]), WlanHelpers.FormatYesNo(bits[0])),
                        DescribeOctet(bits, 0)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626752133),
                        WlanHelpers.FormatYesNo(bits[15]), WlanHelpers.FormatYesNo(bits[14]), WlanHelpers.FormatYesNo(bits[13]), WlanHelpers.FormatYesNo(bits[12]), WlanHelpers.FormatYesNo(bits[11]), WlanHelpers.FormatYesNo(bits[10]), WlanHelpers.FormatYesNo(bits[9]), WlanHelpers.FormatYesNo(bits[8])),
                        DescribeOctet(bits, 8)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626752195),
                        WlanHelpers.FormatYesNo(bits[23]), WlanHelpers.FormatYesNo(bits[22]), WlanHelpers.FormatYesNo(bits[21]), WlanHelpers.FormatYesNo(bits[20]), WlanHelpers.FormatYesNo(bits[19]), WlanHelpers.FormatYesNo(bits[18]), WlanHelpers.FormatYesNo(bits[17]), WlanHelpers.FormatYesNo(bits[16])),
                        DescribeOctet(bits, 16)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626753793),
                        WlanHelpers.FormatYesNo(bits[31]), WlanHelpers.FormatYesNo(bits[30]), WlanHelpers.FormatYesNo(bits[29]), WlanHelpers.FormatYesNo(bits[28]), WlanHelpers.FormatYesNo(bits[27]), WlanHelpers.FormatYesNo(bits[26]), WlanHelpers.FormatYesNo(bits[25]), WlanHelpers.FormatYesNo(bits[24])),
                        DescribeOctet(bits, 24))
                },
                LengthVisibility = false,
                IENumberVisibility = false
            });
            // The raw bytes item comes last and is skipped if any earlier step threw, since the
            // whole block shares one try.
            items.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            // The failure is logged, and the items added so far are returned rather than an empty
            // list.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return items;
    }

    /// <summary>
    /// Uses the same header layout as ParseElement, but first parses the element into the operation
    /// structure. If that constructor throws, the result is the error element and no children are
    /// built.
    /// </summary>
    public static TreeNodeViewModel ParseHtOperationElement(InformationElements.InformationElement element)
    {
        HtOperationTypes.ieee80211_ht_opearation operation;
        TreeNodeViewModel node = new TreeNodeViewModel();

        try
        {
            // The constructor sees the whole element; the builders below read only the parsed
            // structure and its Information_Element.
            operation = new HtOperationTypes.ieee80211_ht_opearation(element);
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = DescribeHtOperationData(operation),
                Children = BuildHtOperationChildren(operation),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            return CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// Children come in a fixed order: number, length, primary channel, the three bit-field groups
    /// (bits 0–7, 8–23, 24–39), the MCS set subtree and the raw bytes. One try covers them all, so
    /// a failure drops every later item but keeps the earlier ones.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildHtOperationChildren(HtOperationTypes.ieee80211_ht_opearation operation)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            // Number and length come from operation.Information_Element, the element the structure
            // was built from, not from a separate argument.
            items.Add(CreateNumberItem(operation.Information_Element));
            items.Add(CreateLengthItem(operation.Information_Element));
            // The label is PrimaryChannelLabel passed through a string-table format; the value is
            // primaryChannel's default ToString text.
            items.Add(CreateItem(0, string.Format(StringTable.Get(1626753871), PrimaryChannelLabel), operation.primaryChannel.ToString()));
            // The three group builders catch their own exceptions and return null, and that null
            // is added here as a child as it stands.
            items.Add(BuildOperationInfoNode(operation));
            items.Add(BuildOperationInfoNode2(operation));
            items.Add(BuildBasicMcsSetNode(operation));
            // BuildTopLevelItems builds this subtree from the ieee80211_ht_mcs_set field. Its
            // Details is fixed string-table text, not derived from the data.
            items.Add(new TreeNodeViewModel
            {
                ID = McsSetId,
                Name = McsSetName,
                Details = StringTable.Get(1626753880),
                Children = BuildTopLevelItems(operation.ieee80211_ht_mcs_set, StringTable.Get(1626753964)),
                IENumberVisibility = false,
                LengthVisibility = false
            });
            // Shows the raw payload bytes of the original element, with a string-table caption,
            // through CreateBytesItem.
            items.Add(CreateBytesItem(operation.Information_Element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            // The failure is only logged; whatever items were added before it are returned.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return items;
    }

    /// <summary>
    /// Gives the hex form of the source element's payload. It returns an empty string if that
    /// fails, for example when Information_Element is null and reading ItsData throws.
    /// </summary>
    public static string DescribeHtOperationData(HtOperationTypes.ieee80211_ht_opearation operation)
    {
        try
        {
            return BytesToHexString(operation.Information_Element.ItsData);
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    /// <summary>
    /// Renders one field of the first information octet, chosen by its starting bit. Only starting
    /// bits 0, 2, 3 and 4 are handled. Any other index, including the second bit of a two-bit
    /// field, returns an empty string. The array must hold at least index plus the field width
    /// entries.
    /// </summary>
    public static string FormatOperationInfoBits(BitArray bits, int index)
    {
        try
        {
            switch (index)
            {
                // Bits 0 and 1 go into the low two bits of a fresh byte. bits[0]=true with
                // bits[1]=false gives 1; bits[0]=false with bits[1]=true gives 2.
                case 0:
                    BitArray widthBits = new BitArray(8);
                    widthBits[0] = bits[index];
                    widthBits[1] = bits[index + 1];
                    byte[] widthBytes = new byte[1];
                    // BitArray.CopyTo puts entry 0 into the least significant bit of byte 0, which
                    // is why the packed byte equals the field value.
                    widthBits.CopyTo(widthBytes, 0);
                    // The value, in the range 0–3, indexes ByteTable283, so that table needs all
                    // four entries. The hex form of the same byte is shown alongside.
                    return string.Format(StringTable.Get(1626751876), ChannelWidthLabel, ByteTable283[widthBytes[0]], WlanHelpers.ToHexString(widthBytes));
                // Single-bit fields are looked up by the bit's bool value in their own table, with
                // no packing.
                case 2:
                    return string.Format(StringTable.Get(1626751815), SecondaryChannelOffsetLabel, FlagTable284[bits[index]]);
                case 3:
                    return string.Format(StringTable.Get(1626751815), StaChannelWidthLabel, FlagTable285[bits[index]]);
                // Bits 4–7 become a four-bit value from 0 to 15. For example, bits 4 and 6 set
                // give 1 + 4 = 5, which is shown only as hex.
                case 4:
                    BitArray centerBits = new BitArray(8);
                    centerBits[0] = bits[index];
                    centerBits[1] = bits[index + 1];
                    centerBits[2] = bits[index + 2];
                    centerBits[3] = bits[index + 3];
                    byte[] centerBytes = new byte[1];
                    // Bits 4–7 of the byte stay clear because a new BitArray starts with every
                    // entry false.
                    centerBits.CopyTo(centerBytes, 0);
                    return string.Format(StringTable.Get(1626751815), ChannelCenterLabel, WlanHelpers.ToHexString(centerBytes));
            }
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        // Reached both after a caught exception and for an index the switch does not handle.
        return string.Empty;
    }

    /// <summary>
    /// Builds the child group for the first information octet (bits 0–7). Each child's yes/no label
    /// lists its field's bits from high to low, for example 1 then 0 for the two-bit field. Its
    /// detail comes from FormatOperationInfoBits with the field's starting bit.
    /// </summary>
    public static TreeNodeViewModel BuildOperationInfoNode(HtOperationTypes.ieee80211_ht_opearation operation)
    {
        try
        {
            // Details is the whole octet as hex, from OctetBitsToText.
            return new TreeNodeViewModel
            {
                ID = Bits0To7Id,
                Name = OperationInfoNodeName,
                Details = OctetBitsToText(operation),
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626751979),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[1]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[0])),
                        FormatOperationInfoBits(operation.ieee80211_ht_opearation_information.InformationBits, 0)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786628), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[2])), FormatOperationInfoBits(operation.ieee80211_ht_opearation_information.InformationBits, 2)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786646), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[3])), FormatOperationInfoBits(operation.ieee80211_ht_opearation_information.InformationBits, 3)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626755763),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[7]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[6]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[5]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[4])),
                        FormatOperationInfoBits(operation.ieee80211_ht_opearation_information.InformationBits, 4))
                },
                LengthVisibility = false,
                IENumberVisibility = false
            };
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        // On failure the caller receives null rather than a placeholder node.
        return null;
    }

    /// <summary>
    /// Packs InformationBits 0–7 into one byte, entry i going to bit i, and returns its hex text.
    /// For example, only bits 0 and 3 set gives the byte 9. Returns an empty string on failure,
    /// such as when fewer than eight bits are present.
    /// </summary>
    public static string OctetBitsToText(HtOperationTypes.ieee80211_ht_opearation operation)
    {
        try
        {
            BitArray octetBits;

            // A fresh eight-entry array starts all false and is sized so CopyTo fills exactly one
            // byte.
            octetBits = new BitArray(8);
            octetBits[0] = operation.ieee80211_ht_opearation_information.InformationBits[0];
            octetBits[1] = operation.ieee80211_ht_opearation_information.InformationBits[1];
            octetBits[2] = operation.ieee80211_ht_opearation_information.InformationBits[2];
            octetBits[3] = operation.ieee80211_ht_opearation_information.InformationBits[3];
            octetBits[4] = operation.ieee80211_ht_opearation_information.InformationBits[4];
            octetBits[5] = operation.ieee80211_ht_opearation_information.InformationBits[5];
            octetBits[6] = operation.ieee80211_ht_opearation_information.InformationBits[6];
            octetBits[7] = operation.ieee80211_ht_opearation_information.InformationBits[7];
            byte[] octetBytes = new byte[1];
            octetBits.CopyTo(octetBytes, 0);
            return WlanHelpers.ToHexString(octetBytes);
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Renders one field of information bits 8–23 by its starting bit: 8 (two bits), 10, 11, 12, 13
    /// (eight bits) and 21 (three bits). Any other index yields an empty string, so callers must
    /// pass these exact starting bits.
    /// </summary>
    public static string FormatOperationInfoByte2Bits(BitArray bits, int index)
    {
        try
        {
            switch (index)
            {
                // Bits 8 and 9 become a value from 0 to 3 that indexes ByteTable294, which needs
                // all four entries. The hex of the byte is shown too.
                case 8:
                    BitArray mapBits = new BitArray(8);
                    mapBits[0] = bits[index];
                    mapBits[1] = bits[index + 1];
                    byte[] mapBytes = new byte[1];
                    mapBits.CopyTo(mapBytes, 0);
                    return string.Format(StringTable.Get(1626751876), McsMapLabel, ByteTable294[mapBytes[0]], WlanHelpers.ToHexString(mapBytes));
                // Bit 10 is a single flag, looked up by its bool value in FlagTable295.
                case 10:
                    return string.Format(StringTable.Get(1626751815), McsRateLabel, FlagTable295[bits[index]]);
                // Bit 11 is packed alone into a byte, so its hex form can only show 0 or 1.
                case 11:
                    BitArray ampduBits = new BitArray(8);
                    ampduBits[0] = bits[index];
                    byte[] ampduBytes = new byte[1];
                    ampduBits.CopyTo(ampduBytes, 0);
                    return string.Format(StringTable.Get(1626751815), McsAmpduLabel, WlanHelpers.ToHexString(ampduBytes));
                // Bit 12 is a single flag, looked up by bool in FlagTable296.
                case 12:
                    return string.Format(StringTable.Get(1626751815), McsStbcLabel, FlagTable296[bits[index]]);
                // Bits 13 through 20 fill a whole byte that is shown in decimal, not hex. For
                // example, bits 13 and 15 set give 1 + 4 = 5 and the text "5". This field spans
                // bits of both octets in the group.
                case 13:
                    BitArray extraBits = new BitArray(8);
                    extraBits[0] = bits[index];
                    extraBits[1] = bits[index + 1];
                    extraBits[2] = bits[index + 2];
                    extraBits[3] = bits[index + 3];
                    extraBits[4] = bits[index + 4];
                    extraBits[5] = bits[index + 5];
                    extraBits[6] = bits[index + 6];
                    extraBits[7] = bits[index + 7];
                    byte[] extraBytes = new byte[1];
                    extraBits.CopyTo(extraBytes, 0);
                    return string.Format(StringTable.Get(1626751815), McsExtraLabel, extraBytes[0].ToString());
                // Bits 21–23 become a three-bit value from 0 to 7, shown as hex.
                case 21:
                    BitArray reservedBits = new BitArray(8);
                    reservedBits[0] = bits[index];
                    reservedBits[1] = bits[index + 1];
                    reservedBits[2] = bits[index + 2];
                    byte[] reservedBytes = new byte[1];
                    reservedBits.CopyTo(reservedBytes, 0);
                    return string.Format(StringTable.Get(1626751815), ReservedOctetLabel, WlanHelpers.ToHexString(reservedBytes));
            }
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        // Returns an empty string for unhandled indexes and for caught exceptions alike.
        return string.Empty;
    }

    /// <summary>
    /// Builds the child group for information bits 8–23, two octets. Each child's label lists its
    /// field's bits from high to low, and its detail comes from FormatOperationInfoByte2Bits with
    /// the field's starting bit. Returns null on failure.
    /// </summary>
    public static TreeNodeViewModel BuildOperationInfoNode2(HtOperationTypes.ieee80211_ht_opearation operation)
    {
        try
        {
            // Details is both octets as hex, from SecondOctetsToText.
            return new TreeNodeViewModel
            {
                ID = OperationInfoSecondId,
                Name = OperationInfoSecondName,
                Details = SecondOctetsToText(operation),
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626755503),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[9]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[8])),
                        FormatOperationInfoByte2Bits(operation.ieee80211_ht_opearation_information.InformationBits, 8)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626755998),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[10])),
                        FormatOperationInfoByte2Bits(operation.ieee80211_ht_opearation_information.InformationBits, 10)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626756090),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[11])),
                        FormatOperationInfoByte2Bits(operation.ieee80211_ht_opearation_information.InformationBits, 11)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626756038),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[12])),
                        FormatOperationInfoByte2Bits(operation.ieee80211_ht_opearation_information.InformationBits, 12)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626753983),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[20]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[19]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[18]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[17]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[16]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[15]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[14]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[13])),
                        FormatOperationInfoByte2Bits(operation.ieee80211_ht_opearation_information.InformationBits, 13)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626754025),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[23]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[22]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[21])),
                        FormatOperationInfoByte2Bits(operation.ieee80211_ht_opearation_information.InformationBits, 21))
                },
                LengthVisibility = false,
                IENumberVisibility = false
            };
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return null;
    }

    /// <summary>
    /// Packs InformationBits 8–23 into two bytes: bits 8–15 fill the first byte and bits 16–23 the
    /// second, each least significant bit first. For example, only bit 16 set gives the bytes 0x00
    /// and 0x01.
    /// </summary>
    public static string SecondOctetsToText(HtOperationTypes.ieee80211_ht_opearation operation)
    {
        try
        {
            // Sixteen entries so that CopyTo fills exactly the two-byte buffer below.
            BitArray octetBits = new BitArray(16);
            octetBits[0] = operation.ieee80211_ht_opearation_information.InformationBits[8];
            octetBits[1] = operation.ieee80211_ht_opearation_information.InformationBits[9];
            octetBits[2] = operation.ieee80211_ht_opearation_information.InformationBits[10];
            octetBits[3] = operation.ieee80211_ht_opearation_information.InformationBits[11];
            octetBits[4] = operation.ieee80211_ht_opearation_information.InformationBits[12];
            octetBits[5] = operation.ieee80211_ht_opearation_information.InformationBits[13];
            octetBits[6] = operation.ieee80211_ht_opearation_information.InformationBits[14];
            octetBits[7] = operation.ieee80211_ht_opearation_information.InformationBits[15];
            octetBits[8] = operation.ieee80211_ht_opearation_information.InformationBits[16];
            octetBits[9] = operation.ieee80211_ht_opearation_information.InformationBits[17];
            octetBits[10] = operation.ieee80211_ht_opearation_information.InformationBits[18];
            octetBits[11] = operation.ieee80211_ht_opearation_information.InformationBits[19];
            octetBits[12] = operation.ieee80211_ht_opearation_information.InformationBits[20];
            octetBits[13] = operation.ieee80211_ht_opearation_information.InformationBits[21];
            octetBits[14] = operation.ieee80211_ht_opearation_information.InformationBits[22];
            octetBits[15] = operation.ieee80211_ht_opearation_information.InformationBits[23];
            byte[] octetBytes = new byte[2];
            // CopyTo fills byte 0 from entries 0–7 and byte 1 from entries 8–15.
            octetBits.CopyTo(octetBytes, 0);
            return WlanHelpers.ToHexString(octetBytes);
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Renders one field of information bits 24–39 by its starting bit: 24 (six bits), 30 through
    /// 35 (single flags) and 36 (four bits). Other indexes give an empty string.
    /// </summary>
    public static string FormatBasicMcsSetBits(BitArray bits, int index)
    {
        try
        {
            switch (index)
            {
                // Bits 24–29 become a six-bit value from 0 to 63. For example, bits 24 and 29 set
                // give 1 + 32 = 33.
                case 24:
                    BitArray channelBits = new BitArray(8);
                    channelBits[0] = bits[index];
                    channelBits[1] = bits[index + 1];
                    channelBits[2] = bits[index + 2];
                    channelBits[3] = bits[index + 3];
                    channelBits[4] = bits[index + 4];
                    channelBits[5] = bits[index + 5];
                    byte[] channelBytes = new byte[1];
                    channelBits.CopyTo(channelBytes, 0);
                    // Only the low six bits of the byte can be set, so the hex value is at most
                    // 0x3F.
                    return string.Format(StringTable.Get(1626751815), ChannelListLabel, WlanHelpers.ToHexString(channelBytes));
                // Each single-bit case uses its own table indexed by the bit's bool value. Two of
                // them use shared tables from LookupTables rather than the per-field tables.
                case 30:
                    return string.Format(StringTable.Get(1626751815), PrimaryRateLabel, FlagTable307[bits[index]]);
                case 31:
                    return string.Format(StringTable.Get(1626751815), RateSetLabel, LookupTables.DualCtsStates[bits[index]]);
                case 32:
                    return string.Format(StringTable.Get(1626751815), MaxMpduLabel, FlagTable308[bits[index]]);
                case 33:
                    return string.Format(StringTable.Get(1626751815), ShortGiLabel, FlagTable309[bits[index]]);
                case 34:
                    return string.Format(StringTable.Get(1626751815), SpatialStreamLabel, LookupTables.PcoActiveStates[bits[index]]);
                case 35:
                    return string.Format(StringTable.Get(1626751815), ChannelMaskLabel, ChannelMaskNames[bits[index]]);
                // Bits 36–39 become a four-bit value from 0 to 15, shown as hex.
                case 36:
                    BitArray extraBits = new BitArray(8);
                    extraBits[0] = bits[index];
                    extraBits[1] = bits[index + 1];
                    extraBits[2] = bits[index + 2];
                    extraBits[3] = bits[index + 3];
                    byte[] extraBytes = new byte[1];
                    extraBits.CopyTo(extraBytes, 0);
                    return string.Format(StringTable.Get(1626751815), ExtraFlagsLabel, WlanHelpers.ToHexString(extraBytes));
            }
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        // Uses the same empty-string fallback as the other formatters.
        return string.Empty;
    }

    /// <summary>
    /// Builds the child group for information bits 24–39, two octets. The first child shows bits 29
    /// down to 24, six single-bit children cover bits 30–35, and the last shows bits 39 down to 36.
    /// InformationBits must hold at least 40 entries; otherwise the label arguments throw and the
    /// method returns null.
    /// </summary>
    public static TreeNodeViewModel BuildBasicMcsSetNode(HtOperationTypes.ieee80211_ht_opearation operation)
    {
        try
        {
            // Details is bits 24–39 as two hex bytes, from BasicMcsSetToText.
            return new TreeNodeViewModel
            {
                ID = McsSetNodeId,
                Name = McsSetNodeName,
                Details = BasicMcsSetToText(operation),
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626755207),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[29]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[28]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[27]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[26]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[25]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[24])),
                        FormatBasicMcsSetBits(operation.ieee80211_ht_opearation_information.InformationBits, 24)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[30])), FormatBasicMcsSetBits(operation.ieee80211_ht_opearation_information.InformationBits, 30)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[31])), FormatBasicMcsSetBits(operation.ieee80211_ht_opearation_information.InformationBits, 31)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755702), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[32])), FormatBasicMcsSetBits(operation.ieee80211_ht_opearation_information.InformationBits, 32)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755469), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[33])), FormatBasicMcsSetBits(operation.ieee80211_ht_opearation_information.InformationBits, 33)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755561), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[34])), FormatBasicMcsSetBits(operation.ieee80211_ht_opearation_information.InformationBits, 34)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755573), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[35])), FormatBasicMcsSetBits(operation.ieee80211_ht_opearation_information.InformationBits, 35)),
                    CreateBitmaskItem(0,
                        string.Format(StringTable.Get(1626753993),
                        WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[39]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[38]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[37]), WlanHelpers.FormatYesNo(operation.ieee80211_ht_opearation_information.InformationBits[36])),
                        FormatBasicMcsSetBits(operation.ieee80211_ht_opearation_information.InformationBits, 36))
                },
                LengthVisibility = false,
                IENumberVisibility = false
            };
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        // On failure, null is returned and is added as a child by the caller.
        return null;
    }

    /// <summary>
    /// Packs InformationBits 24–39 into two bytes: bits 24–31 into the first and 32–39 into the
    /// second, least significant bit first. For example, bits 24 and 32 set give 0x01 and 0x01.
    /// Returns an empty string on failure.
    /// </summary>
    public static string BasicMcsSetToText(HtOperationTypes.ieee80211_ht_opearation operation)
    {
        try
        {
            // Entry i of this array receives information bit 24 + i, so the byte layout matches
            // SecondOctetsToText shifted by sixteen bits.
            BitArray octetBits = new BitArray(16);
            octetBits[0] = operation.ieee80211_ht_opearation_information.InformationBits[24];
            octetBits[1] = operation.ieee80211_ht_opearation_information.InformationBits[25];
            octetBits[2] = operation.ieee80211_ht_opearation_information.InformationBits[26];
            octetBits[3] = operation.ieee80211_ht_opearation_information.InformationBits[27];
            octetBits[4] = operation.ieee80211_ht_opearation_information.InformationBits[28];
            octetBits[5] = operation.ieee80211_ht_opearation_information.InformationBits[29];
            octetBits[6] = operation.ieee80211_ht_opearation_information.InformationBits[30];
            octetBits[7] = operation.ieee80211_ht_opearation_information.InformationBits[31];
            octetBits[8] = operation.ieee80211_ht_opearation_information.InformationBits[32];
            octetBits[9] = operation.ieee80211_ht_opearation_information.InformationBits[33];
            octetBits[10] = operation.ieee80211_ht_opearation_information.InformationBits[34];
            octetBits[11] = operation.ieee80211_ht_opearation_information.InformationBits[35];
            octetBits[12] = operation.ieee80211_ht_opearation_information.InformationBits[36];
            octetBits[13] = operation.ieee80211_ht_opearation_information.InformationBits[37];
            octetBits[14] = operation.ieee80211_ht_opearation_information.InformationBits[38];
            octetBits[15] = operation.ieee80211_ht_opearation_information.InformationBits[39];
            byte[] octetBytes = new byte[2];
            octetBits.CopyTo(octetBytes, 0);
            return WlanHelpers.ToHexString(octetBytes);
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds a node whose Details is the first payload byte in decimal. An empty payload makes
    /// ItsData[0] throw, and the error element is returned instead.
    /// </summary>
    public static TreeNodeViewModel ParseElementWithData(InformationElements.InformationElement element)
    {
        try
        {
            return new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = string.Format(StringTable.Get(1626752060), ElementDataLabel, element.ItsData[0].ToString()),
                Children = BuildDataChildren(element),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            // The log entry carries this method's caller name, and the returned error element uses
            // the shared string-table message.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            return CreateErrorElement(element, StringTable.Get(1626751671));
        }
    }

    /// <summary>
    /// Adds number, length, the first data byte and the raw bytes. With an empty payload, the
    /// first-byte access throws after number and length were added, so only those two are returned.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildDataChildren(InformationElements.InformationElement element)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            items.Add(CreateNumberItem(element));
            items.Add(CreateLengthItem(element));
            // The same first byte as in the header Details, repeated as its own item under
            // ElementDataLabel.
            items.Add(CreateItem(0, ElementDataLabel, element.ItsData[0].ToString()));
            items.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return items;
    }


    /// <summary>
    /// Renders one field of a 16-bit flag set by its starting bit. Indexes 0–11 are single flags
    /// shown through LookupTables.FlagStates by bool value. Index 12 is a four-bit value from bits
    /// 12–15. Other indexes return an empty string.
    /// </summary>
    public static string FormatBitFlags(BitArray bits, int index)
    {
        try
        {
            switch (index)
            {
                case 0:
                    // Every single-flag case indexes the same FlagStates table; only the label
                    // differs from bit to bit.
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel0, LookupTables.FlagStates[bits[index]]);
                case 1:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel1, LookupTables.FlagStates[bits[index]]);
                case 2:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel2, LookupTables.FlagStates[bits[index]]);
                case 3:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel3, LookupTables.FlagStates[bits[index]]);
                case 4:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel4, LookupTables.FlagStates[bits[index]]);
                case 5:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel5, LookupTables.FlagStates[bits[index]]);
                case 6:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel6, LookupTables.FlagStates[bits[index]]);
                case 7:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel7, LookupTables.FlagStates[bits[index]]);
                case 8:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel8, LookupTables.FlagStates[bits[index]]);
                case 9:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel9, LookupTables.FlagStates[bits[index]]);
                case 10:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel10, LookupTables.FlagStates[bits[index]]);
                case 11:
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel11, LookupTables.FlagStates[bits[index]]);
                // Bits 12–15 fill the low four bits of a byte, giving a value from 0 to 15; for
                // example, bits 12 and 13 set give 3, shown as hex.
                case 12:
                    BitArray valueBits = new BitArray(8);
                    valueBits[0] = bits[index];
                    valueBits[1] = bits[index + 1];
                    valueBits[2] = bits[index + 2];
                    valueBits[3] = bits[index + 3];
                    byte[] valueBytes = new byte[1];
                    valueBits.CopyTo(valueBytes, 0);
                    return string.Format(StringTable.Get(1626751815), BitFlagLabel12, WlanHelpers.ToHexString(valueBytes));
            }
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        // Uses the same fallback for unhandled indexes and caught exceptions.
        return string.Empty;
    }

    /// <summary>
    /// Uses the same header layout and error fallback as the other top-level parsers. Details and
    /// Children come from DescribeFlags and BuildRequestNodes, and an exception in either returns
    /// the error element.
    /// </summary>
    public static TreeNodeViewModel ParseElementWithFallback(InformationElements.InformationElement element)
    {
        try
        {
            // The ID uses the same 2001 offset as the other top-level parsers.
            return new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = DescribeFlags(element),
                Children = BuildRequestNodes(element),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            return CreateErrorElement(element, StringTable.Get(1626751671));
        }
    }
}
