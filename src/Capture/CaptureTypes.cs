using System;
using System.Collections.Generic;

/// <summary>How reading a capture file through SharpPcap ended.</summary>
public enum CaptureStatus
{
    Complete,
    File_Failure
}

/// <summary>Link-layer types that WinFi writes into pcap global headers.</summary>
public enum StatusCodes
{
    Code127 = 127
}

/// <summary>What kind of source a provider is. The live adapter goes by three names.</summary>
public enum ProviderKind
{
    Interface,
    Device,
    File,
    DETECTED,
    Adapter = Device,
    WIFILIVE = Device
}

/// <summary>The device behind a provider. SSH, Ssh and Custom_SSH are one kind.</summary>
public enum DeviceProviderType
{
    Default,
    LAN,
    Custom_SSH,
    SSH = Custom_SSH,
    Ssh = Custom_SSH,
    Mobile,
    RawNative,
    Ruckus_One,
    Single_Channel
}

/// <summary>The states that providers report to the capture-source model.</summary>
public enum ProviderState
{
    Unloaded,
    Provider_Failed_To_Start,
    Provider_Processing,
    Scan_Processing_Completed,
    Full_Registry_Refreshed,
    STARTING_PROVIDER,
    SSH_CONNECTED,
    ERROR_OPENING_CAPTURE,
    STOPPING_PROVIDER,
    ERROR_OCCURRED,
    CHANGING_CHANNEL,
    ERROR_CHANGING_CHANNEL,
    CHANNEL_CHANGED,
    ConnectionStart,
    ConnectionReady,
    ConnectionFail,
    Disconnected,
    PlayFail,
    Scan,
    ScanFail,
    ScanDone
}

/// <summary>Whether a recorder writes to disk while scanning or keeps its scans for a later file.</summary>
public enum RecordMode
{
    Recording,
    File
}

/// <summary>The global header of a classic pcap file (24 bytes).</summary>
public sealed class PcapGlobalHeader
{
    public byte[] Data;
    public uint MagicNumber;
    public ushort VersionMajor;
    public ushort VersionMinor;
    public int ThisZone;
    public uint SigFigs;
    public uint SnapLength;
    public int Network;

    public PcapGlobalHeader(byte[] data)
    {
        Data = data;
        if (data == null || data.Length < CaptureLimits.GlobalHeaderLength)
        {
            return;
        }
        MagicNumber = BitConverter.ToUInt32(data, 0);
        VersionMajor = BitConverter.ToUInt16(data, 4);
        VersionMinor = BitConverter.ToUInt16(data, 6);
        ThisZone = BitConverter.ToInt32(data, 8);
        SigFigs = BitConverter.ToUInt32(data, 12);
        SnapLength = BitConverter.ToUInt32(data, 16);
        Network = BitConverter.ToInt32(data, 20);
    }
}

/// <summary>One scan in a capture's index: its number, time, beacon count and file offset (22 bytes on disk).</summary>
public sealed class PacketIndexEntry
{
    public int Index { get; set; }
    public DateTime Timestamp { get; set; }
    public short PacketCount { get; set; }
    public long Offset { get; set; }
}

/// <summary>One BSS of a recorded WLAN scan: the marshalled WLAN_BSS_ENTRY and its information elements.</summary>
public struct BssBlock
{
    public byte[] Entry;
    public byte[] Elements;

    public byte[] EntryBytes { get => Entry; set => Entry = value; }
    public byte[] IeBytes { get => Elements; set => Elements = value; }
}

/// <summary>
/// The 10-byte header of a WinFi section: a stamp telling what follows, two shorts, and the source of the scans
/// (0 = WLAN BSS entries, 1 = radiotap pcap). The writers emit stamp, 0, 3, 0.
/// </summary>
public sealed class Filter
{
    public int Stamp = BuildStamps.PrimaryStamp;
    public short Uncompressed;
    public short Compressed = 3;
    public short Source;
    public int HeaderSize = 10;

    public Filter()
    {
    }

    public Filter(byte[] data)
    {
        Stamp = BitConverter.ToInt32(data, 0);
        Uncompressed = BitConverter.ToInt16(data, 4);
        Compressed = BitConverter.ToInt16(data, 6);
        Source = BitConverter.ToInt16(data, 8);
    }

    public short Channel { get => Source; set => Source = value; }

    public int Count => HeaderSize;

    public int Size => HeaderSize;

    public byte[] ToBytes()
    {
        byte[] bytes = new byte[HeaderSize];
        BitConverter.GetBytes(Stamp).CopyTo(bytes, 0);
        BitConverter.GetBytes(Uncompressed).CopyTo(bytes, 4);
        BitConverter.GetBytes(Compressed).CopyTo(bytes, 6);
        BitConverter.GetBytes(Source).CopyTo(bytes, 8);
        return bytes;
    }

    public byte[] Get_Bytes() => ToBytes();
}

/// <summary>The stamps that mark WinFi's own sections in its files.</summary>
public static class BuildStamps
{
    /// <summary>First four bytes of a WinFi scan file (a zipped one starts with the ZIP signature instead).</summary>
    public static readonly int PrimaryStamp = 0x31494657;
    /// <summary>The metadata section (profile, pointer, index) of a pcapng file.</summary>
    public static readonly int SecondaryStamp = 0x32494657;
    /// <summary>The notes section.</summary>
    public static readonly int TertiaryStamp = 0x33494657;
    /// <summary>The private enterprise number of WinFi's pcapng custom options.</summary>
    public static readonly int QuaternaryStamp = 0x34494657;
}

/// <summary>Sizes and the magic number of classic pcap.</summary>
public static class CaptureLimits
{
    public const int GlobalHeaderLength = 24;
    public const int PacketHeaderLength = 16;
    public const int PacketHeaderSize = PacketHeaderLength;
    public const int RecordHeaderLength = PacketHeaderLength;
    public const uint PcapMagicNumber = 0xA1B2C3D4;
}

/// <summary>The pcap headers of WinFi's recordings and exports.</summary>
public static partial class BeaconFrameBuilder
{
    /// <summary>A pcap global header (version 2.4, snap length 65535) for the given link type.</summary>
    public static byte[] Build(StatusCodes linkType)
    {
        List<byte> bytes = new List<byte>();
        bytes.AddRange(BitConverter.GetBytes(CaptureLimits.PcapMagicNumber));
        bytes.AddRange(BitConverter.GetBytes((ushort)2));
        bytes.AddRange(BitConverter.GetBytes((ushort)4));
        bytes.AddRange(BitConverter.GetBytes(0));
        bytes.AddRange(BitConverter.GetBytes(0));
        bytes.AddRange(BitConverter.GetBytes(65535));
        bytes.AddRange(BitConverter.GetBytes((int)linkType));
        return bytes.ToArray();
    }

    public static byte[] BuildFrame(StatusCodes linkType) => Build(linkType);

    /// <summary>A pcap record header for a packet of len bytes captured at hostTicks (ticks since 1970).</summary>
    public static byte[] Bytes_PHeader(ulong hostTicks, uint len)
    {
        List<byte> bytes = new List<byte>();
        bytes.AddRange(BitConverter.GetBytes((uint)(hostTicks / TimeSpan.TicksPerSecond)));
        bytes.AddRange(BitConverter.GetBytes((uint)(hostTicks % TimeSpan.TicksPerSecond / 10)));
        bytes.AddRange(BitConverter.GetBytes(len));
        bytes.AddRange(BitConverter.GetBytes(len));
        return bytes.ToArray();
    }
}
