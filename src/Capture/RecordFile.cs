using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

/// <summary>
/// A file that WinFi writes: the path, its writer, and the models of its sections (header, profile, notes
/// pointer, scan index, notes). Callers use several names for the same member.
/// </summary>
public class RecordFile
{
    private string path;
    private BinaryWriter writer;
    private readonly Filter fileHeader = new Filter();
    private ProfileRecord profile = new ProfileRecord();
    private readonly RecordHeader sectionHeader = new RecordHeader();
    private readonly RecordTable indexTable = new RecordTable { records = new List<PacketIndexEntry>() };
    private readonly EntryTable trailer = new EntryTable { Entries = new List<WifiProfile>() };

    public void SetPath(string value) => path = value;

    public string GetPath() => path;

    /// <summary>Creates (or empties) the file and opens it for writing.</summary>
    public void Create()
    {
        writer = new BinaryWriter(new FileStream(path, FileMode.Create, FileAccess.ReadWrite));
    }

    public void Open(string value)
    {
        SetPath(value);
        Create();
    }

    public bool IsOpen() => writer != null;

    public bool Read_Status() => IsOpen();

    public void Close()
    {
        writer?.Close();
        writer = null;
    }

    public void Close_File() => Close();

    public BinaryWriter GetWriter() => writer;

    public BinaryWriter Get_Writer() => writer;

    /// <summary>Writes n zero bytes (room for a table that is written later).</summary>
    public async Task Write_AllAsync(int n)
    {
        await writer.BaseStream.WriteAsync(new byte[n], 0, n);
    }

    public Filter GetFileHeader() => fileHeader;

    public Filter Get_HeaderModel() => fileHeader;

    public ProfileRecord GetProfile() => profile;

    public ProfileRecord Get_PayloadModel() => profile;

    public void LoadProfile(ProfileRecord value) => profile = value;

    public RecordHeader GetSectionHeader() => sectionHeader;

    public RecordHeader GetSectionInfo() => sectionHeader;

    public RecordHeader Get_BodyModel() => sectionHeader;

    public RecordTable GetIndexTable() => indexTable;

    public RecordTable GetPacketIndex() => indexTable;

    public RecordTable Get_RecordModel() => indexTable;

    /// <summary>The per-network notes.</summary>
    public EntryTable GetTrailer() => trailer;

    public EntryTable GetDataBuffer() => trailer;

    public EntryTable Get_TrailerModel() => trailer;
}
