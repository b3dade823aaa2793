using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WinFi.Shared.PCAP.Elements;
using Xunit;

public class CaptureFileTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "winfi-capture-" + Guid.NewGuid().ToString("N"));

    public CaptureFileTests()
    {
        Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    private static CaptureStatus Read(string path)
    {
        CaptureStatus status = (CaptureStatus)(-1);
        CaptureSession session = new CaptureSession();
        session.SubscribeStatus(s => status = s);
        session.ReadCaptureFile(path);
        return status;
    }

    [Fact]
    public void LibpcapOpensThePcapHeaderThatRecordingsWrite()
    {
        byte[] header = BeaconFrameBuilder.Build(StatusCodes.Code127);
        string pcap = Path.Combine(folder, "scan.pcap");
        File.WriteAllBytes(pcap, header);
        string other = Path.Combine(folder, "other.pcap");
        File.WriteAllBytes(other, new byte[24]);

        PcapGlobalHeader parsed = new PcapGlobalHeader(header);
        Assert.Equal(CaptureLimits.PcapMagicNumber, parsed.MagicNumber);
        Assert.Equal(127, parsed.Network);
        Assert.Equal(CaptureStatus.Complete, Read(pcap));
        Assert.Equal(CaptureStatus.File_Failure, Read(other));
        Assert.Equal(CaptureStatus.File_Failure, Read(Path.Combine(folder, "missing.pcap")));
    }

    [Fact]
    public void PcapRecordHeaderKeepsTheHostTimeToTheMicrosecond()
    {
        DateTime captured = new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc).AddTicks(1234567);
        ulong hostTicks = (ulong)(captured - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks;

        Packet_Header header = new Packet_Header(BeaconFrameBuilder.Bytes_PHeader(hostTicks, 200));

        Assert.Equal(1700000000, header.ts_sec);
        Assert.Equal(123456, header.ts_usec);
        Assert.Equal(200, header.incl_len);
        Assert.Equal(200, header.orig_len);
    }

    [Fact]
    public void ScanFileSectionsLieWhereTheReaderSeeksThem()
    {
        // Header, profile, notes pointer, index of one scan, then the scan's one BSS entry (WLAN source).
        ProfileRecord profile = new ProfileRecord { Title = "12/10/2026 @ 18:00", Company = new string('x', 150), Notes = "note", Value2 = 7 };
        List<byte> file = new List<byte>();
        file.AddRange(new Filter().ToBytes());
        file.AddRange(profile.ToBytes());
        file.AddRange(new RecordHeader { Ticks = 0, Sequence = 0 }.ToBytes());
        RecordTable index = new RecordTable { records = new List<PacketIndexEntry>() };
        index.Entries.Add(new PacketIndexEntry { Index = 0, Timestamp = new DateTime(2026, 12, 10, 18, 0, 0), PacketCount = 1, Offset = 1582 });
        index.Count = 1;
        file.AddRange(index.ToBytes());
        file.AddRange(new FrameHeader { Tag = 360, Value = 5 }.ToBytes());
        Assert.Equal(1582, file.Count - 6);

        using BinaryReader reader = new BinaryReader(new MemoryStream(file.ToArray()));
        Filter header = new Filter(reader.ReadBytes(new Filter().HeaderSize));
        ProfileRecord readProfile = new ProfileRecord();
        readProfile.ReadFrom(reader);
        RecordHeader pointer = new RecordHeader();
        pointer.ReadFrom(reader);
        RecordTable readIndex = new RecordTable { records = new List<PacketIndexEntry>() };
        readIndex.ReadFrom(reader);
        FrameHeader entry = new FrameHeader();
        entry.ReadFrom(reader);

        Assert.Equal(BuildStamps.PrimaryStamp, header.Stamp);
        Assert.Equal(0, header.Source);
        Assert.Equal(1534, readProfile.Count);
        Assert.Equal("12/10/2026 @ 18:00", readProfile.Title);
        Assert.Equal(new string('x', 100), readProfile.Company);
        Assert.Equal("note", readProfile.Notes);
        Assert.Equal(7, readProfile.Value2);
        Assert.Equal(0, pointer.Offset);
        PacketIndexEntry scan = Assert.Single(readIndex.Entries);
        Assert.Equal((1, 1582L, new DateTime(2026, 12, 10, 18, 0, 0)), (scan.PacketCount, scan.Offset, scan.Timestamp));
        Assert.Equal((360, 5), (entry.Tag, entry.Value));
    }

    [Fact]
    public void NotesSectionHoldsSeventyBytesANote()
    {
        EntryTable notes = new EntryTable { Entries = new List<WifiProfile> { new WifiProfile { ssid = "-1734", password = "kitchen AP" } }, EntryCount = 1 };
        byte[] bytes = notes.ToBytes();

        Assert.Equal(notes.Length, bytes.Length);
        WifiProfile read = new WifiProfile();
        read.ReadFrom(new BinaryReader(new MemoryStream(bytes, 4, 70)));
        Assert.Equal(("-1734", "kitchen AP"), (read.ssid, read.password));
        notes.ReadFrom(new BinaryReader(new MemoryStream(bytes)));
        Assert.Equal(notes.EntryCount, notes.Entries.Count);
    }

    [Fact]
    public void PcapngBlockHeadersGiveThePacketLengths()
    {
        // An enhanced packet block of 5 data bytes (padded to 8) as the page reader meets it.
        List<byte> block = new List<byte>();
        foreach (int value in new[] { 6, 32 + 8, 0, 0, 1000, 5, 5 })
        {
            block.AddRange(BitConverter.GetBytes(value));
        }
        RecordHeader3 packet = new RecordHeader3(block.ToArray());
        Assert.Equal(RecordHeader2.Kind06, packet.HeaderId);
        Assert.Equal(40, packet.Flags);
        Assert.Equal(5, packet.TrailerOffset);

        List<byte> section = new List<byte>();
        section.AddRange(BitConverter.GetBytes(RecordHeader2.MagicNumber));
        section.AddRange(BitConverter.GetBytes(32));
        section.AddRange(BitConverter.GetBytes(0x1A2B3C4D));
        section.AddRange(new byte[] { 1, 0, 0, 0 });
        section.AddRange(Enumerable.Repeat((byte)0xFF, 8));
        section.AddRange(BitConverter.GetBytes(0x4BAD));
        section.AddRange(BitConverter.GetBytes(32));
        RecordHeader2 header = new RecordHeader2(section.ToArray());
        Assert.True(header.HasMagic());
        Assert.False(header.IsSigned);
        Assert.Equal(new byte[] { 0xAD, 0x4B, 0, 0 }, header.Payload.Take(4));
    }

    [Fact]
    public void MacAgeComesFromTheRegistrationDates()
    {
        File.WriteAllLines(Path.Combine(folder, "MacAges.csv"), new[] { "00000c000000/24,1998-01-01", "001122000000/24,2005-06-07" });
        TimestampLookup lookup = new TimestampLookup(folder);

        Assert.Equal(new DateTime(2005, 6, 7), lookup.ResolveDate(new MacAddress(new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55 })));
        Assert.Equal(new DateTime(1900, 1, 1), lookup.ResolveDate(new MacAddress(new byte[] { 0x00, 0x11, 0x23, 0x33, 0x44, 0x55 })));
        Assert.Equal(new DateTime(1900, 1, 1), lookup.ResolveDate(null));
    }
}
