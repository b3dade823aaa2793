using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

/// <summary>
/// Base of the capture-file readers (pcap, pcapng, the pcapng metadata, WinFi's scan file): the file and its
/// streams, the tables that PersistedData holds (section header, profile, notes pointer, scan index, notes), the
/// scans' byte segments, and the first-page and frame-count events that CaptureSource passes on. The readers
/// name its members in several ways; each alias below stands for the readable member above it.
/// </summary>
public class PacketLoader : PersistedData
{
    private event Action<ObservableCollection<BeaconInfo>> PagesLoaded;
    private event Action<long> OffsetChanged;
    private long lastPacketIndex;
    private PcapGlobalHeader globalHeader;

    public string Path { get; set; }
    public string getPath() => Path;

    /// <summary>The original file when Path is its decompressed copy.</summary>
    public string ArchivePath { get; set; }
    public string getArchivePath() => ArchivePath;

    public FileStream Stream { get; set; }

    public BinaryReader Reader { get; set; }
    public BinaryReader GetReader() => Reader;

    public bool IsExists { get; set; }
    public bool IsReadable { get; set; }
    public bool IsPersistent { get; set; }

    public bool IsCompressed { get; set; }

    public bool IsOpen { get; set; }

    /// <summary>The file carries WinFi's metadata.</summary>
    public bool HasMetadata { get; set; }

    public Filter Filter { get => GetSettings(); set => SetSettings(value); }
    public Filter Current => Filter;

    public ProfileRecord Profile { get => GetSession(); set => SetSession(value); }

    public RecordHeader Header { get => GetMetadata(); set => SetMetadata(value); }

    public RecordTable Records { get => GetRecords(); set => SetRecords(value); }

    public EntryTable ProfileTable { get => GetLogRecords(); set => SetLogRecords(value); }

    /// <summary>Where each scan lies in the file.</summary>
    public List<FileSegment> Segments { get; } = new List<FileSegment>();
    public List<FileSegment> GetTableOfContents() => Segments;

    /// <summary>The section header block of a pcapng file.</summary>
    public RecordHeader2 Inspection { get; set; }

    /// <summary>The global header of a pcap file.</summary>
    public PcapGlobalHeader GetGlobalHeader() => globalHeader;
    public void SetGlobalHeader(PcapGlobalHeader value) => globalHeader = value;

    /// <summary>The link type of the file's packets.</summary>
    public int InterfaceIndex { get; set; }
    public int GetFormatVersion() => InterfaceIndex;

    /// <summary>The id hashes of the last page's networks.</summary>
    public string Feedback_Message { get; set; } = string.Empty;
    public string GetLogPrefix() => Feedback_Message;
    public void AppendLog(string value) => Feedback_Message = value;

    /// <summary>The index of the file's last packet; setting it reports the frame count.</summary>
    public long LastPacketIndex
    {
        get => lastPacketIndex;
        set
        {
            lastPacketIndex = value;
            OffsetChanged?.Invoke(value);
        }
    }

    /// <summary>Hands on the first page as soon as it is read.</summary>
    public void ReportFirstPage(ObservableCollection<BeaconInfo> firstPage) => PagesLoaded?.Invoke(firstPage);

    public void SubscribePages(Action<ObservableCollection<BeaconInfo>> handler) => PagesLoaded += handler;
    public void SubscribeOffset(Action<long> handler) => OffsetChanged += handler;

    /// <summary>Opens the file for reading; it stays open to others, such as the export that copies the played file.</summary>
    public bool Open()
    {
        Reader_Close();
        if (!File.Exists(Path))
        {
            return false;
        }
        Stream = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        Reader = new BinaryReader(Stream);
        IsOpen = true;
        return true;
    }

    public void Reader_Close()
    {
        Reader?.Close();
        Stream?.Close();
        IsOpen = false;
    }

    public virtual bool Initialize() => CanLoad();

    public virtual bool CanLoad() => Open();

    public virtual void Close() => CloseFile();

    public virtual void CloseFile() => Reader_Close();

    /// <summary>Reads the file's packets into scans (segments and index), handing on the first page.</summary>
    public virtual void ParseCaptureFile() => LoadCaptureFile();

    public virtual void LoadCaptureFile()
    {
    }

    /// <summary>The beacons of one scan of a pcapng file: the enhanced packet blocks of its segment.</summary>
    public ObservableCollection<BeaconInfo> LoadPage(int index)
    {
        if (index < 0 || index >= Segments.Count)
        {
            return new ObservableCollection<BeaconInfo>();
        }
        Reader.BaseStream.Position = Segments[index].GetStartOffset();
        return FrameParser.ParseDataFrames(Reader.ReadBytes(Segments[index].Length), FileHeader.LinkType.GetValueOrDefault());
    }
}
