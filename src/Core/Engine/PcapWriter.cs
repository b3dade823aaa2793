/*
 * Serializes Wi-Fi capture data into length-framed binary blocks and appends them to the open
 * record file's stream. The async Write methods gather bytes from a beacon, a model, raw input or
 * nothing, pass them to the builders, and write the finished block. The builders nest: BuildBlock
 * wraps its content through BuildPaddedBlock, and captured frames go through BuildTimestampBlock
 * and PadTo4. Every Write method and every builder except the BuildHeader wrapper catches its own
 * exceptions and logs them under LogSource; builders then return null and writers return true, so
 * callers get no failure signal. The constructor opens the file, ResetState closes it, and
 * IsEnabled reports whether it is open.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Spectrum.Views;
using WinFi;

public sealed class PcapWriter : RecordFile
{
    static string LogSource = StringTable.aca(1626842000);
    /// <summary>
    /// Reports whether the underlying record file is currently open, as tracked by the base class.
    /// </summary>
    public bool IsEnabled()
    {

        bool results = IsOpen();
        return results;
    }
    public void ResetState()
    {
        Close();
    }
    /// <summary>
    /// Opens the record file at once, so the writer can be used as soon as it is constructed;
    /// TitleBar is passed straight to Open.
    /// </summary>
    public PcapWriter(string TitleBar)
    {
        Open(TitleBar);
    }
    //
    public async Task<bool> WriteBlockAsync(int EntryCount)
    {
        try
        {
            // The info block is wrapped once here by BuildPaddedBlock, and BuildBlock wraps that
            // result again internally, so the info bytes sit two padded levels deep inside a block
            // with a 28-byte fixed part.
            byte[] InfoBlock = BuildInfoBlock(GetSectionHeader(), EntryCount);
            // If BuildInfoBlock failed and returned null, BuildPaddedBlock treats it as empty, so
            // a block with a zero-length option is still written.
            byte[] OptionBlock = BuildPaddedBlock(InfoBlock);
            byte[] SectionBlock = BuildBlock(OptionBlock);

            //Write to Pcap
            await GetWriter().BaseStream.WriteAsync(SectionBlock, 0, SectionBlock.Length);
            //
            InfoBlock = null;
            OptionBlock = null;
            SectionBlock = null;
            //
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);

        }
        // Returns true even when an exception was caught above, so the result does not tell
        // whether bytes reached the file.
        return true;
    }
    public async Task<bool> WriteBeaconAsync(BeaconInfo Beacon, int Channel)
    {
        try
        {
            byte[] RawData;
            byte[]
            RadioTapBytes,
            BeaconFrameBytes;

            RawData = new byte[0];
            RadioTapBytes = new byte[0];
            BeaconFrameBytes = new byte[0];
            // With a BSS entry the payload is its IEs; otherwise the packet's own data is used.
            // Radio tap and beacon header bytes come from the packet in both branches.
            bool SSIDEntryExist = Beacon.GetBssEntry() != null;
            if (SSIDEntryExist)
            {
                RawData = Beacon.GetBssEntry().IEs;
                RadioTapBytes = Beacon.GetPacket().radio_tap_header.data;
                BeaconFrameBytes = Beacon.GetPacket().beacon_frame_header.bytes;
            }
            else
            {
                RawData = Beacon.GetPacket().data;
                RadioTapBytes = Beacon.GetPacket().radio_tap_header.data;
                BeaconFrameBytes = Beacon.GetPacket().beacon_frame_header.bytes;
            }
            // Offsets 22 and 23 exist only when the header is at least 24 bytes long; shorter
            // headers are written without the sequence control overwrite.
            var NumberSpaceSSID = BeaconFrameBytes.Length > 23;
            if (NumberSpaceSSID)
            {
                // SequenceControl is keyed by the channel here, and its first two bytes replace
                // header offsets 22 and 23 before the frame is assembled.
                var BeaconFaceCount = BeaconFrameBuilder.SequenceControl(Channel);
                BeaconFrameBytes[22] = BeaconFaceCount[0];
                BeaconFrameBytes[23] = BeaconFaceCount[1];
                BeaconFaceCount = null;
            }
            // Frame order is radio tap header, then beacon header, then payload. The host ticks
            // passed next are divided by TicksPerSecond, giving whole seconds, so 25,000,000 ticks
            // become 2 and the fraction is lost before BuildTimestampBlock scales to microseconds.
            byte[] CompleteData = RadioTapBytes.Concat(BeaconFrameBytes).Concat(RawData).ToArray();
            //
            byte[] ResultPacketBlock = BuildTimestampBlock(Beacon.GetHostTicks() / TimeSpan.TicksPerSecond, CompleteData);

            //Write to Pcap
            await GetWriter().BaseStream.WriteAsync(ResultPacketBlock, 0, ResultPacketBlock.Length);
            //
            RawData = null;
            RadioTapBytes = null;
            BeaconFrameBytes = null;
            CompleteData = null;
            ResultPacketBlock = null;
            //
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);

        }
        return true;
    }
    /// <summary>
    /// Same framing as WriteBeaconAsync but reads from a WiFi_Model: the BSSID argument, not a
    /// channel, is passed to SequenceControl, and HostTimeStampValue supplies the ticks that are
    /// cut to whole seconds.
    /// </summary>
    public async Task<bool> WriteModelAsync(WiFi_Model iWiFi_model, int BSSID)
    {
        try
        {
            byte[] RawData;
            byte[]
                RadioTapBytes,
                BeaconFrameBytes;

            RawData = new byte[0];
            // Only the payload source depends on BSSEntry; radio tap and beacon header bytes are
            // read from Packet afterwards in either case.
            bool SSIDEntryExist = iWiFi_model.BSSEntry != null;
            if (SSIDEntryExist)
            {
                RawData = iWiFi_model.BSSEntry.IEs;
            }
            else
            {
                RawData = iWiFi_model.Packet.data;
            }
            RadioTapBytes = iWiFi_model.Packet.radio_tap_header.data;
            BeaconFrameBytes = iWiFi_model.Packet.beacon_frame_header.bytes;
            // The 24-byte minimum guards the writes to offsets 22 and 23.
            var NumberSpaceSSID = BeaconFrameBytes.Length > 23;
            if (NumberSpaceSSID)
            {
                var BeaconFaceCount = BeaconFrameBuilder.SequenceControl(BSSID);
                BeaconFrameBytes[22] = BeaconFaceCount[0];
                BeaconFrameBytes[23] = BeaconFaceCount[1];
                BeaconFaceCount = null;
            }
            byte[] CompleteData = RadioTapBytes.Concat(BeaconFrameBytes).Concat(RawData).ToArray();
            //
            byte[] ResultPacketBlock = BuildTimestampBlock(iWiFi_model.HostTimeStampValue / TimeSpan.TicksPerSecond, CompleteData);

            //Write to Pcap
            await GetWriter().BaseStream.WriteAsync(ResultPacketBlock, 0, ResultPacketBlock.Length);
            //
            RawData = null;
            RadioTapBytes = null;
            BeaconFrameBytes = null;
            CompleteData = null;
            ResultPacketBlock = null;
            //
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);

        }
        return true;
    }
    /// <summary>
    /// Wraps arbitrary bytes with BuildBlock, which pads them through BuildPaddedBlock; null or
    /// empty input yields a bare 28-byte block with no option data.
    /// </summary>
    public async Task<bool> WriteBytesAsync(byte[] DataToSend)
    {
        try
        {
            byte[] resultSectionBlock = BuildBlock(DataToSend);
            // Write to pcap

            await GetWriter().BaseStream.WriteAsync(resultSectionBlock, 0, resultSectionBlock.Length);
            resultSectionBlock = null;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);

        }
        return true;
    }
    /// <summary>
    /// Writes the 20-byte block from BuildLoopbackBlock with no option data, so only its fixed
    /// fields are written.
    /// </summary>
    public async Task<bool> WriteEmptyAsync()
    {
        try
        {
            byte[] EmptyData = new byte[0];
            byte[] InterfaceBlock = BuildLoopbackBlock(EmptyData);
            //
            //Writing to PCAP
            await GetWriter().BaseStream.WriteAsync
            (InterfaceBlock, 0, InterfaceBlock.Length);
            EmptyData = null;
            InterfaceBlock = null;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);

        }
        return true;
    }
    //
    #region Primitives

    public static byte[] BuildBlock(byte[] Options)
    {
        // Layout: 4-byte MagicNumber, 4-byte total length, 4-byte constant, 4-byte version, 8
        // bytes of 0xff, the padded options, then the total length again. The fixed parts add up
        // to 28, so a 20-byte padded option gives 48 in both length fields.
        try
        {
            //
            List<byte> CombinedData = new();
            int Length = 0;
            byte[] PaddedHexData = new byte[0];
            // Options are wrapped by BuildPaddedBlock, so Length counts that wrapper's header and
            // end fields, not just the raw option bytes.
            bool HexDataExist = Options != null && Options.Length != 0;
            if (HexDataExist)
            {
                PaddedHexData = BuildPaddedBlock(Options);
                Length = PaddedHexData.Length;
            }
            //
            CombinedData.AddRange(BitConverter.GetBytes(RecordHeader2.MagicNumber));
            // All multi-byte fields come from BitConverter and so follow the host byte order.
            CombinedData.AddRange(BitConverter.GetBytes(28 + Length));
            CombinedData.AddRange(BitConverter.GetBytes(439041101));
            CombinedData.AddRange(BuildVersionBlock());
            CombinedData.AddRange(BuildUnknownSizeBlock());
            bool HexDataExist2 = Length > 0;
            if (HexDataExist2)
                CombinedData.AddRange(PaddedHexData);
            // Total length repeated as the final field, equal to the value written near the start.
            CombinedData.AddRange(BitConverter.GetBytes(28 + Length));
            byte[] resultPacket = new byte[CombinedData.Count];
            CombinedData.CopyTo(0, resultPacket, 0, CombinedData.Count);
            return resultPacket;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }
    }
    /// <summary>
    /// Same framing as BuildBlock with a 20-byte fixed part: Kind01 marker, total length, a 4-byte
    /// link-type field, a 4-byte 65535, optional padded options, then the total length again.
    /// </summary>
    public static byte[] BuildLoopbackBlock(byte[] Options)
    {
        try
        {
            //
            List<byte> CombinedData = new();
            int Length = 0;
            byte[] PaddedHexData = new byte[0];
            bool HexDataExist = Options != null && Options.Length != 0;
            if (HexDataExist)
            {
                PaddedHexData = BuildPaddedBlock(Options);
                Length = PaddedHexData.Length;
            }
            //
            CombinedData.AddRange(BitConverter.GetBytes(RecordHeader2.Kind01));
            CombinedData.AddRange(BitConverter.GetBytes(20 + Length));
            byte[] LinkTypeArray = new byte[4];
            LinkTypeArray[0] = 127;
            LinkTypeArray[1] = 0;
            LinkTypeArray[2] = 0;
            LinkTypeArray[3] = 0;
            CombinedData.AddRange(LinkTypeArray);
            CombinedData.AddRange(BitConverter.GetBytes(65535));
            bool HexDataExist2 = Length > 0;
            if (HexDataExist2)
                CombinedData.AddRange(PaddedHexData);
            CombinedData.AddRange(BitConverter.GetBytes(20 + Length));
            byte[] resultPacket = new byte[CombinedData.Count];
            CombinedData.CopyTo(0, resultPacket, 0, CombinedData.Count);
            return resultPacket;

        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }

    }
    /// <summary>
    /// Frame block with a 32-byte fixed part: Kind06 marker, total length, zero interface id,
    /// timestamp high and low words, two length fields, padded data, then the total length again. A
    /// 61-byte frame pads to 64, giving 96 in both total-length fields and 61 in both length
    /// fields.
    /// </summary>
    public static byte[] BuildTimestampBlock(ulong Timestamp, byte[] PacketData)
    {
        try
        {
            List<byte> CombinedData = new();
            int Length = 0;
            byte[] PaddedHexData = new byte[0];
            // Unlike BuildBlock, the frame data is only padded with PadTo4 and not wrapped, so
            // Length stays the unpadded byte count.
            bool HexDataExist = PacketData != null && PacketData.Length != 0;
            if (HexDataExist)
            {
                Length = PacketData.Length;
                PaddedHexData = PadTo4(PacketData);
            }
            int BlockLength = 32 + PaddedHexData.Length;
            CombinedData.AddRange(BitConverter.GetBytes(RecordHeader2.Kind06));
            CombinedData.AddRange(BitConverter.GetBytes(BlockLength));
            byte[] InterfaceIdArray = new byte[4];
            InterfaceIdArray[0] = 0;
            InterfaceIdArray[1] = 0;
            InterfaceIdArray[2] = 0;
            InterfaceIdArray[3] = 0;
            CombinedData.AddRange(InterfaceIdArray);
            // Seconds are scaled to microseconds and split into two 32-bit halves, high half
            // first; 5 seconds gives 5,000,000, written as high 0 and low 5,000,000.
            ulong Microseconds = Timestamp * 1000000ul;
            CombinedData.AddRange(BitConverter.GetBytes((uint)(Microseconds >> 32)));
            CombinedData.AddRange(BitConverter.GetBytes((uint)Microseconds));
            CombinedData.AddRange(BitConverter.GetBytes(Length));
            // Both length fields hold the unpadded size; a null PacketData reaches this line and
            // throws, and the catch turns that into a null result.
            CombinedData.AddRange(BitConverter.GetBytes(PacketData.Length));
            CombinedData.AddRange(PaddedHexData);
            CombinedData.AddRange(BitConverter.GetBytes(BlockLength));
            byte[] resultPacket = new byte[CombinedData.Count];
            CombinedData.CopyTo(0, resultPacket, 0, CombinedData.Count);
            return resultPacket;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }
    }
    /// <summary>
    /// Wraps option data as a 16-bit 19373, a 16-bit aligned length, QuaternaryStamp, the data
    /// zero-padded to a multiple of 4, then two 16-bit zeros. Null or empty input keeps only the
    /// header and the zero end fields.
    /// </summary>
    public static byte[] BuildPaddedBlock(byte[] OptionData)
    {
        try
        {
            int AlignedLength = 0;
            byte[] AlignedData = null;
            bool HexDataExist = OptionData != null && OptionData.Length != 0;
            if (HexDataExist)
            {
                AlignedLength = (OptionData.Length + 3) / 4 * 4; // Round up to nearest multiple of 4
                AlignedData = new byte[AlignedLength];
                Array.Copy(OptionData, AlignedData, OptionData.Length);
            }
            // 5 bytes of input align to 8, and 8 is written here; the value is held in 16 bits, so
            // aligned sizes above 32767 do not fit.
            short OptionLength = (short)AlignedLength;
            short EndCode = 0;
            short EndLength = 0;
            List<byte> CombinedData = new();
            CombinedData.AddRange(BitConverter.GetBytes((short)19373));
            CombinedData.AddRange(BitConverter.GetBytes(OptionLength));
            CombinedData.AddRange(BitConverter.GetBytes(BuildStamps.QuaternaryStamp));
            bool HexDataExist2 = AlignedData != null && AlignedData.Length != 0;
            if (HexDataExist2)
                CombinedData.AddRange(AlignedData);
            CombinedData.AddRange(BitConverter.GetBytes(EndCode));
            CombinedData.AddRange(BitConverter.GetBytes(EndLength));
            byte[] resultPacket = new byte[CombinedData.Count];
            CombinedData.CopyTo(0, resultPacket, 0, CombinedData.Count);
            return resultPacket;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }
    }
    /// <summary>
    /// Four bytes 1, 0, 0, 0, which read as a little-endian 32-bit integer give 1.
    /// </summary>
    public static byte[] BuildVersionBlock()
    {
        try
        {
            byte[] TypeArray = new byte[4];
            TypeArray[0] = 1;
            TypeArray[1] = 0;
            TypeArray[2] = 0;
            TypeArray[3] = 0;
            return TypeArray;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }
    }
    /// <summary>
    /// Eight bytes of 0xff; read as a signed 64-bit integer this is -1.
    /// </summary>
    public static byte[] BuildUnknownSizeBlock()
    {
        try
        {
            byte[] destDestAddress = new byte[8];
            destDestAddress[0] = 0xff;
            destDestAddress[1] = 0xff;
            destDestAddress[2] = 0xff;
            destDestAddress[3] = 0xff;
            destDestAddress[4] = 0xff;
            destDestAddress[5] = 0xff;
            destDestAddress[6] = 0xff;
            destDestAddress[7] = 0xff;
            return destDestAddress;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }
    }
    /// <summary>
    /// Instance wrapper around BuildFileHeader, with no error handling of its own.
    /// </summary>
    public byte[] BuildHeader(int length)
    {
        byte[] dataArray = BuildFileHeader(length);
        return dataArray;
    }
    /// <summary>
    /// Produces 10 bytes: the 4-byte length argument, then 16-bit 0, 3 and 0; BuildInterfaceBlock
    /// builds the same layout into a fixed array.
    /// </summary>
    public static byte[] BuildFileHeader(int length)
    {
        try
        {
            var combinedHeader = new List<byte>();
            combinedHeader.AddRange(BitConverter.GetBytes(length));
            combinedHeader.AddRange(BitConverter.GetBytes((short)0));
            combinedHeader.AddRange(BitConverter.GetBytes((short)3));
            combinedHeader.AddRange(BitConverter.GetBytes((short)0));
            byte[] returnResult = combinedHeader.ToArray();
            return returnResult;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }
    }
    /// <summary>
    /// Joins a 10-byte header stamped with SecondaryStamp, a ProfileRecord built from the current
    /// scan index list, the section header bytes, and 4 + EntryCount*22 zero bytes; EntryCount 10
    /// reserves 224 bytes.
    /// </summary>
    public static byte[] BuildInfoBlock(RecordHeader Header, int EntryCount)
    {
        try
        {
            var CombinedData = new List<byte>();
            CombinedData.AddRange(BuildFileHeader(BuildStamps.SecondaryStamp));
            // The first and last entries of the shared scan list supply the time range, so an
            // empty list throws below and the method returns null.
            List<PacketIndexEntry> Entries = WinFiApp.GetViewState().Scan_Index_List;
            // The profile holds the assembly version, the first entry's date and time, the machine
            // and user names, the activation level, the entry count and the first and last
            // timestamps in ticks.
            ProfileRecord Profile = new ProfileRecord()
            {
                Tag = Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                Title = Entries[0].Timestamp.ToShortDateString() + StringTable.aca(1626845920) + Entries[0].Timestamp.ToLongTimeString(),
                Company = StringTable.aca(1626842072),
                Product = Environment.MachineName,
                Model = Environment.UserName,
                Flag1 = (byte)LicenseActivator.ActivationLevel2(),
                Flag2 = 0,
                Value1 = Entries.Count,
                Value2 = 0L,
                Value3 = Entries[0].Timestamp.Ticks,
                Value4 = Entries[Entries.Count - 1].Timestamp.Ticks
            };
            CombinedData.AddRange(Profile.ToBytes());
            CombinedData.AddRange(Header.ToBytes());
            // Zeroed space sized from EntryCount; nothing in this method fills it.
            CombinedData.AddRange(new byte[4 + EntryCount * 22]);
            byte[] results = CombinedData.ToArray();
            return results;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }
    }
    /// <summary>
    /// Returns a zero-padded copy rounded up to a multiple of 4: 13 bytes become 16, an aligned
    /// 8-byte input gives a new 8-byte array, and null input is caught and yields null.
    /// </summary>
    public static byte[] PadTo4(byte[] FrameInput)
    {

        try
        {
            byte[] AlignedData = new byte[(FrameInput.Length + 3) / 4 * 4]; // Round up to nearest multiple of 4
            Array.Copy(FrameInput, AlignedData, FrameInput.Length); // Copy original data into aligned array
            return AlignedData;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }
    }
    /// <summary>
    /// Same 10-byte layout as BuildFileHeader, filled by copying into fixed offsets 0, 4, 6 and 8.
    /// </summary>
    public byte[] BuildInterfaceBlock(int length)
    {
        try
        {
            var TypeArray = new byte[10];
            BitConverter.GetBytes(length).CopyTo(TypeArray, 0);
            BitConverter.GetBytes((short)0).CopyTo(TypeArray, 4);
            BitConverter.GetBytes((short)3).CopyTo(TypeArray, 6);
            BitConverter.GetBytes((short)0).CopyTo(TypeArray, 8);
            byte[] results = TypeArray;
            return results;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }
    }
    /// <summary>
    /// Builds a 10-byte TertiaryStamp header, appends Pointer, pads the pair to a multiple of 4,
    /// then frames it the way BuildPaddedBlock does: 19373, a 16-bit length, QuaternaryStamp as an
    /// int, the data, and two zero shorts.
    /// </summary>
    public byte[] BuildPacketRecord(ref List<PacketIndexEntry> PcapDataGlobalRecord,
        ref PcapWriter generator, byte[] Pointer)
    {
        List<byte> CombinedDataFrames = new List<byte>();
        try
        {
            #region DataPayLoad
            //

            byte[] PCAPDefaultBuffer = this.BuildInterfaceBlock(BuildStamps.TertiaryStamp);
            // Padding covers header and Pointer together, so the 16-bit length written next
            // already includes any fill bytes.
            byte[] AlignedDataFrame = PadTo4(PCAPDefaultBuffer.Concat(Pointer).ToArray());

            //
            CombinedDataFrames.AddRange(BitConverter.GetBytes((short)19373));
            short mgt = (short)AlignedDataFrame.Length;
            CombinedDataFrames.AddRange(BitConverter.GetBytes(mgt));
            int length = BuildStamps.QuaternaryStamp;
            CombinedDataFrames.AddRange(BitConverter.GetBytes(length));
            CombinedDataFrames.AddRange(AlignedDataFrame);
            //
            CombinedDataFrames.AddRange(BitConverter.GetBytes((short)0));
            CombinedDataFrames.AddRange(BitConverter.GetBytes((short)0));
            //
            byte[] ResultFramesCombined = new byte[CombinedDataFrames.Count];
            CombinedDataFrames.CopyTo(0, ResultFramesCombined, 0, CombinedDataFrames.Count);
            return ResultFramesCombined;
            #endregion
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }

    }
    /// <summary>
    /// Like BuildPacketRecord, but the payload is a SecondaryStamp header, Pointer, the generator's
    /// section header bytes and a zeroed area sized by the generator's index table, padded to 4 as
    /// one unit.
    /// </summary>
    public byte[] BuildStatsRecord(ref List<PacketIndexEntry> PcapDataGlobalRecord,
        ref PcapWriter generator, byte[] Pointer)
    {
        try
        {
            byte[] PCAPHeaderBuffer = this.BuildInterfaceBlock(BuildStamps.SecondaryStamp);
            byte[] RecordHeaderBytes = generator.GetSectionHeader().ToBytes();
            // Sets the record count on the generator's index table to the list size before its
            // Length is read to size the zeroed area.
            generator.GetIndexTable().recordCount = PcapDataGlobalRecord.Count;
            byte[] ReservedBytes = new byte[generator.GetIndexTable().Length];
            // Pieces are copied back to back at running offsets: header at 0, Pointer after it,
            // section header after that, zeroed area last.
            byte[] AlignedDataFrame = new byte[PCAPHeaderBuffer.Length + Pointer.Length + RecordHeaderBytes.Length + ReservedBytes.Length];
            Array.Copy(PCAPHeaderBuffer, AlignedDataFrame, PCAPHeaderBuffer.Length);
            Array.Copy(Pointer, 0, AlignedDataFrame, PCAPHeaderBuffer.Length, Pointer.Length);
            Array.Copy(RecordHeaderBytes, 0, AlignedDataFrame, PCAPHeaderBuffer.Length + Pointer.Length, RecordHeaderBytes.Length);
            Array.Copy(ReservedBytes, 0, AlignedDataFrame, PCAPHeaderBuffer.Length + Pointer.Length + RecordHeaderBytes.Length, ReservedBytes.Length);
            AlignedDataFrame = PadTo4(AlignedDataFrame);
            // Held in 16 bits, so the padded payload has to stay within 32767 bytes for this
            // length to be correct.
            short mgt = (short)AlignedDataFrame.Length;
            int length = BuildStamps.QuaternaryStamp;
            //
            List<byte> CombinedDataFrames = new List<byte>();
            CombinedDataFrames.AddRange(BitConverter.GetBytes((short)19373));
            CombinedDataFrames.AddRange(BitConverter.GetBytes(mgt));
            CombinedDataFrames.AddRange(BitConverter.GetBytes(length));
            CombinedDataFrames.AddRange(AlignedDataFrame);
            //
            CombinedDataFrames.AddRange(BitConverter.GetBytes((short)0));
            CombinedDataFrames.AddRange(BitConverter.GetBytes((short)0));
            //
            byte[] ResultFramesCombined = new byte[CombinedDataFrames.Count];
            CombinedDataFrames.CopyTo(0, ResultFramesCombined, 0, CombinedDataFrames.Count);
            return ResultFramesCombined;
        }
        catch (Exception Ex)
        {
            WinFiApp.LogException(LogSource,
            WinFiApp.GetCallerName(),
            Ex);
            return null;
        }

    }

    #endregion


}
