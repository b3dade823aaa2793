using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

/// <summary>
/// Reads a capture file for a player, whatever its format: a pcap file (CaptureFileLoader), a pcapng file with
/// WinFi's metadata (PcapFileHandler, ProfileDataFile; also gzipped), or WinFi's scan file (NetworkListLoader;
/// also zipped). Open() opens the file and reads its metadata, Stop() indexes the scans and hands on the first
/// page and the frame count, GetPage(i) reads one scan, Start() releases the file.
/// </summary>
public sealed class CaptureSource
{
    public delegate void PagesHandler(ObservableCollection<BeaconInfo> beacons);

    public delegate void OffsetHandler(long frameCount);

    private readonly string path;
    private readonly bool persistent;
    private PacketLoader loader;
    private PacketLoader metadata;
    private bool indexed;

    /// <summary>The player's metadata model; ReadProfile() hands back the record with its edits.</summary>
    public EnvironmentInfo Meta_Data_UI_Model;

    public CaptureSource(string path, bool persistent)
    {
        this.path = path;
        this.persistent = persistent;
    }

    /// <summary>Opens the file (again, after Start()) and reads its metadata.</summary>
    public bool Open()
    {
        if (loader != null)
        {
            return loader.Initialize();
        }
        string name = path.ToLower();
        if (name.EndsWith(StringTable.Get(1626863020)))
        {
            return OpenScanFile();
        }
        if (name.EndsWith(StringTable.Get(1626851640)))
        {
            loader = metadata = new CaptureFileLoader(path);
            return loader.Initialize();
        }
        if (name.EndsWith(StringTable.Get(1626851636)) || name.EndsWith(StringTable.Get(1626851586)))
        {
            return OpenPcapng();
        }
        return false;
    }

    private bool OpenScanFile()
    {
        string file = path;
        bool zipped = ZipArchiveHelper.IsValidFile(path);
        if (zipped)
        {
            file = Path.Combine(FileArchiver.CreateTempDirectory(), StringTable.Get(1626853282));
            ZipArchiveHelper.ExtractZip(path, file);
        }
        NetworkListLoader list = new NetworkListLoader { Path = file, ArchivePath = path, IsCompressed = zipped, IsPersistent = persistent };
        loader = metadata = list;
        if (!list.Initialize())
        {
            return false;
        }
        list.Filter = new Filter(list.Reader.ReadBytes(list.Filter.HeaderSize));
        list.Profile.ReadFrom(list.Reader);
        list.Header.ReadFrom(list.Reader);
        list.Records.ReadFrom(list.Reader);
        list.HasMetadata = true;
        if (list.Header.Ticks > 0)
        {
            list.Reader.BaseStream.Position = list.Header.Ticks;
            list.ProfileTable.ReadFrom(list.Reader);
        }
        return true;
    }

    private bool OpenPcapng()
    {
        ProfileDataFile data = new ProfileDataFile { Path = path };
        bool isPcapng = data.TryLoad();
        if (isPcapng)
        {
            data.ApplyOptionalSection();
        }
        data.CloseStreams();
        metadata = data;
        loader = new PcapFileHandler(data.Path, persistent) { ArchivePath = data.ArchivePath, IsCompressed = data.IsCompressed };
        return isPcapng && loader.Initialize();
    }

    /// <summary>Releases the file.</summary>
    public void Start()
    {
        loader?.Close();
    }

    /// <summary>Indexes the scans, handing on the first page and the frame count.</summary>
    public void Stop()
    {
        indexed = true;
        if (loader is NetworkListLoader list)
        {
            list.ReportFirstPage(list.GetNetworks(0));
            list.LastPacketIndex = list.Profile.Value2;
        }
        else
        {
            loader?.ParseCaptureFile();
        }
    }

    /// <summary>The beacons of scan index.</summary>
    public ObservableCollection<BeaconInfo> GetPage(int index)
    {
        if (loader is ReportLoader pcap)
        {
            return pcap.LoadEntries(index);
        }
        if (loader is NetworkListLoader list)
        {
            return list.GetNetworks(index);
        }
        return loader?.LoadPage(index) ?? new ObservableCollection<BeaconInfo>();
    }

    /// <summary>The number of scans.</summary>
    public int GetPacketCount() => GetIndex()?.Count ?? 0;

    /// <summary>The scans; a pcap or pcapng file is indexed on first use.</summary>
    public List<PacketIndexEntry> GetIndex()
    {
        if (!indexed && loader != null && !(loader is NetworkListLoader))
        {
            Stop();
        }
        return loader?.Records.records;
    }

    public void SetIndex(List<PacketIndexEntry> value)
    {
        if (loader != null)
        {
            loader.Records.records = value;
        }
    }

    /// <summary>True while the file is open; a player opens a released reader again before reading a page.</summary>
    public bool HasErrors() => loader != null && loader.IsOpen;

    /// <summary>The file carries notes.</summary>
    public bool IsReady() => metadata?.ProfileTable.EntryCount > 0;

    /// <summary>The file carries WinFi's metadata.</summary>
    public bool CanRead() => metadata != null && metadata.HasMetadata;

    /// <summary>The file is compressed.</summary>
    public bool IsFinished() => metadata != null && metadata.IsCompressed;

    public ProfileRecord ReadProfile() => CanRead() ? Meta_Data_UI_Model?.CopyTo(metadata.Profile) ?? metadata.Profile : null;

    public ProfileRecord GetHeader() => ReadProfile();

    public ProfileRecord GetProfileRecord() => ReadProfile();

    public Filter GetFilter() => metadata?.Filter;

    /// <summary>The id hashes of the last page's networks.</summary>
    public string GetName() => loader?.Feedback_Message;

    public void SubscribePages(PagesHandler handler) => loader?.SubscribePages(handler.Invoke);

    public void SubscribeOffset(OffsetHandler handler) => loader?.SubscribeOffset(handler.Invoke);

    /// <summary>Writes the profile back into the file (and its compressed original).</summary>
    public void SaveProfile(ProfileRecord profile, Filter filter)
    {
        metadata.Profile = profile;
        if (loader is PcapFileHandler handler)
        {
            handler.SaveRecord(profile, filter);
            return;
        }
        if (loader is NetworkListLoader list)
        {
            list.Reader_Close();
            using (FileStream stream = new FileStream(list.Path, FileMode.Open, FileAccess.Write))
            {
                stream.Position = list.Filter.HeaderSize;
                stream.Write(profile.ToBytes(), 0, profile.Revision);
            }
            if (list.IsCompressed)
            {
                File.Delete(path);
                ZipArchiveHelper.CreateZip(list.Path, path);
            }
            list.Open();
        }
    }
}
