using System.Collections.Generic;

/// <summary>
/// Reads a recorded scan file's title and scan index for the archive list (ColumnResizer). Despite its name it only
/// reads, through <see cref="CaptureSource"/>; the writer is ScanExporter.
/// </summary>
public sealed class DocumentSaver
{
    /// <summary>The file's title.</summary>
    public sealed class Header
    {
        public string Name { get; set; }
    }

    private readonly CaptureSource source;

    public DocumentSaver(string file, bool readOnly)
    {
        source = new CaptureSource(file, readOnly);
    }

    /// <summary>Opens the file and reads its metadata; false when it is no readable scan file.</summary>
    public bool TryRunSave() => source.Open();

    public RecordTable GetIndex()
    {
        List<PacketIndexEntry> entries = source.GetIndex() ?? new List<PacketIndexEntry>();
        return new RecordTable { records = entries, recordCount = entries.Count };
    }

    public Header GetHeader() => new Header { Name = source.GetHeader()?.Title };

    /// <summary>Releases the file.</summary>
    public void Close() => source.Start();
}
