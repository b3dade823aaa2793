/*
 * Turns an HE Capabilities information element into a node for the element tree view.
 * BuildHeCapabilityNode reads the parsed MAC, PHY and PPE threshold sections from the model's IE
 * settings and turns each into a description string. It hands those strings to
 * BuildHeCapabilityNodes to add the child rows, and it also joins them into the parent node's
 * Details. The Read* helpers render an element's payload as hex. The Format* helpers build
 * per-byte label text from a flag and a zero-based byte index. Every method catches its own
 * exceptions, logs them under LogSource with the caller's name, and returns an empty string or an
 * error node.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using Spectrum.Views;
using WinFi;

public static partial class ElementTreeBuilder
{
    #region Internal methods

    /// <summary>
    /// Returns the element's ItsData payload as hex text through BytesToHexString; byteIndex plays
    /// no part in the result.
    /// </summary>
    public static string ReadElementText(InformationElements.InformationElement informationElement, int byteIndex)
    {
        try
        {
            return BytesToHexString(informationElement.ItsData);
        }
        catch (Exception ex)
        {
            // A failure here, for example a null element, is logged with the caller's name, and
            // the method returns an empty string so that building the tree can go on.
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            string result = String.Empty;
            return result;
        }
    }

    public static string ReadBitArrayText(BitArray information, int byteIndex)
    {
        try
        {
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return String.Empty;
    }

    public static void AppendElementItems(InformationElements.InformationElement informationElement, int byteIndex, ref ObservableCollection<TreeNodeViewModel> parentChildren)
    {
        try
        {
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Produces the same hex rendering of ItsData as ReadElementText, with the same empty-string
    /// fallback.
    /// </summary>
    public static string ReadElementValue(InformationElements.InformationElement informationElement, int byteIndex)
    {
        try
        {
            return BytesToHexString(informationElement.ItsData);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            string result = String.Empty;
            return result;
        }
    }

    public static string ReadBitArrayValue(BitArray information, int byteIndex)
    {
        try
        {
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return String.Empty;
    }

    public static void AppendElementEntries(InformationElements.InformationElement informationElement, int byteIndex, ref ObservableCollection<TreeNodeViewModel> parentChildren)
    {
        try
        {
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Produces the same hex rendering of ItsData as ReadElementText and ReadElementValue.
    /// </summary>
    public static string ReadElementData(InformationElements.InformationElement informationElement, int byteIndex)
    {
        try
        {
            return BytesToHexString(informationElement.ItsData);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            string result = String.Empty;
            return result;
        }
    }

    /// <summary>
    /// When isSet is true, fills a format string with Text669 and a one-based byte number;
    /// byteIndex 2 gives "3". When isSet is false, it returns a fixed table string instead.
    /// </summary>
    private static string FormatFlagLabel(bool isSet, int byteIndex)

    {
        try
        {
            if (isSet)
            {
                return String.Format(StringTable.aca(1626747520), Text669, (byteIndex + 1).ToString());
            }
            else
            {
                return StringTable.aca(1626747622);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            string result = String.Empty;
            return result;
        }
    }

    /// <summary>
    /// Chooses among three results. It returns a fixed string when the flag is clear, and a second
    /// fixed string when any of the three 5 GHz channel-width bits is missing. Only when the flag
    /// is set and all three widths are present does it return the formatted label.
    /// </summary>
    private static string FormatUiLabel(HeCapabilityTypes.SingleByteBits bits, bool isSet, int byteIndex)

    {
        try
        {
            if (!isSet)
            {
                return StringTable.aca(1626747622);
            }
            else if (!bits.Width40And80In5Ghz() || !bits.Width160And80Plus80In5Ghz() || !bits.Width160In5Ghz())
            {
                // Reached when the flag is set but at least one of 40/80, 160/80+80 or 160 MHz in
                // 5 GHz is reported as unsupported.
                return StringTable.aca(1626747180);
            }
            // All three width bits are set here, so the label carries Text670 and the one-based
            // byte number; byteIndex 0 gives "1".
            return String.Format(StringTable.aca(1626747520), Text670, (byteIndex + 1).ToString());
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            string result = String.Empty;
            return result;
        }
    }

    /// <summary>
    /// Uses the same format and fallback strings as FormatRuLabel; the only difference is that it
    /// inserts Text672 rather than Text673.
    /// </summary>
    private static string FormatPpduLabel(bool isSet, int byteIndex)

    {
        try
        {
            if (isSet)
            {
                return String.Format(StringTable.aca(1626747203), Text672, (byteIndex + 1).ToString());
            }
            else
            {
                return StringTable.aca(1626747320);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            string result = String.Empty;
            return result;
        }
    }

    /// <summary>
    /// Mirrors FormatPpduLabel but inserts Text673 into the shared format.
    /// </summary>
    private static string FormatRuLabel(bool isSet, int byteIndex)

    {
        try
        {
            if (isSet)
            {
                return String.Format(StringTable.aca(1626747203), Text673, (byteIndex + 1).ToString());
            }
            else
            {
                return StringTable.aca(1626747320);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            string result = String.Empty;
            return result;
        }
    }

    /// <summary>
    /// Uses its own format string with Text688, but returns the same fallback string as
    /// FormatFlagLabel when the flag is clear.
    /// </summary>
    private static string FormatBssColorLabel(bool isSet, int byteIndex)

    {
        try
        {
            if (isSet)
            {
                return String.Format(StringTable.aca(1626751815), Text688, (byteIndex + 1).ToString());
            }
            else
            {
                return StringTable.aca(1626747622);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            string result = String.Empty;
            return result;
        }
    }

    /// <summary>
    /// Builds the complete tree node for the element at idKey. The description strings are computed
    /// once, before any child is made, because both the child rows and the parent's Details use
    /// them.
    /// </summary>
    public static TreeNodeViewModel BuildHeCapabilityNode(WiFi_Model model, InformationElements.InformationElement informationData, int idKey)
    {
        try
        {
            string macDetails = DescribeMacCapabilities(model.IeSettings.ieee80211_he_capabilities.ieee80211_he_capabilities_mac_capabilities_information);
            string phyBit0Details = DescribePhyBit0(model.IeSettings.ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information);
            string channelWidthDetails = DescribeChannelWidthSet(model.IeSettings.ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information);
            string phyBytes1To2Details = DescribePhyBytes1To2(model.IeSettings.ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information);
            string phyBytes3To4Details = DescribePhyBytes3To4(model.IeSettings.ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information);
            string phyBytes5To6Details = DescribePhyBytes5To6(model.IeSettings.ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information);
            string phyBytes7To8Details = DescribePhyBytes7To8(model.IeSettings.ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information);
            string phyBytes9To10Details = DescribePhyBytes9To10(model.IeSettings.ieee80211_he_capabilities.ie_he_capabilities_phy_capabilities_information);
            // The combined PHY text is passed on together with its separate parts, so
            // BuildHeCapabilityNodes gets both the summary and each byte group.
            string phyCapacityDetails = JoinEmptyParts(phyBit0Details, channelWidthDetails, phyBytes1To2Details, phyBytes3To4Details, phyBytes5To6Details, phyBytes7To8Details, phyBytes9To10Details);

            string ppeDetails = DescribePpeThresholds(model.IeSettings.ieee80211_he_capabilities.ieee80211_he_capabilities_ppe_thresholds);


            // The first three children are the element number, the idKey value and the
            // length-minus-one row, added in that order.
            var isUDataCollection = new ObservableCollection<TreeNodeViewModel>();
            isUDataCollection.Add(CreateNumberItem(informationData));
            isUDataCollection.Add(CreateIntItem(idKey));
            isUDataCollection.Add(CreateLengthMinusOneItem(informationData));

            // The collection is passed by ref, so the decoded capability rows are added after the
            // three header rows.
            BuildHeCapabilityNodes(model, informationData, idKey, ref isUDataCollection, macDetails, phyCapacityDetails, phyBit0Details, channelWidthDetails, phyBytes1To2Details, phyBytes3To4Details, phyBytes5To6Details, phyBytes7To8Details, phyBytes9To10Details, ppeDetails);

            // The raw payload bytes are added after BuildHeCapabilityNodes returns, so they appear
            // as the last child.
            isUDataCollection.Add(CreateBytesItem(informationData.ItsData, StringTable.aca(1626755966)));

            // ID is idBase offset by idKey. If idKey falls outside ElementNames2, the indexing
            // throws, and the catch below turns that into an error node.
            var ieData = new TreeNodeViewModel()
            {
                ID = idBase + idKey,
                IENumber = informationData.ItsNumber,
                Length = informationData.ItsLength,
                Name = ElementNames2[idKey],
                Details = JoinNonEmptyParts(macDetails, phyCapacityDetails, phyBit0Details, channelWidthDetails, phyBytes1To2Details, phyBytes3To4Details, phyBytes5To6Details, phyBytes7To8Details, phyBytes9To10Details, ppeDetails),
                Children = isUDataCollection,
                LengthVisibility = true,
                IENumberVisibility = true
            };
            return ieData;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
            // Instead of returning null, the method returns an error element built from
            // informationData, so the caller still gets a node to insert.
            var ieData = CreateErrorElement(informationData, StringTable.aca(1626751671));
            return ieData;
        }
    }

    #endregion
}
