/*
 * Opens a capture file, splits its packets into segments, and writes profile data back into the
 * file. ParseCaptureFile reopens the stream at getPath() and walks the blocks by type and length.
 * For each usable packet block of link type 105 or 127, it updates a segment counter according to
 * the Options setting: Count, Channel or Minute. Each counter change closes a FileSegment plus a
 * timestamped Records entry, and page 0 is reported once the first segment closes. Close saves
 * through SaveFile when the file is not persistent and the tracker is dirty. A signal-quality
 * label converter and a bindable grid column model follow.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Data;

using WinFi;
using WinFi.Shared.MVVM;
using WinFi.Shared.PCAP.Elements;
using Spectrum.Views;

public sealed class PcapFileHandler : PacketLoader
{
    private static string tag = $"[PacketFile.cs] ";

    /// <summary>
    /// Starts with empty tables. Header.Ticks of 0 makes Export append its block instead of
    /// overwriting one. IsExists and IsReadable are set true without touching the file.
    /// </summary>
    public PcapFileHandler(string path, bool isPersistentFile = false)
    {
        Path = path;

        IsExists = true;

        IsReadable = true;

        IsPersistent = isPersistentFile;

        Filter = new Filter();

        Profile = new ProfileRecord();

        Header = new RecordHeader() { Ticks = 0L, Sequence = 0 };

        Records = new RecordTable() { recordCount = 0, records = new List<PacketIndexEntry>() };

        ProfileTable = new EntryTable() { EntryCount = 0, Entries = new List<WifiProfile>() };
    }

    public override bool Initialize()
    {
        try
        {
            return Open();
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// The reader is closed before any save. SaveFile is async void, so Close goes on to reset the
    /// tracker without waiting for the write, and the reset happens whether or not a save ran.
    /// </summary>
    public override void Close()
    {
        try
        {
            Reader_Close();

            // Only a non-persistent file saves its pending changes on close
            if (!IsPersistent)
            {
                if (WinFiApp.Tracker.IsDirty)
                    SaveFile();
            }

            WinFiApp.Tracker.Reset();
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Rescans the whole file from byte 0. Stream must be non-null on entry, since disposing it is
    /// the first step. Any exception is logged and ends the scan, keeping the segments built so
    /// far.
    /// </summary>
    public override void ParseCaptureFile()
    {
        long packetIndexStart = 0;
        long lastPacketIndex = 0;
        bool leftover = false;

        try
        {
            Stream.Dispose();

            Records.records = new List<PacketIndexEntry>();

            Stream = new FileStream(getPath(), FileMode.Open, FileAccess.Read);

            Reader = new BinaryReader(Stream);

            // Inspect/profile - pcap file data
            byte[] byteArray = Reader.ReadBytes(24);
            // The first 24 bytes are only inspected. The rewind below puts the position back at
            // byte 0, so the block loop consumes them as its first block.
            Inspection = new RecordHeader2(byteArray);

            // Revert the position and keep it intact, used for sizing
            Reader.BaseStream.Position -= 24;

            // Without the expected magic, nothing is parsed and no segments are added.
            if (Inspection.HasMagic())
            {
                int channel = 0;
                DateTime packetMinute = WinFiApp.UnixEpoch;

                // Used only in Minute mode, as a number of seconds. It defaults to 30 when the
                // saved Interval is null.
                int maxPacketCount = 30/*Interval*/;
                if (WinFiApp.GetSettingsHost().Information.LastFileSettings?.Interval != null)
                    maxPacketCount = (int)WinFiApp.GetSettingsHost().Information.LastFileSettings?.Interval;

                long startindex = 0; // the offset of the current segment
                int packetLength = 0;
                int packetLengthStart = 0;

                int currentPacketCount = 0;
                int type = 0;
                int currentPacketCountIndex = 0;

                int bugMark = 40;

                int datalinkType = 0;

                bool done = false;
                DateTime packetDateTime = DateTime.Now.ToLocalTime();
                DateTime segmentTime = packetDateTime;
                long segmentEnd = 0;

                while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                {
                    // Peeks at the block type and length, then rewinds 8 bytes so every branch
                    // sees the block from its first byte. Each branch must leave the position at
                    // the next block.
                    var hdr = Reader.ReadInt32();
                    var len = Reader.ReadInt32();
                    Reader.BaseStream.Position -= 8;

                    // a block must advance and fit in the rest of the file
                    if (len <= 0 || len > Reader.BaseStream.Length - Reader.BaseStream.Position)
                        break;

                    if (hdr == RecordHeader2.MagicNumber)
                    {
                        // skip headers to reach packets
                        var buffer = Reader.ReadBytes(len);
                        // The block is read only to consume it. Its Payload is touched and
                        // discarded.
                        var dlh = new RecordHeader2(buffer);
                        _ = dlh.Payload;
                    }
                    else if (hdr == RecordHeader2.Kind01)
                    {
                        byte[] buffer = Reader.ReadBytes(len);
                        new FileHeader(buffer);
                        // A null LinkType gives 0, which neither packet branch accepts, so every
                        // later packet block is skipped whole.
                        datalinkType = FileHeader.LinkType.GetValueOrDefault();
                    }
                    else if (hdr == RecordHeader2.Kind06)
                    {
                        if (datalinkType == 105 || datalinkType == 127)
                        {
                            var b1 = Reader.ReadBytes(28); // packet length + min(size(RadioTap))
                            var analysis = new RecordHeader3(b1);

                            // The packet is used only when the trailer offset is known and at
                            // least HeaderLength bytes remain after it. Otherwise the rest of the
                            // block beyond the 28 bytes already read is skipped.
                            if (analysis.TrailerOffset != null && (len - (int)analysis.TrailerOffset) >= analysis.HeaderLength)
                            {
                                int pktsize = (int)analysis.TrailerOffset;
                                // Rounds up to a multiple of 4: a TrailerOffset of 13 becomes (13
                                // + 3) / 4 * 4 = 16, while 16 stays 16.
                                pktsize = ((pktsize + (4 - 1)) / 4) * 4;

                                // The frame is what remains. For example, len 100, pktsize 16 and
                                // HeaderLength 12 give a 72-byte frame.
                                int wframe = len - pktsize - analysis.HeaderLength;

                                Reader.BaseStream.Position += pktsize;

                                analysis.Payload = Reader.ReadBytes(wframe);

                                // Returns to the point 28 bytes into the block. Every later step
                                // moves from this point and back to it.
                                Reader.BaseStream.Position -= (pktsize + wframe);

                                packetLength += len;

                                lastPacketIndex = packetIndexStart;
                                packetIndexStart++;

                                // currentPosition minus b1.Length is the block's first byte, which
                                // serves as segment start and end offset.
                                long currentPosition = Reader.BaseStream.Position;

                                if (startindex == 0)
                                    startindex = currentPosition - b1.Length;

                                short len2 = 0;

                                if (datalinkType == 127)
                                {
                                    Reader.BaseStream.Position += 2; // padding

                                    len2 = Reader.ReadInt16(); // the length of the radio tap header
                                    Reader.BaseStream.Position -= 4; // revert back

                                    // Reads the radio tap header from the 28-byte point. A null
                                    // timestamp keeps the previous packet's time, or the scan's
                                    // start time for the first packet.
                                    var rhr1 = new Radio_Tap_Header(Reader.ReadBytes(len2));

                                    var timestamp = rhr1.get_timestamp();
                                    if (timestamp != null)
                                        packetDateTime = WinFiApp.UnixEpoch.AddTicks((long)timestamp.ToTicks());

                                    Reader.BaseStream.Position -= len2;
                                }

                                // The first packet's time stamps the first segment.
                                if (packetIndexStart == 1)
                                    segmentTime = packetDateTime;

                                if (WinFiApp.GetSettingsHost().Information.LastFileSettings.Options == "Count")
                                {
                                    currentPacketCountIndex++;

                                    // The counter bumps on every bugMark-th packet, and that
                                    // packet opens the next segment. With bugMark 40, packets 1 to
                                    // 39 form the first segment and packet 40 starts the second.
                                    if (currentPacketCountIndex == bugMark)
                                    {
                                        currentPacketCount++;
                                        currentPacketCountIndex = 0;
                                    }
                                }

                                if (WinFiApp.GetSettingsHost().Information.LastFileSettings.Options == "Channel")
                                {
                                    // Reads the Int16 at len2 + 22 bytes past the 28-byte point,
                                    // then steps back so the net move is zero. A value different
                                    // from the previous one bumps the counter; the previous value
                                    // starts at 0.
                                    Reader.BaseStream.Position += len2;
                                    Reader.BaseStream.Position += 22; // padding to reach Channel, IEEE Header
                                    var ch = Reader.ReadInt16();
                                    Reader.BaseStream.Position -= 24; // padding to reach Channel

                                    if (ch != channel)
                                    {
                                        currentPacketCount++;
                                        channel = ch;
                                    }

                                    Reader.BaseStream.Position -= len2;
                                }

                                if (WinFiApp.GetSettingsHost().Information.LastFileSettings.Options == "Minute")
                                {
                                    if (packetIndexStart == 1)
                                        packetMinute = packetDateTime;

                                    // A packet at least maxPacketCount seconds after the reference
                                    // time bumps the counter and becomes the new reference. With
                                    // 30, packets at 0 s, 29 s and 31 s put the third into a new
                                    // segment.
                                    var delta = packetDateTime.Subtract(packetMinute);
                                    if (delta.TotalSeconds >= maxPacketCount)
                                    {
                                        currentPacketCount++;

                                        packetMinute = packetDateTime;
                                    }
                                }

                                // A counter change closes the segment running from startindex to
                                // this block's start, stamped with that segment's first packet
                                // time. This packet then opens the next segment.
                                if (currentPacketCount != type)
                                {
                                    // add a time stamp
                                    Records.records.Add(new PacketIndexEntry() { Timestamp = segmentTime.ToLocalTime() });

                                    // add offset counter - for this entry
                                    FileSegment segment = new FileSegment();
                                    segment.SetStartOffset(startindex);
                                    segment.Length = (int)(currentPosition - b1.Length - startindex);
                                    Segments.Add(segment);

                                    type = currentPacketCount;

                                    // reset length, and start position
                                    packetLength = packetLengthStart;
                                    startindex = currentPosition - b1.Length;
                                    segmentTime = packetDateTime;
                                    done = false;
                                }

                                else
                                {
                                    done = true;
                                }

                                // The first time the counter reaches 1, page 0 is loaded and
                                // reported. The position is saved and restored around the call, so
                                // the scan resumes at this block whatever the load does to the
                                // reader.
                                if (!leftover && currentPacketCount == 1)
                                {
                                    leftover = true;

                                    var current = Reader.BaseStream.Position;
                                    ReportFirstPage(LoadPage(0));
                                    Reader.BaseStream.Position = current;
                                }

                                // skip this block
                                Reader.BaseStream.Position += len2;
                                // The len2 terms cancel, so for either link type the advance from
                                // the 28-byte point is pktsize + wframe + 4. segmentEnd marks
                                // where the last used packet ends.
                                Reader.BaseStream.Position += 24; // IEEE
                                Reader.BaseStream.Position += pktsize - len2 - 24;
                                Reader.BaseStream.Position += wframe;
                                Reader.BaseStream.Position += 4;
                                segmentEnd = Reader.BaseStream.Position;
                            }
                            else
                            {
                                Reader.BaseStream.Position += len - b1.Length;
                            }
                        }
                        else
                        {
                            Reader.BaseStream.Position += len;
                        }
                    }

                    else
                    {
                        Reader.BaseStream.Position += len;
                    }
                }

                // Closes the last open segment, ending at segmentEnd rather than at the file's
                // end.
                if (packetIndexStart > 0)
                {
                    Records.records.Add(new PacketIndexEntry() { Timestamp = segmentTime.ToLocalTime() });

                    FileSegment segment = new FileSegment();
                    segment.SetStartOffset(startindex);
                    segment.Length = (int)(segmentEnd - startindex);
                    Segments.Add(segment);
                }

                // empty - initialise this offset sample
                if (Records.records.Count < 1)
                {
                    // Reached only when no packet was counted, so startindex and packetLength are
                    // still 0. The placeholder segment therefore starts at 0 with length
                    // RecordHeaderLength, and once the magic check passes the tables are not left
                    // empty.
                    Records.records.Add(new PacketIndexEntry() { Timestamp = packetDateTime.ToLocalTime() });

                    FileSegment segment = new FileSegment();
                    segment.SetStartOffset(startindex);
                    segment.Length = packetLength + CaptureLimits.RecordHeaderLength;
                    Segments.Add(segment);
                }
            }
        }

        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);
        }

        // Files whose counter never reached 1 report page 0 here. This also runs when the scan
        // ended by exception.
        if (!leftover && packetIndexStart > 0)
            ReportFirstPage(LoadPage(0));

        // Zero-based index of the last counted packet, one less than the packet count, or 0 when
        // none was counted.
        LastPacketIndex = lastPacketIndex;
    }

    /// <summary>
    /// Acts only while the metadata model is flagged new. The flag is cleared first, so later calls
    /// do nothing. As async void, it cannot be awaited by callers.
    /// </summary>
    public async void SaveRecord(ProfileRecord profile, Filter filter)
    {
        try
        {
            Profile = profile;

            // Save the meta data
            if (WinFiApp.GetViewState().Current.Meta_Data_UI_Model.IsNew)
            {
                WinFiApp.GetViewState().Current.Meta_Data_UI_Model.IsNew = false;

                Reader_Close();

                // Dump meta information to file
                using (FileStream fs = new FileStream(getPath(), FileMode.OpenOrCreate, FileAccess.Write))
                {
                    using (var writer = new StreamWriter(fs))
                    {
                        // Writes profile.Revision bytes of the profile's byte form at offset 42
                        // through the underlying stream. OpenOrCreate does not truncate, so the
                        // rest of the file is kept.
                        writer.BaseStream.Position = 42;
                        await writer.BaseStream.WriteAsync(profile.ToBytes(), 0, profile.Revision);
                    }
                }

                // Compression runs after the using blocks have closed the file.
                if (IsCompressed)
                    FileArchiver.GzipDirectory(getPath(), getArchivePath());
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);
        }
    }

    /// <summary>
    /// Opens the file for writing without truncation and lets Export place its block. Like
    /// SaveRecord, it is async void.
    /// </summary>
    public async void SaveFile()
    {
        try
        {
            using (FileStream fs = new FileStream(getPath(), FileMode.OpenOrCreate, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    await Export(sw);
                }
            }

            if (IsCompressed)
                FileArchiver.GzipDirectory(getPath(), getArchivePath());
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);
        }
    }

    private async Task<bool> Export(StreamWriter writer)
    {
        try
        {
            // Reloads the table from settings so the block carries the current profiles.
            ProfileTable.LoadFromSettings();

            List<byte> buffer = new List<byte>();
            buffer.AddRange(PcapWriter.BuildFileHeader(BuildStamps.TertiaryStamp));
            buffer.AddRange(ProfileTable.ToBytes());
            // The block wraps a file header followed by the profile table bytes.
            byte[] encoded = PcapWriter.BuildBlock(buffer.ToArray());

            // A positive Header.Ticks is used as the file offset of an existing block, which is
            // overwritten in place.
            if (Header.Ticks > 0)
            {
                writer.BaseStream.Position = Header.Ticks;
                await writer.BaseStream.WriteAsync(encoded, 0, encoded.Length);
            }
            else
            {
                // Otherwise the block is appended at the end. The old length, as an 8-byte long in
                // machine byte order, is written at offset 1576, followed by the bytes of
                // Header.Sequence. For a 5000-byte file, the block starts at 5000 and 5000 is
                // stored there.
                long lastBlockSizeAreaStart = writer.BaseStream.Length;
                long lastBlockSizeIndex = 1576;

                writer.BaseStream.Position = writer.BaseStream.Length;
                await writer.BaseStream.WriteAsync(encoded, 0, encoded.Length);

                writer.BaseStream.Position = lastBlockSizeIndex;

                byte[] first = BitConverter.GetBytes(lastBlockSizeAreaStart);
                byte[] second = BitConverter.GetBytes(Header.Sequence);

                await writer.BaseStream.WriteAsync(first, 0, first.Length);
                await writer.BaseStream.WriteAsync(second, 0, second.Length);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }
}

/// <summary>
/// Turns a WiFi_Model's MinLinkQuality into a quality label using the "Ten" thresholds of the
/// current display mode's profile. A value that is not a WiFi_Model throws inside the try and
/// yields an empty string.
/// </summary>
public sealed class SignalQualityConverter3 : IValueConverter
{
    private static string tag = $"[Windows_Bool.cs] ";

    public SignalQualityConverter3() { }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        WiFi_Model model;
        object bssid = null;

        try
        {
            model = value as WiFi_Model;

            bssid = Value("Ten", model.MinLinkQuality);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(tag, WinFiApp.GetCallerName(), ex);
            return string.Empty;
        }

        return bssid;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Maps option to a threshold index: Vista 0, Seven 1, Ten 2, Eleven 3, anything else 0.
    /// </summary>
    private string Value(string option, double value)
    {
        string returnValue;

        int optionIndex = 0;
        if (option == "Vista")
            optionIndex = 0;
        else if (option == "Seven")
            optionIndex = 1;
        else if (option == "Ten")
            optionIndex = 2;
        else if (option == "Eleven")
            optionIndex = 3;

        // A negative reading v becomes 100 - |v|, so -65 becomes 35. Vista then flips the scale,
        // turning 35 into 65.
        value = (value < 0) ? 100 - Math.Abs(value) : value;
        if (option == "Vista")
            value = 100 - value;

        var excellent_Start = WinFiApp.GetSettingsHost().Root.Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[optionIndex].Excellent_Start;
        var good_Start = WinFiApp.GetSettingsHost().Root.Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[optionIndex].Good_Start;
        var good_End = WinFiApp.GetSettingsHost().Root.Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[optionIndex].Good_End;
        var weak_Start = WinFiApp.GetSettingsHost().Root.Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[optionIndex].Weak_Start;
        var weak_End = WinFiApp.GetSettingsHost().Root.Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[optionIndex].Weak_End;
        var poor_Start = WinFiApp.GetSettingsHost().Root.Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[optionIndex].Poor_Start;

        // Vista and Eleven treat higher values as worse: above Poor_Start is POOR, and WEAK and
        // GOOD run from just above Start up to and including End.
        if (option == "Vista")
        {
            if (value > poor_Start)
                returnValue = "POOR";
            else if (value > weak_Start && value <= weak_End)
                returnValue = "WEAK";
            else if (value > good_Start && value <= good_End)
                returnValue = "GOOD";
            else
                returnValue = "EXCELLENT";
        }

        else if (option == "Eleven")
        {
            if (value > poor_Start)
                returnValue = "POOR";
            else if (value > weak_Start && value <= weak_End)
                returnValue = "WEAK";
            else if (value > good_Start && value <= good_End)
                returnValue = "GOOD";
            else
                returnValue = "EXCELLENT";

        }

        else 
        {
            // Other options treat lower values as worse, with WEAK and GOOD running from End up to
            // but excluding Start. In every branch, a value matching no band, including one in a
            // gap between bands, is labelled EXCELLENT.
            if (value < poor_Start)
                returnValue = "POOR";
            else if (value < weak_Start && value >= weak_End)
                returnValue = "WEAK";
            else if (value < good_Start && value >= good_End)
                returnValue = "GOOD";
            else
                returnValue = "EXCELLENT";
        }

        return returnValue;
    }

}

/// <summary>
/// Bindable description of one grid column. Every setter raises PropertyChanged even when the value
/// does not change.
/// </summary>
public sealed class GridColumnModel : NotifyBase
{
    private string id;
    private bool enabled;
    private int displayIndex;
    private string header;
    private string text;
    private string sortMemberPath;
    private bool? value;

    public GridColumnModel()
    {

    }

    public string ID
    {
        get { return id; }
        set { id = value; OnPropertyChanged("ID"); }
    }

    /// <summary>
    /// Raises its notice under the name Visibility, so a binding to isEnabled itself gets no change
    /// notice.
    /// </summary>
    public bool isEnabled
    {
        get { return enabled; }
        set { enabled = value; OnPropertyChanged("Visibility"); }
    }

    public int DisplayIndex
    {
        get { return displayIndex; }
        set { displayIndex = value; OnPropertyChanged("DisplayIndex"); }
    }

    public string Header
    {
        get { return header; }
        set { header = value; OnPropertyChanged("Header"); }
    }

    public string Text
    {
        get { return text; }
        set { text = value; OnPropertyChanged("Text"); }
    }

    public string SortMemberPath
    {
        get { return sortMemberPath; }
        set { sortMemberPath = value; OnPropertyChanged("SortMemberPath"); }
    }

    public bool? Value
    {
        get { return value; }
        // Also notifies as Visibility rather than as Value.
        set { this.value = value; OnPropertyChanged("Visibility"); }
    }

}
