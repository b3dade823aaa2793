/*
 * Turns parsed wireless information elements (country, BSS load, ERP, two-byte, short-field,
 * wrapped-value and HT-style model data) into one-line summary text and `TreeNodeViewModel` trees
 * for display. Most element kinds use a trio of methods: a node builder fills in ID, element
 * number, length and name, then calls a details-text method for the summary and a children method
 * for the expanded rows. Each children list follows one pattern: element number row, length row,
 * one row per decoded field, and the raw data bytes row last. Every method catches its own
 * exceptions, logs them with the caller's name, and returns an error node, an empty or fallback
 * string, or the rows built so far. As a result, one malformed element degrades only its own node
 * and the rest of the tree still builds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WinFi;
using static Spectrum.Views.WinFiApp;

public static partial class ElementTreeBuilder
{
    /// <summary>
    /// Builds the flat summary for a country element: country string and environment, padding only
    /// when non-zero, then one entry per triplet. The parts are joined by `JoinStrings`. The
    /// triplet formatting here is duplicated in `CountryTree`, so both places must change together.
    /// </summary>
    public static string CountryInfoText(CountryElements.ieee80211_country country)
    {
        try
        {
            List<string> parts = new List<string>();
            parts.Add(string.Format(StringTable.Get(1626756781), country.CountryString, StringTable.Get(1626845920), country.Environment));
            // Padding is shown only when it is greater than zero, so a zero pad adds no entry.
            if (country.Padding > 0)
            {
                parts.Add(string.Format(StringTable.Get(1626751815), StringTable.Get(1626751250), country.Padding.ToString()));
            }
            // A null triplet list is skipped and yields a summary with only the header and any
            // padding.
            if (country.Triplets != null)
            {
                foreach (CountryElements.Triplet triplet in country.Triplets)
                {
                    // A triplet covering more than one channel is shown as a first-to-last range.
                    // A single-channel triplet uses the shorter format in the else branch.
                    if (triplet.GetChannelCount() > 1)
                    {
                        // The step between channels is 1 when the first channel is at most 14,
                        // otherwise 4. For example, first 1 with count 11 gives 1+10*1 = 11, and
                        // first 36 with count 4 gives 36+3*4 = 48. As an `int?`, lastChannel
                        // prints as empty text if it has no value.
                        int? lastChannel = triplet.GetFirstChannel() + (triplet.GetChannelCount() - 1) * (triplet.GetFirstChannel() <= 14 ? 1 : 4);
                        parts.Add(string.Format(StringTable.Get(1626751328), StringTable.Get(1626839964), triplet.GetFirstChannel().ToString(), lastChannel.ToString(), StringTable.Get(1626845920), triplet.GetMaxTransmitPower().ToString()));
                    }
                    else
                    {
                        parts.Add(string.Format(StringTable.Get(1626751308), StringTable.Get(1626839964), triplet.GetFirstChannel().ToString(), StringTable.Get(1626845920), triplet.GetMaxTransmitPower().ToString()));
                    }
                }
            }
            return JoinStrings(parts);
        }
        catch (Exception ex)
        {
            // On any failure the summary falls back to an empty string after logging.
            LogException(LogSource, GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds the expandable rows for a country element. Padding and each triplet get their own
    /// rows, and each triplet row carries the same summary text that `CountryInfoText` produces
    /// plus four child rows. If an exception occurs, the rows added before it are still returned.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> CountryTree(CountryElements.ieee80211_country country)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            items.Add(CreateNumberItem(country.Information_Element));
            items.Add(CreateLengthItem(country.Information_Element));
            items.Add(CreateItem(0, StringTable.Get(1626751316), country.CountryString));
            items.Add(CreateItem(0, StringTable.Get(1626751392), country.Environment));
            if (country.Padding > 0)
            {
                items.Add(CreateItem(0, StringTable.Get(1626751413), country.Padding.ToString()));
            }
            if (country.Triplets != null)
            {
                // The counter is incremented before use, so triplet node IDs start at
                // TripletIdBase + 1 and stay distinct within one element.
                int index = 0;
                foreach (CountryElements.Triplet triplet in country.Triplets)
                {
                    string details;
                    if (triplet.GetChannelCount() > 1)
                    {
                        // Same range rule as in `CountryInfoText`: step 1 for first channels up to
                        // 14, step 4 above. For example, first 100 with count 5 gives 116.
                        int? lastChannel = triplet.GetFirstChannel() + (triplet.GetChannelCount() - 1) * (triplet.GetFirstChannel() <= 14 ? 1 : 4);
                        details = string.Format(StringTable.Get(1626751328), StringTable.Get(1626839964), triplet.GetFirstChannel().ToString(), lastChannel.ToString(), StringTable.Get(1626845920), triplet.GetMaxTransmitPower().ToString());
                    }
                    else
                    {
                        details = string.Format(StringTable.Get(1626751308), StringTable.Get(1626839964), triplet.GetFirstChannel().ToString(), StringTable.Get(1626845920), triplet.GetMaxTransmitPower().ToString());
                    }

                    index++;
                    TreeNodeViewModel node = new TreeNodeViewModel() { ID = TripletIdBase + index, Name = StringTable.Get(1626751362), Details = details };
                    ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
                    children.Add(CreateItem(0, StringTable.Get(1626751382), triplet.GetFirstChannel().ToString()));
                    children.Add(CreateItem(0, StringTable.Get(1626751474), triplet.GetChannelCount().ToString()));
                    children.Add(CreateItem(0, StringTable.Get(1626751452), triplet.GetMaxTransmitPower().ToString() + StringTable.Get(1626818742)));
                    children.Add(CreateBytesItem(triplet.Bytes, StringTable.Get(1626755966)));
                    node.Children = children;
                    // Triplet nodes are sub-rows, not elements, so the element-number and length
                    // columns are hidden for them.
                    node.IENumberVisibility = false;
                    node.LengthVisibility = false;
                    items.Add(node);
                }
            }

            // The raw bytes row is added after all triplets so it stays last, matching the other
            // children lists.
            items.Add(CreateBytesItem(country.Information_Element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return items;
    }

    /// <summary>
    /// Chooses the BSS load layout purely from the element's data length: 4 goes to
    /// `BssLoadElementNode` and 5 to `ExtendedBssLoadNode`. Any other length, or an exception,
    /// produces the error element.
    /// </summary>
    public static TreeNodeViewModel BuildElementNode(InformationElements.InformationElement element)
    {
        try
        {
            if (element.ItsLength == 4)
            {
                return BssLoadElementNode(element);
            }
            if (element.ItsLength == 5)
            {
                return ExtendedBssLoadNode(element);
            }
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return CreateErrorElement(element, StringTable.Get(1626751671));
    }

    /// <summary>
    /// Wraps the element in `ieee80211_bssload` and builds the node. The ID is 2001 plus the
    /// element number, so element 11 gives ID 2012; the same offset is used by every node builder
    /// in this file.
    /// </summary>
    public static TreeNodeViewModel BssLoadElementNode(InformationElements.InformationElement element)
    {
        try
        {
            BssLoadElements.ieee80211_bssload load = new BssLoadElements.ieee80211_bssload(element);
            return new TreeNodeViewModel() { ID = 2001 + element.ItsNumber, IENumber = element.ItsNumber, Length = element.ItsLength, Name = LookupElementName(element), Details = BssLoadDetailsText(load), Children = BssLoadChildren(load), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return CreateErrorElement(element, StringTable.Get(1626751671));
    }

    /// <summary>
    /// Rows are version, station count, channel utilization and available admission capacity, each
    /// taken straight from the parsed load object, followed by the raw bytes.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> BssLoadChildren(BssLoadElements.ieee80211_bssload load)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            items.Add(CreateNumberItem(load.Information_Element));
            items.Add(CreateLengthItem(load.Information_Element));
            items.Add(CreateItem(0, Text129, load.Version.ToString()));
            items.Add(CreateItem(0, StationCountLabel, load.StationCount.ToString()));
            items.Add(CreateItem(0, ChannelUtilizationLabel, load.ChannelUtilization.ToString()));
            items.Add(CreateItem(0, AdmissionCapacityLabel, load.AvailableAdmissionCapacity.ToString()));
            items.Add(CreateBytesItem(load.Information_Element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return items;
    }

    /// <summary>
    /// The first part is a title string; the other four are label/value pairs using one shared pair
    /// format. On failure, only the title string is returned, so the summary is never empty.
    /// </summary>
    public static string BssLoadDetailsText(BssLoadElements.ieee80211_bssload load)
    {
        try
        {
            List<string> parts = new List<string>();
            parts.Add(string.Format(StringTable.Get(1626850415), StringTable.Get(1626751024)));
            parts.Add(string.Format(StringTable.Get(1626751815), Text129, load.Version.ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), StationCountLabel, load.StationCount.ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), ChannelUtilizationLabel, load.ChannelUtilization.ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), AdmissionCapacityLabel, load.AvailableAdmissionCapacity.ToString()));
            return JoinStrings(parts);
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return StringTable.Get(1626751024);
    }

    /// <summary>
    /// Uses the same `ieee80211_bssload` parser as the 4-byte case, but the details and children
    /// methods format utilization and capacity differently.
    /// </summary>
    public static TreeNodeViewModel ExtendedBssLoadNode(InformationElements.InformationElement element)
    {
        try
        {
            BssLoadElements.ieee80211_bssload load = new BssLoadElements.ieee80211_bssload(element);
            return new TreeNodeViewModel() { ID = 2001 + element.ItsNumber, IENumber = element.ItsNumber, Length = element.ItsLength, Name = LookupElementName(element), Details = ExtendedBssLoadDetails(load), Children = ExtendedBssLoadChildren(load), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return CreateErrorElement(element, StringTable.Get(1626751671));
    }

    /// <summary>
    /// Unlike `BssLoadChildren`, this layout shows the raw data byte at index 2 next to the parsed
    /// channel utilization. It also shows the admission capacity both as parsed and multiplied by
    /// 32.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> ExtendedBssLoadChildren(BssLoadElements.ieee80211_bssload load)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            items.Add(CreateNumberItem(load.Information_Element));
            items.Add(CreateLengthItem(load.Information_Element));
            items.Add(CreateItem(0, Text129, load.Version.ToString()));
            items.Add(CreateItem(0, StationCountLabel, load.StationCount.ToString()));
            // Reading `ItsData[2]` requires at least three data bytes. A shorter array throws, and
            // only the rows added so far are returned.
            items.Add(CreateItem(0, ChannelUtilizationLabel, string.Format(StringTable.Get(1626750999), load.Information_Element.ItsData[2].ToString(), load.ChannelUtilization.ToString())));
            // This is a lifted nullable multiply. For example, a capacity of 100 gives 3200, and a
            // null capacity gives null, which prints as empty text.
            uint? capacity = load.AvailableAdmissionCapacity * 32u;
            items.Add(CreateItem(0, AdmissionCapacityLabel, string.Format(StringTable.Get(1626751078), load.AvailableAdmissionCapacity.ToString(), capacity.ToString())));
            items.Add(CreateBytesItem(load.Information_Element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return items;
    }

    /// <summary>
    /// Mirrors `ExtendedBssLoadChildren` in summary form, with its own title string. That title
    /// alone is returned if formatting fails.
    /// </summary>
    public static string ExtendedBssLoadDetails(BssLoadElements.ieee80211_bssload load)
    {
        try
        {
            List<string> parts = new List<string>();
            parts.Add(string.Format(StringTable.Get(1626850415), StringTable.Get(1626751053)));
            parts.Add(string.Format(StringTable.Get(1626751815), Text129, load.Version.ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), StationCountLabel, load.StationCount.ToString()));
            parts.Add(string.Format(StringTable.Get(1626751815), ChannelUtilizationLabel, string.Format(StringTable.Get(1626750999), load.Information_Element.ItsData[2].ToString(), load.ChannelUtilization.ToString())));
            // Same ×32 derivation as in the children rows, so the summary and the expanded rows
            // show matching numbers.
            uint? capacity = load.AvailableAdmissionCapacity * 32u;
            parts.Add(string.Format(StringTable.Get(1626751815), AdmissionCapacityLabel, string.Format(StringTable.Get(1626751078), load.AvailableAdmissionCapacity.ToString(), capacity.ToString())));
            return JoinStrings(parts);
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return StringTable.Get(1626751053);
    }

    /// <summary>
    /// For elements decoded through `InformationWrapper`: the summary is the extended label, a
    /// separator and `GetValue()`. The same value appears again as a child row through
    /// `ParsedElementChildren`.
    /// </summary>
    public static TreeNodeViewModel ParsedElementNode(InformationElements.InformationElement element)
    {
        try
        {
            InformationWrappers.InformationWrapper wrapper = new InformationWrappers.InformationWrapper(element);
            TreeNodeViewModel node = new TreeNodeViewModel() { ID = 2001 + element.ItsNumber, IENumber = element.ItsNumber, Length = element.ItsLength, Name = LookupElementName(element) };
            node.Details = ExtendedLabel + StringTable.Get(1626857088) + wrapper.GetValue().ToString();
            node.Children = ParsedElementChildren(wrapper);
            node.LengthVisibility = true;
            node.IENumberVisibility = true;
            return node;
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return CreateErrorElement(element, StringTable.Get(1626751671));
    }

    /// <summary>
    /// `wrapper.Element` supplies the number, length and raw bytes. Only the single wrapped value
    /// is decoded into its own row.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> ParsedElementChildren(InformationWrappers.InformationWrapper wrapper)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            items.Add(CreateNumberItem(wrapper.Element));
            items.Add(CreateLengthItem(wrapper.Element));
            items.Add(CreateItem(0, ExtendedLabel, wrapper.GetValue().ToString()));
            items.Add(CreateBytesItem(wrapper.Element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return items;
    }

    /// <summary>
    /// For elements whose first two data bytes are shown as separate values. Both the summary and
    /// the rows read `ItsData[0]` and `ItsData[1]`, so fewer than two bytes leads to the
    /// logged-error path.
    /// </summary>
    public static TreeNodeViewModel TwoByteNode(InformationElements.InformationElement element)
    {
        try
        {
            return new TreeNodeViewModel() { ID = 2001 + element.ItsNumber, IENumber = element.ItsNumber, Length = element.ItsLength, Name = LookupElementName(element), Details = TwoByteDetails(element), Children = TwoByteChildren(element), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return CreateErrorElement(element, StringTable.Get(1626751671));
    }

    public static ObservableCollection<TreeNodeViewModel> TwoByteChildren(InformationElements.InformationElement element)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            items.Add(CreateNumberItem(element));
            items.Add(CreateLengthItem(element));
            items.Add(CreateItem(0, FirstByteLabel, element.ItsData[0].ToString()));
            items.Add(CreateItem(0, SecondByteLabel, element.ItsData[1].ToString()));
            items.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return items;
    }

    /// <summary>
    /// Builds "label, separator, value" for each byte, joined by a second separator string. Returns
    /// empty text if either byte is missing.
    /// </summary>
    public static string TwoByteDetails(InformationElements.InformationElement element)
    {
        try
        {
            return FirstByteLabel + StringTable.Get(1626857088) + element.ItsData[0].ToString() + StringTable.Get(1626863249) + SecondByteLabel + StringTable.Get(1626857088) + element.ItsData[1].ToString();
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// For elements laid out as two single bytes followed by two 16-bit signed fields. At least six
    /// data bytes are needed for every field to decode.
    /// </summary>
    public static TreeNodeViewModel ShortFieldNode(InformationElements.InformationElement element)
    {
        try
        {
            return new TreeNodeViewModel() { ID = 2001 + element.ItsNumber, IENumber = element.ItsNumber, Length = element.ItsLength, Name = LookupElementName(element), Details = ShortFieldDetails(element), Children = ShortFieldChildren(element), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return CreateErrorElement(element, StringTable.Get(1626751671));
    }

    public static ObservableCollection<TreeNodeViewModel> ShortFieldChildren(InformationElements.InformationElement element)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            items.Add(CreateNumberItem(element));
            items.Add(CreateLengthItem(element));
            items.Add(CreateItem(0, ShortFieldOneLabel, element.ItsData[0].ToString()));
            items.Add(CreateItem(0, ShortFieldTwoLabel, element.ItsData[1].ToString()));
            // `SliceBytes` takes bytes 2–3, and `BitConverter.ToInt16` reads them in the machine's
            // byte order. On a little-endian machine, bytes 0x10 0x00 give 16 and 0xFF 0xFF give
            // -1.
            items.Add(CreateItem(0, ShortFieldThreeLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 2, 2), 0).ToString()));
            items.Add(CreateItem(0, ShortFieldFourLabel, BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 4, 2), 0).ToString()));
            items.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return items;
    }

    /// <summary>
    /// Produces the same four values as `ShortFieldChildren`, passed in one object array to a
    /// single eight-placeholder format string in label/value order.
    /// </summary>
    public static string ShortFieldDetails(InformationElements.InformationElement element)
    {
        try
        {
            object[] values = new object[8];
            values[0] = ShortFieldOneLabel;
            values[1] = element.ItsData[0].ToString();
            values[2] = ShortFieldTwoLabel;
            values[3] = element.ItsData[1].ToString();
            values[4] = ShortFieldThreeLabel;
            values[5] = BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 2, 2), 0).ToString();
            values[6] = ShortFieldFourLabel;
            values[7] = BitConverter.ToInt16(WlanHelpers.SliceBytes(element.ItsData, 4, 2), 0).ToString();
            return string.Format(StringTable.Get(1626751063), values);
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the label and yes/no text for one ERP flag. Indexes 0–2 are single flags. Index 3
    /// stands for the remaining bits 3–7 as one hex byte. Any other index returns empty text.
    /// </summary>
    public static string BitFlagText(BitArray bits, int index)
    {
        try
        {
            switch (index)
            {
                case 0:
                    return string.Format(StringTable.Get(1626751815), NonErpPresentLabel, LookupTables.BoolNames[bits[index]]);
                case 1:
                    return string.Format(StringTable.Get(1626751815), Text143, LookupTables.BoolNames[bits[index]]);
                case 2:
                    return string.Format(StringTable.Get(1626751815), BarkerPreambleLabel, LookupTables.BoolNames[bits[index]]);
                case 3:
                    // Bits 3..7 are copied into positions 0..4 of a fresh 8-bit array. `CopyTo`
                    // puts bit 0 in the low-order bit of the byte, so flags 3 and 5 set give the
                    // value 0x05. The source needs at least eight bits, or the index throws and
                    // empty text is returned.
                    BitArray reserved = new BitArray(8);
                    reserved[0] = bits[index];
                    reserved[1] = bits[index + 1];
                    reserved[2] = bits[index + 2];
                    reserved[3] = bits[index + 3];
                    reserved[4] = bits[index + 4];
                    byte[] value = new byte[1];
                    reserved.CopyTo(value, 0);
                    return string.Format(StringTable.Get(1626751815), ReservedOctetLabel, WlanHelpers.ToHexString(value));
            }
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return string.Empty;
    }

    /// <summary>
    /// The summary lists the names of whichever of the first three ERP flags are set, or a fixed
    /// string when none are. Bits 3–7 never affect the summary.
    /// </summary>
    public static TreeNodeViewModel ErpNode(InformationElements.InformationElement element)
    {
        try
        {
            ErpElements.ieee80211_erp_information erp = new ErpElements.ieee80211_erp_information(element);
            string details = string.Empty;
            BitArray flags = erp.ieee80211_erp_parameters.Bits;
            // This all-clear test must come first. Otherwise the summary would stay empty for an
            // element with no flags set.
            if (!flags[0] && !flags[1] && !flags[2])
            {
                details = StringTable.Get(1626751106);
            }
            else
            {
                if (flags[0])
                {
                    details = NonErpPresentLabel;
                }
                if (flags[1])
                {
                    // The separator is added only when an earlier name is already present, so set
                    // flags 1 and 2 read as the name for flag 1, separator, name for flag 2, with
                    // no leading separator.
                    details += details == string.Empty ? Text143 : StringTable.Get(1626751124) + Text143;
                }
                if (flags[2])
                {
                    details += details == string.Empty ? BarkerPreambleLabel : StringTable.Get(1626751124) + BarkerPreambleLabel;
                }
            }

            return new TreeNodeViewModel() { ID = 2001 + element.ItsNumber, IENumber = element.ItsNumber, Length = element.ItsLength, Name = LookupElementName(element), Details = details, Children = ErpChildren(erp), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return CreateErrorElement(element, StringTable.Get(1626751671));
    }

    /// <summary>
    /// Groups the ERP flags under one parameters node. That node's summary is the hex of the whole
    /// data. Its four bitmask rows are flags 0, 1, 2 and the combined bits 3–7.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> ErpChildren(ErpElements.ieee80211_erp_information erp)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            items.Add(CreateNumberItem(erp.Information_Element));
            items.Add(CreateLengthItem(erp.Information_Element));
            TreeNodeViewModel parameters = new TreeNodeViewModel();
            parameters.ID = ErpId;
            parameters.IENumber = 3;
            parameters.Name = ErpName;
            parameters.Details = WlanHelpers.ToHexString(erp.Information_Element.ItsData);
            BitArray flags = erp.ieee80211_erp_parameters.Bits;
            ObservableCollection<TreeNodeViewModel> children = new ObservableCollection<TreeNodeViewModel>();
            children.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(1626786656), WlanHelpers.FormatYesNo(flags[0])), BitFlagText(flags, 0)));
            children.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(1626786674), WlanHelpers.FormatYesNo(flags[1])), BitFlagText(flags, 1)));
            children.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(1626786628), WlanHelpers.FormatYesNo(flags[2])), BitFlagText(flags, 2)));
            // The remaining bits are passed from 7 down to 3, so the format string lists the
            // highest bit first. The detail column comes from `BitFlagText` index 3, which packs
            // those bits into one byte.
            children.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(1626751200), new object[] { WlanHelpers.FormatYesNo(flags[7]), WlanHelpers.FormatYesNo(flags[6]), WlanHelpers.FormatYesNo(flags[5]), WlanHelpers.FormatYesNo(flags[4]), WlanHelpers.FormatYesNo(flags[3]) }), BitFlagText(flags, 3)));
            parameters.Children = children;
            // As with triplet nodes, this is a sub-row, so the element-number and length columns
            // are hidden.
            parameters.IENumberVisibility = false;
            parameters.LengthVisibility = false;
            items.Add(parameters);
            items.Add(CreateBytesItem(erp.Information_Element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return items;
    }

    /// <summary>
    /// Combines two sources: the raw element supplies number, length, name, hex summary and the
    /// section summaries. The `WiFi_Model` supplies the decoded values for every section's child
    /// rows.
    /// </summary>
    public static TreeNodeViewModel WiFiModelNode(WiFi_Model model, InformationElements.InformationElement element)
    {
        try
        {
            return new TreeNodeViewModel() { ID = 2001 + element.ItsNumber, IENumber = element.ItsNumber, Length = element.ItsLength, Name = LookupElementName(element), Details = WiFiModelDetails(element), Children = WiFiModelChildren(model, element), LengthVisibility = true, IENumberVisibility = true };
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return CreateErrorElement(element, StringTable.Get(1626751671));
    }

    /// <summary>
    /// Builds six fixed section nodes between the number/length rows and the raw bytes. Each
    /// section takes its children from the model, and four of the six take their summary text from
    /// the raw element. If any part of the model path throws, the remaining sections are not added.
    /// </summary>
    public static ObservableCollection<TreeNodeViewModel> WiFiModelChildren(WiFi_Model model, InformationElements.InformationElement element)
    {
        ObservableCollection<TreeNodeViewModel> items = new ObservableCollection<TreeNodeViewModel>();
        try
        {
            items.Add(CreateNumberItem(element));
            items.Add(CreateLengthItem(element));
            items.Add(new TreeNodeViewModel() { ID = FirstSectionId, Name = FirstSectionName, Details = DescribeHtCapabilities(element), Children = BuildHtCapabilityItems(model), IENumberVisibility = false, LengthVisibility = false });
            items.Add(new TreeNodeViewModel() { ID = SecondSectionId, Name = SecondSectionName, Details = DescribeAmpdu(element), Children = BuildAmpduItems(model), IENumberVisibility = false, LengthVisibility = false });
            // The MCS set rows are built from the model's HT capabilities. The text passed with
            // them is the model's stream count followed by a suffix string.
            items.Add(new TreeNodeViewModel() { ID = McsSetId, Name = McsSetName, Details = StringTable.Get(1626751178), Children = BuildTopLevelItems(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_mcs_set, model.Streams.ToString() + StringTable.Get(1626751192)), IENumberVisibility = false, LengthVisibility = false });
            items.Add(new TreeNodeViewModel() { ID = FourthSectionId, Name = FourthSectionName, Details = DescribeExtendedCapabilities(element), Children = BuildExtendedCapabilityItems(model), IENumberVisibility = false, LengthVisibility = false });
            // This section has no summary text. Its rows come from the beaming capability bits,
            // passed to `BuildMcsSetItems`.
            items.Add(new TreeNodeViewModel() { ID = BeamingId, Name = BeamingName, Details = string.Empty, Children = BuildMcsSetItems(model.IeSettings.ieee80211_ht_capabilities.ieee80211_ht_capabilities_transform_beaming_capabilities.Bits), IENumberVisibility = false, LengthVisibility = false });
            items.Add(new TreeNodeViewModel() { ID = LastSectionId, Name = LastSectionName, Details = string.Empty, Children = BuildAselCapabilityNodes(model), IENumberVisibility = false, LengthVisibility = false });
            items.Add(CreateBytesItem(element.ItsData, StringTable.Get(1626755966)));
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return items;
    }

    /// <summary>
    /// The summary is the element's whole data rendered as hex through `BytesToHexString`, and it
    /// is empty text if that fails.
    /// </summary>
    public static string WiFiModelDetails(InformationElements.InformationElement element)
    {
        try
        {
            return BytesToHexString(element.ItsData);
        }
        catch (Exception ex)
        {
            LogException(LogSource, GetCallerName(), ex);
        }
        return string.Empty;
    }
}
