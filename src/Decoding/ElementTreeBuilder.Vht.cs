using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Spectrum.Views;

public static partial class ElementTreeBuilder
{
    private static readonly int[] VhtCapabilityFieldStarts = { 0, 2, 8, 13, 16, 23, 26 };

    private static readonly int[] VhtCapabilityFlagBits = { 4, 5, 6, 7, 11, 12, 19, 20, 21, 22, 28, 29 };

    /// <summary>VHT Capabilities (element 191): the capabilities info subtree and the supported VHT-MCS and NSS set.</summary>
    public static TreeNodeViewModel BuildVhtCapabilitiesNode(InformationElements.InformationElement element)
    {
        try
        {
            VhtElements.ieee80211_vht_capabilities capabilities = new VhtElements.ieee80211_vht_capabilities(element);
            List<string> summary = new List<string>();
            foreach (int frame in VhtCapabilityFieldStarts)
            {
                summary.Add(FormatCapabilityLine(capabilities, frame));
            }
            foreach (int bit in VhtCapabilityFlagBits)
            {
                if (capabilities.ieee80211_vht_capabilities_info_field.Bits[bit])
                {
                    summary.Add(FormatCapabilityLine(capabilities, bit));
                }
            }
            return new TreeNodeViewModel
            {
                ID = 2001 + element.ItsNumber,
                IENumber = element.ItsNumber,
                Length = element.ItsLength,
                Name = LookupElementName(element),
                Details = JoinStrings(summary),
                Children = new ObservableCollection<TreeNodeViewModel>
                {
                    CreateNumberItem(element),
                    CreateLengthItem(element),
                    BuildVhtCapabilitiesNode(capabilities),
                    BuildMcsNssNode(capabilities),
                    CreateBytesItem(element.ItsData, StringTable.Get(1626755966))
                },
                LengthVisibility = true,
                IENumberVisibility = true
            };
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(LogSource, WinFiApp.GetCallerName(), ex);
        }
        return CreateErrorElement(element, StringTable.Get(1626751671));
    }

    /// <summary>Element 133 (Cisco CCX1 CKIP and device name) is shown as a generic element.</summary>
    public static TreeNodeViewModel BuildInformationElementNode(InformationElements.InformationElement element)
    {
        return CreateElement(element);
    }
}
