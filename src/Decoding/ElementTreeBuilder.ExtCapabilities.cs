using System;
using System.Collections;
using System.Collections.ObjectModel;
using Spectrum.Views;

public static partial class ElementTreeBuilder
{
    // Bit-mask labels of bits 0..7 of one octet.
    private static readonly int[] OctetBitMaskIds = { 1626786656, 1626786674, 1626786628, 1626786646, 1626755433, 1626755451, 1626755405, 1626758324 };

    public static TreeNodeViewModel BuildGroup16Node(ElementDecoders.ieee80211_extended_capabilities value)
    {
        return BuildExtCapOctetNode(value, Group16Id, 1626753311, 16, Bit16Label2, Bit17Label2, Bit18Label, Bit19Label, Bit20Label, Bit21Label, Bit22Label, Bit23Label);
    }

    public static TreeNodeViewModel BuildGroup24Node(ElementDecoders.ieee80211_extended_capabilities value)
    {
        return BuildExtCapOctetNode(value, Group24Id, 1626753389, 24, Bit24Label, Bit25Label, Bit26Label, Bit27Label2, Bit28Label2, Bit29Label2, Bit30Label2, Bit31Label2);
    }

    public static TreeNodeViewModel BuildGroup32Node(ElementDecoders.ieee80211_extended_capabilities value)
    {
        return BuildExtCapOctetNode(value, Group32Id, 1626753403, 32, Bit32Label2, Bit33Label2, Bit34Label, Bit35Label, Bit36Label, Bit37Label, Bit38Label, Bit39Label);
    }

    public static TreeNodeViewModel BuildGroup40Node(ElementDecoders.ieee80211_extended_capabilities value)
    {
        return BuildExtCapOctetNode(value, Group40Id, 1626754585, 40, Bit40Label, Bits41To43Label, Bits41To43Label, Bits41To43Label, Bit44Label, Bit45Label, Bit46Label, Bit47Label);
    }

    public static TreeNodeViewModel BuildGroup48Node(ElementDecoders.ieee80211_extended_capabilities value)
    {
        return BuildExtCapOctetNode(value, Group48Id, 1626754583, 48, Bit48Label, Bit49Label, Bit50Label, Bit51Label, Bit52Label, Bit53Label, Bit54Label, Bit55Label);
    }

    public static TreeNodeViewModel BuildGroup56Node(ElementDecoders.ieee80211_extended_capabilities value)
    {
        return BuildExtCapOctetNode(value, Group56Id, 1626754661, 56, Bit56Label, Bit57Label, Bit58Label, Bit59Label, Bit60Label, Bit61Label, Bit62Label, Bit63Label);
    }

    // One octet of the Extended Capabilities element, like BuildExtCapByte1Node: a row per bit.
    private static TreeNodeViewModel BuildExtCapOctetNode(ElementDecoders.ieee80211_extended_capabilities value, int id, int octetNameId, int firstBit, params string[] labels)
    {
        try
        {
            ObservableCollection<TreeNodeViewModel> rows = new ObservableCollection<TreeNodeViewModel>();
            for (int i = 0; i < 8; i++)
            {
                rows.Add(CreateBitmaskItem(0, string.Format(StringTable.Get(OctetBitMaskIds[i]), WlanHelpers.FormatYesNo(value.bits[firstBit + i])), FormatExtCapOctetBit(value.bits, firstBit + i, labels[i])));
            }
            return new TreeNodeViewModel()
            {
                ID = id,
                Name = string.Format(StringTable.Get(1626752060), CapabilityLabel, StringTable.Get(octetNameId)),
                Details = string.Format(StringTable.Get(1626850415), BitsToText(WlanHelpers.SliceBits(value.bits, firstBit, 7))),
                Children = rows,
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

    private static string FormatExtCapOctetBit(BitArray bits, int position, string label)
    {
        if (position >= 41 && position <= 43)
        {
            return string.Format(StringTable.Get(1626751815), label, Bits41To43Names[WlanHelpers.BitsToFirstByte(bits, 41, 3)]);
        }
        return string.Format(StringTable.Get(1626751815), label, LookupTables.SupportedNames[bits[position]]);
    }
}
