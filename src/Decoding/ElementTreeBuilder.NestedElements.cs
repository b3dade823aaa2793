/*
 * Turns decoded wireless information elements into TreeNodeViewModel trees for display. Each
 * element layout has a builder pair: a node builder sets the ID (2001 plus the element number),
 * name, summary and visibility flags, and a children builder adds number and length rows, decoded
 * fields and a raw-bytes row. BuildSubElementNodes is the dispatcher. It parses a byte run into
 * elements and routes each one by its number to a matching builder, falling back to CreateElement.
 * Element 71 leads back into that dispatcher through BuildNestedElementChildren and
 * BuildUnknownElementNode, so nested data is decoded recursively. Each method catches its own
 * exceptions, logs them and returns null, an error node, an empty string or the rows built so far,
 * so one malformed element does not stop the rest of the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Spectrum.Views;

public static partial class ElementTreeBuilder
{
    #region Element
    /// <summary>
    /// Builds a header node for bits 32 and up of the RM enabled-capabilities bit array. Bits 32
    /// and 33 each get their own row, and bits 34 to 39 share one row whose format string receives
    /// them from highest to lowest. Each row's detail text comes from FormatBits32To34 with that
    /// row's first bit index, and the header detail comes from BitsToText over a slice beginning at
    /// bit 32. On failure it returns null rather than an error node, so callers must handle null.
    /// </summary>
    public static TreeNodeViewModel BuildCapabilityTree(RadioMeasurements.ieee80211_rm_enabled_capabilities capabilities)
    {
        try
        {
            // Length and number columns are hidden because this node carries no element number or
            // length of its own.
            var rm = new TreeNodeViewModel
            {
                ID = HeaderId,
                Name = string.Format(StringTable.Get(1626752060), BitFieldLabel, StringTable.Get(1626753403)),
                Details = string.Format(StringTable.Get(1626850415), BitsToText(WlanHelpers.SliceBits(capabilities.bits, 32, 7))),
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(capabilities.bits[32])), FormatBits32To34(capabilities.bits, 32)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674), WlanHelpers.FormatYesNo(capabilities.bits[33])), FormatBits32To34(capabilities.bits, 33)),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626753454),
                        WlanHelpers.FormatYesNo(capabilities.bits[39]), WlanHelpers.FormatYesNo(capabilities.bits[38]),
                        WlanHelpers.FormatYesNo(capabilities.bits[37]), WlanHelpers.FormatYesNo(capabilities.bits[36]),
                        WlanHelpers.FormatYesNo(capabilities.bits[35]), WlanHelpers.FormatYesNo(capabilities.bits[34])),
                        FormatBits32To34(capabilities.bits, 34))
                },
                LengthVisibility = false,
                IENumberVisibility = false
            };
            return rm;
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            return null;
        }
    }

    /// <summary>
    /// Builds the node for element 71, which the dispatcher routes here. The ID is 2001 plus the
    /// element number, so element 71 gets 2072, the same scheme the other element builders use. The
    /// summary is the element label followed by the first data byte in decimal. An element with no
    /// data makes ItsData[0] throw, and the catch then substitutes the node from
    /// CreateErrorElement.
    /// </summary>
    public static TreeNodeViewModel BuildNestedElementNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel node;
        try
        {
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = ElementLabel + StringTable.Get(1626857088) + element.ItsData[0].ToString(),
                Children = BuildNestedElementChildren(element),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception Err)
        {
            // On failure the element builders return an error node built from the element instead
            // of null, so the caller still has a node to add.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            node = CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// Lists the number, the length and the first data byte, then treats every byte after the first
    /// as a run of further elements. For example, with 6 data bytes, bytes 1 to 5 are handed to
    /// InformationElements.ParseElements. Each parsed element becomes a child through
    /// BuildUnknownElementNode, which decodes that element's own data again. The raw-bytes row
    /// comes last.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildNestedElementChildren(InformationElements.InformationElement element)
    {
        ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            children.Add(CreateNumberItem(element));
            children.Add(CreateLengthItem(element));
            children.Add(CreateItem(0, ElementLabel, element.ItsData[0].ToString()));

            IEnumerable<InformationElements.InformationElement> stream;

            // A one-byte element carries only the first byte, so parsing is skipped and no nested
            // rows appear.
            bool hasAdditionalData = element.ItsData.Length > 1;

            if (hasAdditionalData)
            {
                stream = new List<InformationElements.InformationElement>();

                // Get the additional element bytes that contain extended bits
                byte[] additionalData = WlanHelpers.SliceBytes(element.ItsData, 1, element.ItsData.Length - 1);

                // Populate the collection of elements from the additional data
                stream = InformationElements.ParseElements(additionalData);

                // Iterate through each element, display the contents
                if ((stream != null) && (stream.Count() > 0))
                {
                    foreach (var item in stream)
                    {
                        // Each nested element is shown under an extension heading rather than its
                        // own name; its payload is then decoded by number in BuildSubElementNodes.
                        children.Add(BuildUnknownElementNode(item));
                    }
                }
            }

            // The raw-bytes row always covers the whole data, including the first byte shown
            // separately above.
            children.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
        }
        // Returned even after an exception, holding only the rows added before it; in that case
        // the raw-bytes row may be absent.
        return children;
    }

    /// <summary>
    /// Wraps one nested element in a node named with the extension label, with an empty summary and
    /// hidden number and length columns. Its number still drives the ID through the
    /// 2001-plus-number scheme. Its children come from parsing the element's own data as another
    /// run of elements, so this is where one level of nesting descends into the next.
    /// </summary>
    public static TreeNodeViewModel BuildUnknownElementNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel node;
        try
        {
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = StringTable.Get(1626753418) + ExtensionLabel,
                Details = string.Empty,
                Children = BuildSubElementNodes(element.ItsData),
                LengthVisibility = false,
                IENumberVisibility = false
            };
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            node = CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// Parses the bytes into elements and picks a builder by each element's number; numbers without
    /// a branch of their own go to CreateElement. Data of zero or one byte returns an empty
    /// collection without calling the parser. An exception escaping the parser or the loop is
    /// logged, and the children gathered so far are returned, so later elements in the same run are
    /// dropped.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildSubElementNodes(byte[] data)
    {
        ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            IEnumerable<InformationElements.InformationElement> stream;

            bool hasAdditionalData = data.Length > 1;

            if (hasAdditionalData)
            {
                stream = new List<InformationElements.InformationElement>();

                // Populate the collection of elements from the additional data
                stream = InformationElements.ParseElements(data);

                // Iterate through each element, display the contents
                if ((stream != null) && (stream.Count() > 0))
                {
                    foreach (var item in stream)
                    {
                        // The branches are tested in order and the first match wins; each number
                        // has one branch, and 42 and 47 both lead to ErpNode.
                        if (item.ItsNumber == 0)
                        {
                            children.Add(BuildGenericElementNode(item));
                        }
                        else if (item.ItsNumber == 1)
                        {
                            children.Add(BuildSupportedRatesNode(item));
                        }
                        else if (item.ItsNumber == 3)
                        {
                            children.Add(BuildDsParameterNode(item));
                        }
                        else if (item.ItsNumber == 5)
                        {
                            children.Add(BuildTimNode(item));
                        }
                        else if (item.ItsNumber == 7)
                        {
                            children.Add(BuildCountryNode(item));
                        }
                        else if (item.ItsNumber == 11)
                        {
                            children.Add(BuildElementNode(item));
                        }
                        else if (item.ItsNumber == 32)
                        {
                            children.Add(ParsedElementNode(item));
                        }
                        else if (item.ItsNumber == 35)
                        {
                            children.Add(TwoByteNode(item));
                        }
                        else if (item.ItsNumber == 40)
                        {
                            children.Add(ShortFieldNode(item));
                        }
                        else if (item.ItsNumber == 42)
                        {
                            children.Add(ErpNode(item));
                        }
                        else if (item.ItsNumber == 47)
                        {
                            children.Add(ErpNode(item));
                        }
                        else if (item.ItsNumber == 48)
                        {
                            children.Add(BuildRsnElementNode(item));
                        }
                        else if (item.ItsNumber == 50)
                        {
                            children.Add(BuildExtendedSupportedRatesNode(item));
                        }
                        else if (item.ItsNumber == 51)
                        {
                            children.Add(BuildByteListNode(item));
                        }
                        else if (item.ItsNumber == 54)
                        {
                            children.Add(BuildMobilityDomainNode(item));
                        }
                        else if (item.ItsNumber == 59)
                        {
                            children.Add(BuildDataPrefixNode(item));
                        }
                        else if (item.ItsNumber == 60)
                        {
                            children.Add(ParseElement(item));
                        }
                        else if (item.ItsNumber == 61)
                        {
                            children.Add(ParseHtOperationElement(item));
                        }
                        else if (item.ItsNumber == 66)
                        {
                            children.Add(ParseElementWithData(item));
                        }
                        else if (item.ItsNumber == 67)
                        {
                            children.Add(ParseElementWithFallback(item));
                        }
                        else if (item.ItsNumber == 69)
                        {
                            children.Add(CreateElementNode(item));
                        }
                        else if (item.ItsNumber == 70)
                        {
                            children.Add(CreateCapabilitiesNode(item));
                        }
                        else if (item.ItsNumber == 71)
                        {
                            // Number 71 goes back to BuildNestedElementNode, whose children call
                            // this method again for any bytes after the first, so nesting repeats
                            // as deep as the data encodes it.
                            children.Add(BuildNestedElementNode(item));
                        }
                        else if (item.ItsNumber == 72)
                        {
                            children.Add(BuildBitFieldNode(item));
                        }
                        else if (item.ItsNumber == 74)
                        {
                            children.Add(BuildShortFieldsNode(item));
                        }
                        else if (item.ItsNumber == 83)
                        {
                            children.Add(BuildBitsNode(item));
                        }
                        else if (item.ItsNumber == 85)
                        {
                            children.Add(BuildSingleByteNode(item));
                        }
                        else if (item.ItsNumber == 98)
                        {
                            children.Add(BuildAsciiNode(item));
                        }
                        else if (item.ItsNumber == 107)
                        {
                            children.Add(BuildFrameNode(item));
                        }
                        else if (item.ItsNumber == 108)
                        {
                            children.Add(BuildElementNode2(item));
                        }
                        else if (item.ItsNumber == 113)
                        {
                            children.Add(BuildSecondElementNode(item));
                        }
                        else if (item.ItsNumber == 114)
                        {
                            children.Add(BuildSsidNode(item));
                        }
                        else if (item.ItsNumber == 127)
                        {
                            children.Add(BuildExtendedCapabilitiesNode(item));
                        }
                        else if (item.ItsNumber == 133)
                        {
                            children.Add(BuildInformationElementNode(item));
                        }
                        else if (item.ItsNumber == 191)
                        {
                            children.Add(BuildVhtCapabilitiesNode(item));
                        }
                        else if (item.ItsNumber == 192)
                        {
                            children.Add(BuildVhtOperationNode(item));
                        }
                        else if (item.ItsNumber == 193)
                        {
                            children.Add(BuildExtendedNode(item));
                        }
                        else if (item.ItsNumber == 195)
                        {
                            children.Add(BuildPayloadNode(item));
                        }
                        else if (item.ItsNumber == 199)
                        {
                            children.Add(CreateElementNode2(item));
                        }
                        else if (item.ItsNumber == 221)
                        {
                            children.Add(DecodeElement(item));
                        }
                        else
                        {
                            // Any number not matched above falls through to the generic
                            // CreateElement builder.
                            children.Add(CreateElement(item));
                        }
                    }
                }
            }
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
        }
        return children;
    }

    /// <summary>
    /// Decodes element 72 as a flag byte. The data is turned into a BitArray once and shared with
    /// BuildBitFlagsChildren, so the summary and the rows read the same bits. The summary is the
    /// data as hex, extended by the names that CollectSetNames gathers from BitDescriptions, called
    /// with the arguments 0 and 5.
    /// </summary>
    public static TreeNodeViewModel BuildBitFieldNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel node;
        try
        {
            BitArray bits = WlanHelpers.ToBitArray(element.ItsData);
            string setNames = CollectSetNames(BitDescriptions, bits, 0, 5);
            string details = WlanHelpers.ToHexString(element.ItsData);
            // With no names returned, the separator is left out and the summary is only the hex
            // text.
            if (setNames != string.Empty)
            {
                details = details + StringTable.Get(1626762507) + setNames;
            }
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = details,
                Children = BuildBitFlagsChildren(element, bits),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            node = CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// Adds number and length rows, then one subsection that lists bits 0 to 4 individually and
    /// bits 5 to 7 in one row. Single-bit rows join BitDescriptions[i] to
    /// LookupTables.SupportedText for that bit's value. The grouped row passes bits 7, 6 and 5 to
    /// its format string in that order and shows BitDescriptions[5] alone. If the bit array holds
    /// fewer than eight bits, the indexer throws and only the number and length rows are returned.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildBitFlagsChildren(InformationElements.InformationElement element, BitArray bits)
    {
        ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            children.Add(CreateNumberItem(element));
            children.Add(CreateLengthItem(element));
            // The subsection's ID is SubsectionId and its number is fixed at 72 rather than taken
            // from the element.
            children.Add(new TreeNodeViewModel
            {
                ID = SubsectionId,
                IENumber = 72,
                Name = StringTable.Get(1626753439),
                Details = WlanHelpers.ToHexString(element.ItsData),
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(bits[0])), BitDescriptions[0] + StringTable.Get(1626857088) + LookupTables.SupportedText[bits[0]]),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674), WlanHelpers.FormatYesNo(bits[1])), BitDescriptions[1] + StringTable.Get(1626857088) + LookupTables.SupportedText[bits[1]]),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786628), WlanHelpers.FormatYesNo(bits[2])), BitDescriptions[2] + StringTable.Get(1626857088) + LookupTables.SupportedText[bits[2]]),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626786646), WlanHelpers.FormatYesNo(bits[3])), BitDescriptions[3] + StringTable.Get(1626857088) + LookupTables.SupportedText[bits[3]]),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755433), WlanHelpers.FormatYesNo(bits[4])), BitDescriptions[4] + StringTable.Get(1626857088) + LookupTables.SupportedText[bits[4]]),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626752863), WlanHelpers.FormatYesNo(bits[7]), WlanHelpers.FormatYesNo(bits[6]), WlanHelpers.FormatYesNo(bits[5])), BitDescriptions[5])
                },
                IENumberVisibility = false,
                LengthVisibility = false
            });
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
        }
        return children;
    }

    /// <summary>
    /// Decodes element 74 as seven 16-bit fields. The summary and the child rows read the same
    /// offsets independently, through FormatShortFieldsSummary and BuildShortFieldChildren.
    /// </summary>
    public static TreeNodeViewModel BuildShortFieldsNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel node;
        try
        {
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = FormatShortFieldsSummary(element),
                Children = BuildShortFieldChildren(element),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            node = CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// Reads seven signed 16-bit values at byte offsets 0, 2, 4 and so on up to 12, so a full
    /// element needs 14 data bytes. BitConverter.ToInt16 uses the machine's byte order; on a
    /// little-endian machine, bytes 0x2C 0x01 give 300 and 0xFF 0xFF gives -1. A failure at any
    /// field ends the list there: the rows already added stay and the raw-bytes row is not
    /// appended.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildShortFieldChildren(InformationElements.InformationElement element)
    {
        ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            children.Add(CreateNumberItem(element));
            children.Add(CreateLengthItem(element));
            children.Add(CreateItem(0, FirstShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 0, 2), 0).ToString()));
            children.Add(CreateItem(0, SecondShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 2, 2), 0).ToString()));
            children.Add(CreateItem(0, Text375, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 4, 2), 0).ToString()));
            children.Add(CreateItem(0, FourthShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 6, 2), 0).ToString()));
            children.Add(CreateItem(0, FifthShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 8, 2), 0).ToString()));
            children.Add(CreateItem(0, SixthShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 10, 2), 0).ToString()));
            children.Add(CreateItem(0, SeventhShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 12, 2), 0).ToString()));
            children.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
        }
        return children;
    }

    /// <summary>
    /// Builds the same seven label-value pairs as BuildShortFieldChildren, each formatted with one
    /// shared pattern, and joins them with JoinStrings. Unlike the children list this is all or
    /// nothing: any failure returns an empty string. A short element therefore gets a blank summary
    /// while its children still show the fields that could be read.
    /// </summary>
    public static string FormatShortFieldsSummary(InformationElements.InformationElement element)
    {
        try
        {
            var parts = new List<string>();
            parts.Add(string.Format(StringTable.Get(1626751815), FirstShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 0, 2), 0).ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), SecondShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 2, 2), 0).ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), Text375, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 4, 2), 0).ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), FourthShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 6, 2), 0).ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), FifthShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 8, 2), 0).ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), SixthShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 10, 2), 0).ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), SeventhShortLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 12, 2), 0).ToString()));
            return JoinStrings(parts);
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            return string.Empty;
        }
    }

    /// <summary>
    /// Decodes element 83 as a 16-bit flag field; the summary is the data as hex and the rows come
    /// from BuildBitTableChildren.
    /// </summary>
    public static TreeNodeViewModel BuildBitsNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel node;
        try
        {
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = BytesToHexString(element.ItsData),
                Children = BuildBitTableChildren(element),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            node = CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// Expands bits 0 to 15 into one subsection. If the bit array holds fewer than 16 bits, the
    /// indexer throws and only the number and length rows are returned. Most bits are rendered
    /// through a table keyed by the bit value (BitZeroValues, BitOneValues, BitFourValues, or the
    /// LookupTables texts). Bits 2, 3, 14 and 15 pass the bool itself, which string.Format prints
    /// as True or False.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildBitTableChildren(InformationElements.InformationElement element)
    {
        ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            children.Add(CreateNumberItem(element));
            children.Add(CreateLengthItem(element));
            BitArray bits = WlanHelpers.ToBitArray(element.ItsData);
            // This subsection's ID is idBase plus IdOffset, not the 2001-based element scheme.
            children.Add(new TreeNodeViewModel
            {
                ID = idBase + IdOffset,
                Name = StringTable.Get(1626753521),
                Details = string.Empty,
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755926), WlanHelpers.FormatYesNo(bits[0])), string.Format(StringTable.Get(1626751815), BitZeroLabel, BitZeroValues[bits[0]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626756018), WlanHelpers.FormatYesNo(bits[1])), string.Format(StringTable.Get(1626751815), BitOneLabel, BitOneValues[bits[1]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755998), WlanHelpers.FormatYesNo(bits[2])), string.Format(StringTable.Get(1626751815), BitTwoLabel, bits[2])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626756090), WlanHelpers.FormatYesNo(bits[3])), string.Format(StringTable.Get(1626751815), BitThreeLabel, bits[3])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626756038), WlanHelpers.FormatYesNo(bits[4])), string.Format(StringTable.Get(1626751815), BitFourLabel, BitFourValues[bits[4]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755618), WlanHelpers.FormatYesNo(bits[5])), string.Format(StringTable.Get(1626751815), BitFiveLabel, LookupTables.EnabledText[bits[5]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755598), WlanHelpers.FormatYesNo(bits[6])), string.Format(StringTable.Get(1626751815), BitSixLabel, LookupTables.SupportedText[bits[6]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755690), WlanHelpers.FormatYesNo(bits[7])), string.Format(StringTable.Get(1626751815), BitSevenLabel, LookupTables.SupportedText[bits[7]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755702), WlanHelpers.FormatYesNo(bits[8])), string.Format(StringTable.Get(1626751815), BitEightLabel, LookupTables.CapableText[bits[8]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755469), WlanHelpers.FormatYesNo(bits[9])), string.Format(StringTable.Get(1626751815), BitNineLabel, LookupTables.CapableText[bits[9]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755561), WlanHelpers.FormatYesNo(bits[10])), string.Format(StringTable.Get(1626751815), BitTenLabel, LookupTables.ActiveText[bits[10]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755573), WlanHelpers.FormatYesNo(bits[11])), string.Format(StringTable.Get(1626751815), BitElevenLabel, LookupTables.CapableText[bits[11]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755537), WlanHelpers.FormatYesNo(bits[12])), string.Format(StringTable.Get(1626751815), BitTwelveLabel, LookupTables.CapableText[bits[12]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755133), WlanHelpers.FormatYesNo(bits[13])), string.Format(StringTable.Get(1626751815), BitThirteenLabel, LookupTables.CapableText[bits[13]])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755097), WlanHelpers.FormatYesNo(bits[14])), string.Format(StringTable.Get(1626751815), BitFourteenLabel, bits[14])),
                    CreateBitmaskItem(0, string.Format(StringTable.Get(1626755173), WlanHelpers.FormatYesNo(bits[15])), string.Format(StringTable.Get(1626751815), BitFifteenLabel, bits[15]))
                },
                IENumberVisibility = false,
                LengthVisibility = false
            });
            children.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
        }
        return children;
    }

    /// <summary>
    /// Decodes element 85 as one byte shown in decimal, both as the summary and as a child row
    /// whose number is fixed at 85. Only ItsData[0] is read; any further bytes appear only in the
    /// raw-bytes row. Empty data sends the whole node to the error element.
    /// </summary>
    public static TreeNodeViewModel BuildSingleByteNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel node;
        try
        {
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = element.ItsData[0].ToString(),
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    CreateNumberItem(element),
                    CreateLengthItem(element),
                    new TreeNodeViewModel
                    {
                        IENumber = 85,
                        IENumberVisibility = false,
                        Name = StringTable.Get(1626753502),
                        Length = 0,
                        LengthVisibility = false,
                        Details = element.ItsData[0].ToString()
                    },
                    CreateBytesItem(element.ItsData, StringTable.Get(1626755966))
                },
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            node = CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// The children builder runs before the node is created because it fills description through
    /// its ref parameter; the node then uses that text as its summary.
    /// </summary>
    public static TreeNodeViewModel BuildAsciiNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel node;
        try
        {
            string description = string.Empty;
            ObservableCollection<TreeNodeViewModel> children = BuildAsciiChildren(element, ref description);
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = description,
                Children = children,
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            node = CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// Decodes the whole payload as ASCII text, writing a prefixed copy to description and a plain
    /// copy into a row. Encoding.ASCII turns each byte above 0x7F into '?', so bytes 0x48 0x69 0xE9
    /// become "Hi?". If anything throws before the text is decoded, description keeps the empty
    /// string its caller passed in.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildAsciiChildren(InformationElements.InformationElement element, ref string description)
    {
        var children = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            children.Add(CreateNumberItem(element));
            children.Add(CreateLengthItem(element));

            // Because description is assigned here, a failure in the later rows still leaves the
            // caller a summary.
            description = StringTable.Get(1626753059) + Encoding.ASCII.GetString(element.ItsData);

            children.Add(CreateItem(0, StringTable.Get(1626795966), Encoding.ASCII.GetString(element.ItsData)));

            children.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
        }
        return children;
    }

    /// <summary>
    /// Formats the field that starts at bitIndex. Only indices 0, 4, 5, 6 and 7 are recognised; any
    /// other index returns an empty string, as does any exception. Index 0 is a four-bit field:
    /// bits 0 to 3 are copied into the low positions of an eight-bit array, and CopyTo packs it
    /// into one byte with bit 0 as the least significant. For example, bits 0 and 2 set with 1 and
    /// 3 clear give 5, which selects FirstByteNames[5] and is also printed as 5 beside the name.
    /// </summary>
    public static string FormatBitRange(BitArray bits, int bitIndex)
    {
        try
        {
            switch (bitIndex)
            {
                case 0:
                    // The upper four positions stay false, so the packed value is between 0 and 15
                    // and stays within a 16-entry name table.
                    BitArray nibble = new BitArray(8);
                    nibble[0] = bits[bitIndex];
                    nibble[1] = bits[bitIndex + 1];
                    nibble[2] = bits[bitIndex + 2];
                    nibble[3] = bits[bitIndex + 3];
                    byte[] value = new byte[1];
                    nibble.CopyTo(value, 0);
                    return string.Format(StringTable.Get(1626751815), RangeZeroLabel,
                        FirstByteNames[value[0]] + StringTable.Get(1626846757) + value[0].ToString() + StringTable.Get(1626846780));
                // Indices 4 to 7 each report a single bit as yes or no under their own label.
                case 4:
                    return string.Format(StringTable.Get(1626751815), RangeFourLabel, WlanHelpers.FormatYesNo(bits[bitIndex]).ToString());
                case 5:
                    return string.Format(StringTable.Get(1626751815), RangeFiveLabel, WlanHelpers.FormatYesNo(bits[bitIndex]).ToString());
                case 6:
                    return string.Format(StringTable.Get(1626751815), RangeSixLabel, WlanHelpers.FormatYesNo(bits[bitIndex]).ToString());
                case 7:
                    return string.Format(StringTable.Get(1626751815), RangeSevenLabel, WlanHelpers.FormatYesNo(bits[bitIndex]).ToString());
            }
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
        }
        return string.Empty;
    }

    /// <summary>
    /// Decodes element 107; the summary comes from SummarizeElement and the rows from
    /// BuildFrameChildren.
    /// </summary>
    public static TreeNodeViewModel BuildFrameNode(InformationElements.InformationElement element)
    {
        TreeNodeViewModel node;
        try
        {
            node = new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = SummarizeElement(element),
                Children = BuildFrameChildren(element),
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
            node = CreateErrorElement(element, StringTable.Get(1626751671));
        }
        return node;
    }

    /// <summary>
    /// Shows the first data byte as a four-bit field (bits 3 down to 0 passed to the format) and
    /// four single bits, each with detail text from FormatBitRange. Which further rows appear
    /// depends on the length. Three or more bytes add rows for byte 1 and byte 2, and exactly 9
    /// bytes also add a six-byte address from bytes 3 to 8. So a 5-byte element gets the two byte
    /// rows but no address, and a 2-byte element gets only the bit rows.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildFrameChildren(InformationElements.InformationElement element)
    {
        ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            children.Add(CreateNumberItem(element));
            children.Add(CreateLengthItem(element));
            // The bit array is built once and shared by every FormatBitRange call below.
            BitArray bits = WlanHelpers.ToBitArray(element.ItsData);
            children.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(1626755832),
                WlanHelpers.FormatYesNo(bits[3]), WlanHelpers.FormatYesNo(bits[2]), WlanHelpers.FormatYesNo(bits[1]), WlanHelpers.FormatYesNo(bits[0])),
                FormatBitRange(bits, 0)));
            children.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(1626755433), WlanHelpers.FormatYesNo(bits[4])), FormatBitRange(bits, 4)));
            children.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(1626755451), WlanHelpers.FormatYesNo(bits[5])), FormatBitRange(bits, 5)));
            children.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(1626755405), WlanHelpers.FormatYesNo(bits[6])), FormatBitRange(bits, 6)));
            children.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(1626758324), WlanHelpers.FormatYesNo(bits[7])), FormatBitRange(bits, 7)));

            if (element.ItsData.Length >= 3)
            {
                // Byte 1 is shown as the IntTable402 entry it indexes, followed by the number
                // itself.
                children.Add(CreateItem(0, RegulatoryClassLabel,
                    IntTable402[element.ItsData[1]] + StringTable.Get(1626846757) + element.ItsData[1].ToString() + StringTable.Get(1626846780)));
                children.Add(CreateItem(0, ChannelLabel, element.ItsData[2].ToString()));
            }

            // Only an exact length of 9 is read as an address; longer or shorter data skips this
            // row.
            if (element.ItsData.Length == 9)
            {
                MacAddress address = new MacAddress(WlanHelpers.SliceBytes(element.ItsData, 3, 6));
                // An empty name from ResolveName means none is stored, and the address alone is
                // shown; otherwise the name comes first with the address after it.
                string knownName = AnalyzerPage.AnalyzerStore.ResolveName(address);
                string addressText = string.Empty;
                if (knownName == string.Empty)
                {
                    addressText = address.ToString();
                }
                else
                {
                    addressText = knownName + StringTable.Get(1626846757) + address.ToString() + StringTable.Get(1626846780);
                }
                children.Add(CreateItem(0, AddressLabel, addressText));
            }

            // The raw-bytes row is added last, after every decoded row.
            children.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception Err)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), Err);
        }
        return children;
    }
    #endregion
}
