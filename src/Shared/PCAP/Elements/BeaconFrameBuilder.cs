using System;
using System.Collections.Generic;
using WinFi.WLAN;

/// <summary>Builds the byte blocks of pcap records.</summary>
public static partial class BeaconFrameBuilder
{
    /// <summary>The 36-byte beacon MAC header with the fixed fields, made from a WLAN BSS entry.</summary>
    public static byte[] BuildBeaconFrameHeader(WinFiBssEntry entry, int sequence)
    {
        List<byte> bytes = new List<byte> { 0x80, 0x00, 0x00, 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
        bytes.AddRange(entry.BaseEntry.dot11Bssid);
        bytes.AddRange(entry.BaseEntry.dot11Bssid);
        bytes.AddRange(SequenceControl(sequence));
        bytes.AddRange(BitConverter.GetBytes(entry.BaseEntry.timestamp));
        bytes.AddRange(BitConverter.GetBytes(entry.BaseEntry.BeaconPeriod));
        bytes.AddRange(BitConverter.GetBytes(entry.BaseEntry.capabilityInformation));
        return bytes.ToArray();
    }

    /// <summary>The Sequence Control bytes of the MAC header.</summary>
    public static byte[] SequenceControl(int number)
    {
        return BitConverter.GetBytes((short)number);
    }
}
