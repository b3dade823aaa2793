/*
 * Turns a decoded beacon's fixed fields and information elements into TreeNodeViewModel trees for
 * display. BuildCapabilityNodes builds the top-level timestamp, beacon-period and capability
 * nodes. The capability node takes its summary from DescribeCapabilities and its children from
 * BuildCapabilityBitNodes, and both draw per-bit text from DescribeCapabilityBit and
 * DescribeCapabilityBitShort. BuildInformationElementNodes sorts the model's elements by number
 * and hands each one to a per-number builder; the builders for the first element and for the
 * supported-rates, DS-parameter, TIM and country elements are in this part of the class. Every
 * method catches its own exceptions, logs them through WinFiApp.LogException with the caller name,
 * and returns a fallback: an empty or partial collection, an empty string, null, or an error node
 * from CreateErrorElement.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

using Spectrum.Views;
using WinFi;
using InformationElement = InformationElements.InformationElement;
using ieee80211_supported_rates = SupportedRatesElements2.ieee80211_supported_rates;
using ieee80211_ds_parameters = PhyParameters.ieee80211_ds_parameters;
using ieee80211_tim = TrafficIndication.ieee80211_tim;
using ieee80211_country = CountryElements.ieee80211_country;

public static partial class ElementTreeBuilder
{
    /// <summary>
    /// Description:  returns a observable collection of wi-fi_Model class data based on wi-fi beacon capabilities bit data
    /// </summary>    

    public static ObservableCollection<TreeNodeViewModel> BuildCapabilityNodes(this WiFi_Model my_wifi)
    {
        // The collection is created before the try so that a failure part-way through still
        // returns whatever nodes were already added.
        var list = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            // Without capability bits, no fixed-field nodes are built at all, not even timestamp
            // or beacon period, and the caller gets an empty collection.
            if (my_wifi.CapabilityBits != null)
            {
                // The nodes are added in a fixed order: timestamp, then beacon period, then the
                // capability node with its per-bit children.
                list.Add(my_wifi.BuildTimestampNode());
                list.Add(my_wifi.BuildBeaconPeriodNode());
                // The capability node's Details line is the short joined summary of the set bits,
                // and its Children are the per-bit rows. Number and length columns are hidden
                // because this is a fixed field, not a numbered element.
                list.Add(new TreeNodeViewModel { ID = CapabilityFieldId, Name = StringTable.aca(1626751502), Details = my_wifi.CapabilityBits.DescribeCapabilities(), Children = my_wifi.CapabilityBits.BuildCapabilityBitNodes(), IENumberVisibility = false, LengthVisibility = false });
            }
        }
        catch (Exception ex)
        {
            // Logging uses the caller name, so the log shows which builder failed rather than only
            // this shared helper.
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return list;
    }

    /// <summary>
    /// Description:  returns a TreeNodeViewModel based on wi-fi_Model.Timestamp data
    /// </summary>

    public static TreeNodeViewModel BuildTimestampNode(this WiFi_Model my_wifi)
    {
        try
        {
            // The Details text is TimeStampValue, then a fixed separator, then the raw Timestamp
            // formatted with a format string from the string table.
            return CreateItem(TimestampFieldId, StringTable.aca(1626758957), my_wifi.TimeStampValue + StringTable.aca(1626758972) + my_wifi.Timestamp.ToString(StringTable.aca(1626758966)));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        // Reached only when building the node threw; the caller receives null instead of a node.
        return null;
    }

    /// <summary>
    /// Description:  returns a TreeNodeViewModel based on wi-fi_Model.BeaconPeriod data
    /// </summary>

    public static TreeNodeViewModel BuildBeaconPeriodNode(this WiFi_Model my_wifi)
    {
        try
        {
            // The beacon period value is turned into text by concatenation with a suffix string,
            // so the number appears unchanged.
            return CreateItem(BeaconPeriodFieldId, StringTable.aca(1626751598), my_wifi.BeaconPeriod + StringTable.aca(1626751607));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return null;
    }

    /// <summary>
    /// Builds the long, labelled description of one capability bit, such as "label: state". The
    /// state text comes from a per-bit lookup table indexed by the bool value of that bit. Indexes
    /// 3 and 9 and any index above 15 have no case and return an empty string, because those bits
    /// are folded into the index-2 case.
    /// </summary>
    public static string DescribeCapabilityBit(this System.Collections.BitArray my_bit, int my_index)
    {
        try
        {
            // my_bit must hold at least 16 entries for the indexes used here. A shorter array
            // throws, is logged, and yields an empty string.
            switch (my_index)
            {
                case 0:
                    return string.Format(StringTable.aca(1626751815), BitZeroLabel, FlagTable114[my_bit[my_index]]);
                case 1:
                    return string.Format(StringTable.aca(1626751815), BitOneLabel, FlagTable115[my_bit[my_index]]);
                case 2:
                    // Bits 2, 3 and 9 are packed into one byte at positions 0, 1 and 7 so they can
                    // be looked up together. For example, bits 2 and 9 set and bit 3 clear give
                    // positions 0 and 7, which is the byte 0x81 (129).
                    var _tempBits = new System.Collections.BitArray(8);
                    _tempBits[0] = my_bit[2];
                    _tempBits[1] = my_bit[3];
                    _tempBits[7] = my_bit[9];

                    var _bits = new byte[1];
                    // BitArray.CopyTo puts entry 0 in the least significant bit of the first byte,
                    // which is why position 7 lands in the high bit.
                    _tempBits.CopyTo(_bits, 0);

                    // Bit 0 decides which table interprets the packed byte and which label is
                    // shown. The same byte value can mean different things depending on that bit.
                    // The hex form of the byte is shown next to the text.
                    if (my_bit[0])
                        return string.Format(StringTable.aca(1626751876), SpectrumManagementLabel, ByteTable117[_bits[0]], WlanHelpers.ToHexString(_bits));
                    else
                        return string.Format(StringTable.aca(1626751876), ChannelAgilityLabel, ByteTable118[_bits[0]], WlanHelpers.ToHexString(_bits));
                case 4:
                    return string.Format(StringTable.aca(1626751815), BitFourLabel, FlagTable116[my_bit[my_index]]);
                case 5:
                    // Indexes 5 and up use the shared LookupTables dictionaries, which are keyed
                    // by the bit's bool value; indexes 0, 1 and 4 use tables local to this class.
                    return string.Format(StringTable.aca(1626751815), BitFiveLabel, LookupTables.AllowedStates[my_bit[my_index]]);
                case 6:
                    return string.Format(StringTable.aca(1626751815), ApsdLabel, LookupTables.AllowedStates[my_bit[my_index]]);
                case 7:
                    return string.Format(StringTable.aca(1626751815), DsssOfdmLabel, LookupTables.InUseStates[my_bit[my_index]]);
                case 8:
                    return string.Format(StringTable.aca(1626751815), BitEightLabel, LookupTables.ImplementedStates[my_bit[my_index]]);
                case 10:
                    return string.Format(StringTable.aca(1626751815), ImmediateBlockAckLabel, LookupTables.InUseStates[my_bit[my_index]]);
                case 11:
                    return string.Format(StringTable.aca(1626751815), BitElevenLabel, LookupTables.ImplementedStates[my_bit[my_index]]);
                case 12:
                    return string.Format(StringTable.aca(1626751815), RadioMeasurementLabel, LookupTables.ImplementedStates[my_bit[my_index]]);
                case 13:
                    return string.Format(StringTable.aca(1626751815), ShortSlotTimeLabel, LookupTables.AllowedStates[my_bit[my_index]]);
                case 14:
                    return string.Format(StringTable.aca(1626751815), HtInfoLabel, LookupTables.ImplementedStates[my_bit[my_index]]);
                case 15:
                    return string.Format(StringTable.aca(1626751815), ExtendedCapabilitiesLabel, LookupTables.ImplementedStates[my_bit[my_index]]);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        // Reached for an index with no case or after an exception.
        return string.Empty;
    }

    /// <summary>
    /// Builds the compact text used in the joined capability summary. For indexes 0, 1, 2 and 4 it
    /// shows the looked-up state. For 5 to 15 it shows only the label, since DescribeCapabilities
    /// calls those indexes only when the bit is set.
    /// </summary>
    public static string DescribeCapabilityBitShort(this System.Collections.BitArray my_bit, int my_index)
    {
        try
        {
            switch (my_index)
            {
                case 0:
                    return string.Format(StringTable.aca(1626850415), FlagTable114[my_bit[my_index]]);
                case 1:
                    return string.Format(StringTable.aca(1626850415), FlagTable115[my_bit[my_index]]);
                case 2:
                    var _tempBits = new System.Collections.BitArray(8);
                    _tempBits[0] = my_bit[2];
                    _tempBits[1] = my_bit[3];
                    _tempBits[7] = my_bit[9];

                    var _bits = new byte[1];
                    _tempBits.CopyTo(_bits, 0);

                    // The byte is packed from bits 2, 3 and 9 exactly as in DescribeCapabilityBit,
                    // and bit 0 chooses between the same two tables, so the short and long texts
                    // agree.
                    if (my_bit[0])
                        return string.Format(StringTable.aca(1626850415), ByteTable117[_bits[0]]);
                    else
                        return string.Format(StringTable.aca(1626850415), ByteTable118[_bits[0]]);
                case 4:
                    return string.Format(StringTable.aca(1626850415), FlagTable116[my_bit[my_index]]);
                case 5:
                    // No state value is formatted here; the bit being set is implied by the
                    // caller.
                    return string.Format(StringTable.aca(1626850415), BitFiveLabel);
                case 6:
                    return string.Format(StringTable.aca(1626850415), ApsdLabel);
                case 7:
                    return string.Format(StringTable.aca(1626850415), DsssOfdmLabel);
                case 8:
                    return string.Format(StringTable.aca(1626850415), BitEightLabel);
                case 10:
                    return string.Format(StringTable.aca(1626850415), ImmediateBlockAckLabel);
                case 11:
                    return string.Format(StringTable.aca(1626850415), BitElevenLabel);
                case 12:
                    return string.Format(StringTable.aca(1626850415), RadioMeasurementLabel);
                case 13:
                    return string.Format(StringTable.aca(1626850415), ShortSlotTimeLabel);
                case 14:
                    return string.Format(StringTable.aca(1626850415), HtInfoLabel);
                case 15:
                    return string.Format(StringTable.aca(1626850415), ExtendedCapabilitiesLabel);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        // Indexes without a case, such as 3 and 9, fall through to an empty string.
        return string.Empty;
    }

    /// <summary>
    /// Builds one bitmask row for each capability position: 0, 1, 2, 4 to 8 and 10 to 15, fourteen
    /// rows in all. Bits 3 and 9 have no row of their own.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildCapabilityBitNodes(this System.Collections.BitArray my_bits)
    {
        var list = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            // A null array gives an empty collection. An array shorter than 16 throws on indexing,
            // and the rows added up to that point are returned.
            if (my_bits != null)
            {
                // Each row pairs a bit pattern with its yes/no value and the long description from
                // DescribeCapabilityBit for the same index.
                list.Add(CreateBitmaskItem(CapabilityBit0Id, string.Format(StringTable.aca(1626755926), WlanHelpers.FormatYesNo(my_bits[0])), my_bits.DescribeCapabilityBit(0)));
                list.Add(CreateBitmaskItem(CapabilityBit1Id, string.Format(StringTable.aca(1626756018), WlanHelpers.FormatYesNo(my_bits[1])), my_bits.DescribeCapabilityBit(1)));
                // The index-2 row shows three values, bits 9, 3 and 2 in that order from high to
                // low. These are the bits that DescribeCapabilityBit packs into one byte.
                list.Add(CreateBitmaskItem(CapabilityBit2Id, string.Format(StringTable.aca(1626751579), WlanHelpers.FormatYesNo(my_bits[9]), WlanHelpers.FormatYesNo(my_bits[3]), WlanHelpers.FormatYesNo(my_bits[2])), my_bits.DescribeCapabilityBit(2)));
                list.Add(CreateBitmaskItem(CapabilityBit4Id, string.Format(StringTable.aca(1626756038), WlanHelpers.FormatYesNo(my_bits[4])), my_bits.DescribeCapabilityBit(4)));
                list.Add(CreateBitmaskItem(CapabilityBit5Id, string.Format(StringTable.aca(1626755618), WlanHelpers.FormatYesNo(my_bits[5])), my_bits.DescribeCapabilityBit(5)));
                list.Add(CreateBitmaskItem(CapabilityBit6Id, string.Format(StringTable.aca(1626755598), WlanHelpers.FormatYesNo(my_bits[6])), my_bits.DescribeCapabilityBit(6)));
                list.Add(CreateBitmaskItem(CapabilityBit7Id, string.Format(StringTable.aca(1626755690), WlanHelpers.FormatYesNo(my_bits[7])), my_bits.DescribeCapabilityBit(7)));
                list.Add(CreateBitmaskItem(CapabilityBit8Id, string.Format(StringTable.aca(1626755702), WlanHelpers.FormatYesNo(my_bits[8])), my_bits.DescribeCapabilityBit(8)));
                list.Add(CreateBitmaskItem(CapabilityBit10Id, string.Format(StringTable.aca(1626755561), WlanHelpers.FormatYesNo(my_bits[10])), my_bits.DescribeCapabilityBit(10)));
                list.Add(CreateBitmaskItem(CapabilityBit11Id, string.Format(StringTable.aca(1626755573), WlanHelpers.FormatYesNo(my_bits[11])), my_bits.DescribeCapabilityBit(11)));
                list.Add(CreateBitmaskItem(CapabilityBit12Id, string.Format(StringTable.aca(1626755537), WlanHelpers.FormatYesNo(my_bits[12])), my_bits.DescribeCapabilityBit(12)));
                list.Add(CreateBitmaskItem(CapabilityBit13Id, string.Format(StringTable.aca(1626755133), WlanHelpers.FormatYesNo(my_bits[13])), my_bits.DescribeCapabilityBit(13)));
                list.Add(CreateBitmaskItem(CapabilityBit14Id, string.Format(StringTable.aca(1626755097), WlanHelpers.FormatYesNo(my_bits[14])), my_bits.DescribeCapabilityBit(14)));
                list.Add(CreateBitmaskItem(CapabilityBit15Id, string.Format(StringTable.aca(1626755173), WlanHelpers.FormatYesNo(my_bits[15])), my_bits.DescribeCapabilityBit(15)));
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return list;
    }

    /// <summary>
    /// Builds the one-line summary for the capability node by collecting short texts and passing
    /// them to JoinStrings. A null array returns an empty string.
    /// </summary>
    public static string DescribeCapabilities(this System.Collections.BitArray my_bit)
    {
        try
        {
            if (my_bit != null)
            {
                var cap = new List<string>();
                // Only set bits contribute, so a beacon with bits 0 and 5 set yields just two
                // entries, plus the bit-4 entry added unconditionally below.
                if (my_bit[0]) cap.Add(DescribeCapabilityBitShort(my_bit, 0));
                if (my_bit[1]) cap.Add(DescribeCapabilityBitShort(my_bit, 1));
                // The index-2 entry is added only when bit 2 itself is set. If bits 3 or 9 are set
                // while bit 2 is clear, they do not appear in the summary.
                if (my_bit[2]) cap.Add(DescribeCapabilityBitShort(my_bit, 2));
                // Bit 4 is always included, whether set or clear, because its short text is a
                // looked-up state rather than just a label.
                cap.Add(DescribeCapabilityBitShort(my_bit, 4));
                if (my_bit[5]) cap.Add(DescribeCapabilityBitShort(my_bit, 5));
                if (my_bit[6]) cap.Add(DescribeCapabilityBitShort(my_bit, 6));
                if (my_bit[7]) cap.Add(DescribeCapabilityBitShort(my_bit, 7));
                if (my_bit[8]) cap.Add(DescribeCapabilityBitShort(my_bit, 8));
                if (my_bit[10]) cap.Add(DescribeCapabilityBitShort(my_bit, 10));
                if (my_bit[11]) cap.Add(DescribeCapabilityBitShort(my_bit, 11));
                if (my_bit[12]) cap.Add(DescribeCapabilityBitShort(my_bit, 12));
                if (my_bit[13]) cap.Add(DescribeCapabilityBitShort(my_bit, 13));
                if (my_bit[14]) cap.Add(DescribeCapabilityBitShort(my_bit, 14));
                if (my_bit[15]) cap.Add(DescribeCapabilityBitShort(my_bit, 15));

                // The list order follows bit index, so the summary reads from bit 0 upward.
                return JoinStrings(cap);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds one child node for each information element in the model and returns them in
    /// ascending element-number order.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BuildInformationElementNodes(this WiFi_Model my_wifi)
    {
        // Generate New Observable List
        var list = new ObservableCollection<TreeNodeViewModel>();
        // OrderBy is a stable sort, so repeated elements with the same number keep their received
        // order. Each number maps to one builder; 42 and 47 share ErpNode, and 45 and 255 also
        // receive the whole model. Any number without a mapping goes to CreateElement. A null
        // element list throws, and an empty collection is returned.
        try
        {
            // Loop Through the List of Information Elements form consumening wifi model
            foreach (var item in my_wifi.InformationElements.OrderBy(x => x.ItsNumber))
            {
                // Add the Information Element For the Found Wifi Model and IE Key Combonation
                if (item.ItsNumber == 0)
                    list.Add(BuildGenericElementNode(item));
                else if (item.ItsNumber == 1)
                    list.Add(BuildSupportedRatesNode(item));
                else if (item.ItsNumber == 3)
                    list.Add(BuildDsParameterNode(item));
                else if (item.ItsNumber == 5)
                    list.Add(BuildTimNode(item));
                else if (item.ItsNumber == 7)
                    list.Add(BuildCountryNode(item));
                else if (item.ItsNumber == 11)
                    list.Add(BuildElementNode(item));
                else if (item.ItsNumber == 32)
                    list.Add(ParsedElementNode(item));
                else if (item.ItsNumber == 35)
                    list.Add(TwoByteNode(item));
                else if (item.ItsNumber == 40)
                    list.Add(ShortFieldNode(item));
                else if (item.ItsNumber == 42)
                    list.Add(ErpNode(item));
                else if (item.ItsNumber == 47)
                    list.Add(ErpNode(item));
                else if (item.ItsNumber == 45)
                    list.Add(WiFiModelNode(my_wifi, item));
                else if (item.ItsNumber == 48)
                    list.Add(BuildRsnElementNode(item));
                else if (item.ItsNumber == 50)
                    list.Add(BuildExtendedSupportedRatesNode(item));
                else if (item.ItsNumber == 51)
                    list.Add(BuildByteListNode(item));
                else if (item.ItsNumber == 54)
                    list.Add(BuildMobilityDomainNode(item));
                else if (item.ItsNumber == 59)
                    list.Add(BuildDataPrefixNode(item));
                else if (item.ItsNumber == 60)
                    list.Add(ParseElement(item));
                else if (item.ItsNumber == 61)
                    list.Add(ParseHtOperationElement(item));
                else if (item.ItsNumber == 66)
                    list.Add(ParseElementWithData(item));
                else if (item.ItsNumber == 67)
                    list.Add(ParseElementWithFallback(item));
                else if (item.ItsNumber == 69)
                    list.Add(CreateElementNode(item));
                else if (item.ItsNumber == 70)
                    list.Add(CreateCapabilitiesNode(item));
                else if (item.ItsNumber == 71)
                    list.Add(BuildNestedElementNode(item));
                else if (item.ItsNumber == 72)
                    list.Add(BuildBitFieldNode(item));
                else if (item.ItsNumber == 74)
                    list.Add(BuildShortFieldsNode(item));
                else if (item.ItsNumber == 98)
                    list.Add(BuildAsciiNode(item));
                else if (item.ItsNumber == 107)
                    list.Add(BuildFrameNode(item));
                else if (item.ItsNumber == 108)
                    list.Add(BuildElementNode2(item));
                else if (item.ItsNumber == 113)
                    list.Add(BuildSecondElementNode(item));
                else if (item.ItsNumber == 114)
                    list.Add(BuildSsidNode(item));
                else if (item.ItsNumber == 127)
                    list.Add(BuildExtendedCapabilitiesNode(item));
                else if (item.ItsNumber == 133)
                    list.Add(BuildInformationElementNode(item));
                else if (item.ItsNumber == 191)
                    list.Add(BuildVhtCapabilitiesNode(item));
                else if (item.ItsNumber == 192)
                    list.Add(BuildVhtOperationNode(item));
                else if (item.ItsNumber == 193)
                    list.Add(BuildExtendedNode(item));
                else if (item.ItsNumber == 195)
                    list.Add(BuildPayloadNode(item));
                else if (item.ItsNumber == 199)
                    list.Add(CreateElementNode2(item));
                else if (item.ItsNumber == 255)
                    list.Add(CreateTaggedNode(my_wifi, item));
                else if (item.ItsNumber == 221)
                    list.Add(DecodeElement(item));
                else
                    list.Add(CreateElement(item));
            }
        }
        catch (Exception ex)
        {
            // An exception here stops the loop, and the nodes built so far are still returned.
            // Each builder also catches its own failures and returns an error node, so one bad
            // element usually does not end the loop.
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return list;
    }

    /// <summary>
    /// Description: Receives a InformationElement.. Gets the lenth from the IE.. then parse the IE to find a SSID
    /// </summary>        

    public static TreeNodeViewModel BuildGenericElementNode(this InformationElement my_ie)
    {
        // Handles element number 0. Its node shows the decoded text as Details and lists number,
        // length, the text and the raw bytes as children.
        try
        {
            // The element bytes are decoded as UTF-8, and every occurrence of a string-table value
            // is removed before the emptiness test below.
            var my_ssid = System.Text.Encoding.UTF8.GetString(my_ie.ItsData).Replace(StringTable.aca(1626851816), string.Empty);
            // If nothing is left after decoding, the user's hidden-SSID text from settings is
            // shown instead. This covers zero-length elements.
            my_ssid = (my_ssid != string.Empty) ? my_ssid : WinFiApp.GetSettingsHost().GetSettings().HiddenSsidsText;

            // Node IDs are offset from the element number, so element 0 gets ID 2001 and element 7
            // would get 2008. The builders in this class follow the same scheme.
            return new TreeNodeViewModel { ID = 2001 + my_ie.ItsNumber, IENumber = my_ie.ItsNumber, Length = my_ie.ItsLength, Name = LookupElementName(my_ie), Details = my_ssid, Children = new ObservableCollection<TreeNodeViewModel>() { CreateNumberItem(my_ie), CreateLengthItem(my_ie), new TreeNodeViewModel { IENumber = 0, IENumberVisibility = false, Name = StringTable.aca(1626751675), Length = 0, LengthVisibility = false, Details = my_ssid }, CreateBytesItem(my_ie.ItsData, StringTable.aca(1626755966)) }, LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        //Return an Error Reporting the String was not able to be Read in the IE
        return CreateErrorElement(my_ie, StringTable.aca(1626751671));
    }
    /// <summary>
    /// Parses the element into ieee80211_supported_rates, then uses the parsed object for both the
    /// one-line Details and the child rows. A parse failure returns an error node.
    /// </summary>
    public static TreeNodeViewModel BuildSupportedRatesNode(this InformationElement my_ie)
    {
        try
        {
            var my_supported_rates = new ieee80211_supported_rates(my_ie);
            return new TreeNodeViewModel { ID = 2001 + my_ie.ItsNumber, IENumber = my_ie.ItsNumber, Length = my_ie.ItsLength, Name = LookupElementName(my_ie), Details = my_supported_rates.DescribeSupportedRates(), Children = my_supported_rates.BuildSupportedRatesChildren(), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return CreateErrorElement(my_ie, StringTable.aca(1626751671));
    }

    /// <summary>
    /// Description: format supported rates field data and adds to observablecollection in treeview object
    /// </summary>        

    public static ObservableCollection<TreeNodeViewModel> BuildSupportedRatesChildren(this ieee80211_supported_rates my_list)
    {
        // Children follow the common layout: number, length, one row per parsed rate, then the raw
        // bytes last.
        var list = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            list.Add(CreateNumberItem(my_list.Information_Element));
            list.Add(CreateLengthItem(my_list.Information_Element));

            // Each rate gets its own row under the same name. An element with three rates produces
            // three rows between the length and byte rows.
            foreach (var _sr in my_list.rates)
            {
                list.Add(new TreeNodeViewModel { IENumber = 1, IENumberVisibility = false, Name = StringTable.aca(1626816241), Length = 0, LengthVisibility = false, Details = FormatSupportedRate(_sr) });
            }
            list.Add(CreateBytesItem(my_list.Information_Element.ItsData, StringTable.aca(1626755966)));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }

        return list;
    }

    /// <summary>
    /// Joins the formatted rates with a separator between entries and appends a suffix. For
    /// example, rates A and B give "A", separator, "B", suffix. With no rates, only the suffix is
    /// returned.
    /// </summary>
    public static string DescribeSupportedRates(this ieee80211_supported_rates my_list)
    {
        try
        {
            var list = string.Empty;

            foreach (var item in my_list.rates)
            {
                // The empty-string test keeps the separator off the front of the first rate.
                list += (list == string.Empty) ? FormatSupportedRate(item) : StringTable.aca(1626863249) + FormatSupportedRate(item);
            }
            return list + StringTable.aca(1626751721);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        // Reached if rates is null or formatting throws.
        return string.Empty;
    }

    /// <summary>
    /// Parses the element into ieee80211_ds_parameters. The Details line and the child rows both
    /// read CurrentChannel from that one parsed object.
    /// </summary>
    public static TreeNodeViewModel BuildDsParameterNode(this InformationElement my_ie)
    {
        try
        {
            var item1 = new ieee80211_ds_parameters(my_ie);
            return new TreeNodeViewModel { ID = 2001 + my_ie.ItsNumber, IENumber = my_ie.ItsNumber, Length = my_ie.ItsLength, Name = LookupElementName(my_ie), Details = item1.DescribeDsParameters(), Children = item1.BuildDsParameterChildren(), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return CreateErrorElement(my_ie, StringTable.aca(1626751671));
    }

    /// <summary>
    /// Description: format network paramaters field data and adds to observablecollection in treeview object
    /// </summary>        

    public static ObservableCollection<TreeNodeViewModel> BuildDsParameterChildren(this ieee80211_ds_parameters my_list)
    {
        var list = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            list.Add(CreateNumberItem(my_list.Information_Element));
            list.Add(CreateLengthItem(my_list.Information_Element));
            // The channel row carries IENumber 3 to match this element's number, but its number
            // and length columns are hidden.
            list.Add(new TreeNodeViewModel { IENumber = 3, IENumberVisibility = false, Name = StringTable.aca(1626751736), Length = 0, LengthVisibility = false, Details = my_list.DescribeDsChannel() });
            list.Add(CreateBytesItem(my_list.Information_Element.ItsData, StringTable.aca(1626755966)));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return list;
    }

    /// <summary>
    /// Description: format currentchannel field data in string format
    /// </summary>        

    public static string DescribeDsParameters(this ieee80211_ds_parameters my_list)
    {
        try
        {
            // The channel number is appended to a fixed prefix from the string table, while
            // DescribeDsChannel below returns the bare number for the child row.
            return StringTable.aca(1626751681) + my_list.CurrentChannel;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Description: format currentchannel field data in string format
    /// </summary>
    /// <since>5.30.2019</since>        

    public static string DescribeDsChannel(this ieee80211_ds_parameters my_list)
    {
        try
        {
            // Concatenating with string.Empty turns the channel value into text without a format
            // string.
            return my_list.CurrentChannel + string.Empty;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Describes the TIM bitmap-control byte. Index 0 gives the value of bit 0. Index 1 gives bits
    /// 1 to 7 packed as one byte, which is shown in hex. Other indexes return an empty string.
    /// </summary>
    public static string DescribeBitmapByte(this System.Collections.BitArray my_bits, int my_bit)
    {
        try
        {
            switch (my_bit)
            {
                case 0:
                    return string.Format(StringTable.aca(1626751815), BitValueLabel, my_bits[my_bit]);
                case 1:
                    // Bits 1 to 7 move down one position to entries 0 to 6, which is the same as
                    // shifting the control byte right by one. For example, a control byte of 0x05
                    // (bits 0 and 2 set) gives 0x02.
                    var _tempBits = new System.Collections.BitArray(8);
                    _tempBits[0] = my_bits[my_bit];
                    _tempBits[1] = my_bits[(my_bit + 1)];
                    _tempBits[2] = my_bits[(my_bit + 2)];
                    _tempBits[3] = my_bits[(my_bit + 3)];
                    _tempBits[4] = my_bits[(my_bit + 4)];
                    _tempBits[5] = my_bits[(my_bit + 5)];
                    _tempBits[6] = my_bits[(my_bit + 6)];
                    // my_bits must hold at least eight entries; a shorter array throws, and an
                    // empty string is returned.
                    var _Bits = new byte[1];
                    _tempBits.CopyTo(_Bits, 0);
                    return string.Format(StringTable.aca(1626751815), BitmapByteLabel, WlanHelpers.ToHexString(_Bits));
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Description:  format tim field data and adds to observablecollection in treeview object
    /// </summary>        

    public static TreeNodeViewModel BuildTimNode(this InformationElement my_ie)
    {
        try
        {
            // Parses the element into ieee80211_tim. The Details line summarises bitmap-control
            // bits 0 and 1, and the children give the full breakdown.
            var my_ie_tim = new ieee80211_tim(my_ie);
            return new TreeNodeViewModel { ID = 2001 + my_ie.ItsNumber, IENumber = my_ie.ItsNumber, Length = my_ie.ItsLength, Name = LookupElementName(my_ie), Details = my_ie_tim.DescribeTimBitmap(), Children = my_ie_tim.BuildTimChildren(), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return CreateErrorElement(my_ie, StringTable.aca(1626751671));
    }

    public static ObservableCollection<TreeNodeViewModel> BuildTimChildren(this ieee80211_tim my_list)
    {
        var list = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            list.Add(CreateNumberItem(my_list.Information_Element));
            list.Add(CreateLengthItem(my_list.Information_Element));
            // The DTIM count and period rows use ID 0 and show the raw numbers as text.
            list.Add(CreateItem(0, DtimCountLabel, my_list.DTIMCount + string.Empty));
            list.Add(CreateItem(0, DtimPeriodLabel, my_list.DTIMPeriod + string.Empty));
            // The bitmap-control row shows the hex of the element's full data. It has two bitmask
            // children: bit 0 alone, and bits 7 down to 1 listed high to low with their packed
            // value from DescribeBitmapByte.
            list.Add(new TreeNodeViewModel()
            {
                ID = TimNodeId,
                Name = Text123,
                Details = WlanHelpers.ToHexString(my_list.Information_Element.ItsData),
                Children = new ObservableCollection<TreeNodeViewModel>()
                    {
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626786656), WlanHelpers.FormatYesNo(my_list.ieee80211_tim_bitmap_control.Bits[0])), my_list.ieee80211_tim_bitmap_control.Bits.DescribeBitmapByte(0)),
                        CreateBitmaskItem(0, string.Format(StringTable.aca(1626751273), WlanHelpers.FormatYesNo(my_list.ieee80211_tim_bitmap_control.Bits[7]), WlanHelpers.FormatYesNo(my_list.ieee80211_tim_bitmap_control.Bits[6]), WlanHelpers.FormatYesNo(my_list.ieee80211_tim_bitmap_control.Bits[5]), WlanHelpers.FormatYesNo(my_list.ieee80211_tim_bitmap_control.Bits[4]), WlanHelpers.FormatYesNo(my_list.ieee80211_tim_bitmap_control.Bits[3]), WlanHelpers.FormatYesNo(my_list.ieee80211_tim_bitmap_control.Bits[2]), WlanHelpers.FormatYesNo(my_list.ieee80211_tim_bitmap_control.Bits[1])), my_list.ieee80211_tim_bitmap_control.Bits.DescribeBitmapByte(1))
                    },
                IENumberVisibility = false,
                LengthVisibility = false
            });
            // The partial virtual bitmap row shows the result of BitsToFirstByte over positions 0
            // to 7, converted to text.
            list.Add(CreateItem(0, PartialBitmapLabel, WlanHelpers.BitsToFirstByte(my_list.PartialVirtualBitmap, 0, 7) + string.Empty));
            list.Add(CreateBytesItem(my_list.Information_Element.ItsData, StringTable.aca(1626755966)));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return list;
    }

    /// <summary>
    /// Each of bitmap-control bits 0 and 1 is rendered as one of two fixed strings and placed into
    /// one format string, in that order.
    /// </summary>
    public static string DescribeTimBitmap(this ieee80211_tim my_list)
    {
        try
        {
            return string.Format(StringTable.aca(1626751287), my_list.ieee80211_tim_bitmap_control.Bits[0] ? StringTable.aca(1626849227) : StringTable.aca(1626849267), my_list.ieee80211_tim_bitmap_control.Bits[1] ? StringTable.aca(1626849227) : StringTable.aca(1626849267));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Description: Receives a InformationElement.. Gets the lenth from the IE.. then parse the IE to find a Country Field
    /// </summary>        

    public static TreeNodeViewModel BuildCountryNode(this InformationElement my_ie)
    {
        try
        {
            // The country element is parsed first; a parse failure is caught, and an error node is
            // returned instead.
            var itsie = new ieee80211_country(my_ie);

            // CountryInfoText supplies the Details line and CountryTree the children, both from
            // the same parsed object.
            return new TreeNodeViewModel { ID = 2001 + my_ie.ItsNumber, IENumber = my_ie.ItsNumber, Length = my_ie.ItsLength, Name = LookupElementName(my_ie), Details = CountryInfoText(itsie), Children = CountryTree(itsie), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ElementTreeBuilder.LogSource, WinFiApp.GetCallerName(), ex);
        }
        //Return an Error Reporting the String was not able to be Read in the IE
        return CreateErrorElement(my_ie, StringTable.aca(1626751671));
    }
}
