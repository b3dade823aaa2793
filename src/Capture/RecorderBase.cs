using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WinFi.Shared.PCAP;
using WinFi.WLAN;

/// <summary>
/// Records the scans of a live source: ScanExporter writes them to a temporary file, ReportExporter keeps them in
/// memory. Each write slot goes by two names (one per subclass); the outer name hands on to the inner one, whose
/// base stamps the scan's time and the kind of data (0 = BSS entries, 1 = radiotap frames).
/// </summary>
public abstract class RecorderBase
{
    private readonly DateTime startTime;
    private DateTime endTime;
    private RecordMode mode;
    private ProfileRecord profile;
    private readonly Filter header = new Filter();
    private readonly RecordHeader trailer = new RecordHeader();
    private readonly RecordTable index = new RecordTable { records = new List<PacketIndexEntry>() };
    private readonly EntryTable attachment = new EntryTable { Entries = new List<WifiProfile>() };

    protected RecorderBase(DateTime start, string name)
    {
        startTime = start;
        endTime = start;
        profile = new ProfileRecord
        {
            Title = start.ToShortDateString() + StringTable.Get(1626845920) + start.ToLongTimeString(),
            Company = name,
            Value3 = start.Ticks
        };
    }

    public void SetMode(RecordMode value) => mode = value;

    public RecordMode GetMode() => mode;

    /// <summary>Whether the recorder holds scans that can be saved.</summary>
    public virtual bool IsOpen() => IsExportable();

    public virtual bool IsExportable() => false;

    /// <summary>Records one WLAN scan.</summary>
    public virtual void WriteEntriesAsync(IEnumerable<WinFiBssEntry> entries) => AddBssEntries(entries);

    public virtual void AddBssEntries(IEnumerable<WinFiBssEntry> entries) => Stamp(0);

    /// <summary>Records one scan of captured beacons.</summary>
    public virtual void WriteRecord(ObservableCollection<BeaconInfo> beacons) => AddFrames(beacons);

    public virtual void AddFrames(ObservableCollection<BeaconInfo> beacons) => Stamp(1);

    public void record_radiotap_data(ObservableCollection<BeaconInfo> beacons) => WriteRecord(beacons);

    public void Add_Frames(ObservableCollection<BeaconInfo> beacons) => WriteRecord(beacons);

    /// <summary>Ends the recording and saves it with the given metadata.</summary>
    public virtual void SaveScanAsync(ProfileRecord record)
    {
        SetProfile(record);
        ExportWithDialog(record);
    }

    public virtual void ExportWithDialog(ProfileRecord record)
    {
    }

    private void Stamp(short source)
    {
        endTime = DateTime.Now;
        header.Source = source;
        profile.Value4 = endTime.Ticks;
    }

    public DateTime GetStartTime() => startTime;

    /// <summary>The time of the last recorded scan.</summary>
    public DateTime GetEndTime() => endTime;

    public TimeSpan GetDuration() => endTime - startTime;

    public ProfileRecord GetProfile() => profile;

    public void SetProfile(ProfileRecord value) => profile = value;

    /// <summary>The scan file's header.</summary>
    public Filter GetHeader() => header;

    /// <summary>The pointer to the notes section.</summary>
    public RecordHeader GetTrailer() => trailer;

    /// <summary>The scan index.</summary>
    public RecordTable GetIndex() => index;

    /// <summary>The per-network notes.</summary>
    public EntryTable GetAttachment() => attachment;
}
/// <summary>Captured packets waiting to be parsed, first in first out; filled and emptied by different threads.</summary>
public sealed class PacketBuffer
{
    private readonly Queue<Packet> packets = new Queue<Packet>();

    public int Count
    {
        get
        {
            lock (packets)
            {
                return packets.Count;
            }
        }
    }

    public void Enqueue(Packet packet)
    {
        lock (packets)
        {
            packets.Enqueue(packet);
        }
    }

    /// <summary>Takes up to n packets.</summary>
    public Packet[] Dequeue(int n)
    {
        lock (packets)
        {
            List<Packet> taken = new List<Packet>();
            while (taken.Count < n && packets.Count > 0)
            {
                taken.Add(packets.Dequeue());
            }
            return taken.ToArray();
        }
    }
}

/// <summary>One scan kept in memory by ReportExporter: its time and either its BSS entries or its beacons.</summary>
public sealed class RecordEntry2
{
    private ObservableCollection<BeaconInfo> beacons;

    public DateTime Time { get; set; }

    public BssBlock[] Blocks { get; set; }

    public DateTime GetTimestamp() => Time;

    public ObservableCollection<BeaconInfo> GetBeacons() => beacons;

    public ObservableCollection<BeaconInfo> GetFrames() => GetBeacons();

    public void SetTimestamp(DateTime time) => Time = time;

    public void SetBlocks(BssBlock[] blocks) => Blocks = blocks;

    public void SetBeacons(ObservableCollection<BeaconInfo> frames) => beacons = frames;
}
