using System.Collections.Generic;

/// <summary>
///     Object holds the persisted settings, session, metadata and record tables
/// </summary>
public class PersistedData
{
    private static string className = StringTable.GetString(1626851765);

    private Filter settings;
    private ProfileRecord session;
    private RecordHeader metadata;
    private RecordTable records;
    private EntryTable logRecords;

    /// <summary>
    ///     Initializes a new instance with empty tables
    /// </summary>
    public PersistedData()
    {
        SetSettings(new Filter());
        SetSession(new ProfileRecord());
        SetMetadata(new RecordHeader { Ticks = 0L, Sequence = 0 });
        SetRecords(new RecordTable { recordCount = 0, records = new List<PacketIndexEntry>() });
        SetLogRecords(new EntryTable { EntryCount = 0, Entries = new List<WifiProfile>() });
    }

    public Filter GetSettings()
    {
        return settings;
    }

    public void SetSettings(Filter value)
    {
        settings = value;
    }

    public ProfileRecord GetSession()
    {
        return session;
    }

    public void SetSession(ProfileRecord value)
    {
        session = value;
    }

    public RecordHeader GetMetadata()
    {
        return metadata;
    }

    public void SetMetadata(RecordHeader value)
    {
        metadata = value;
    }

    public RecordTable GetRecords()
    {
        return records;
    }

    public void SetRecords(RecordTable value)
    {
        records = value;
    }

    public EntryTable GetLogRecords()
    {
        return logRecords;
    }

    public void SetLogRecords(EntryTable value)
    {
        logRecords = value;
    }
}
