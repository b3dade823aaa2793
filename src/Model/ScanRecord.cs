using WinFi.Shared.MVVM;

/// <summary>
///     Object holds a scan session record
/// </summary>
public sealed class ScanRecord : NotifyBase
{
    private string name;
    private string folderName;
    private System.DateTime date;
    private System.DateTime start;
    private System.DateTime end;
    private System.TimeSpan length;
    private int scanCount;
    private long dateTime;

    /// <summary>
    ///     Creates a copy of the given record
    /// </summary>
    public ScanRecord Clone(ScanRecord source)
    {
        var copy = new ScanRecord
        {
            Date = source.Date,
            DateTime = source.DateTime,
            End = source.End,
            FolderName = source.FolderName,
            Length = source.Length,
            Name = source.Name,
            ScanCount = source.ScanCount,
            Start = source.Start
        };
        return copy;
    }

    /// <summary>
    ///     Gets or sets the record name
    /// </summary>
    public string Name
    {
        get => name;
        set
        {
            if (name != value)
            {
                name = value;
                OnPropertyChanged(StringTable.GetString(1626847156));
            }
        }
    }

    /// <summary>
    ///     Gets or sets the folder name
    /// </summary>
    public string FolderName
    {
        get => folderName;
        set
        {
            if (folderName != value)
            {
                folderName = value;
                OnPropertyChanged(StringTable.GetString(1626844057));
            }
        }
    }

    /// <summary>
    ///     Gets or sets the date
    /// </summary>
    public System.DateTime Date
    {
        get => date;
        set
        {
            if (date != value)
            {
                date = value;
                OnPropertyChanged(StringTable.GetString(1626844136));
            }
        }
    }

    /// <summary>
    ///     Gets or sets the start time
    /// </summary>
    public System.DateTime Start
    {
        get => start;
        set
        {
            if (start != value)
            {
                start = value;
                OnPropertyChanged(StringTable.GetString(1626861987));
            }
        }
    }

    /// <summary>
    ///     Gets or sets the end time
    /// </summary>
    public System.DateTime End
    {
        get => end;
        set
        {
            if (end != value)
            {
                end = value;
                OnPropertyChanged(StringTable.GetString(1626844133));
            }
        }
    }

    /// <summary>
    ///     Gets or sets the duration
    /// </summary>
    public System.TimeSpan Length
    {
        get => length;
        set
        {
            if (length != value)
            {
                length = value;
                OnPropertyChanged(StringTable.GetString(1626851042));
            }
        }
    }

    /// <summary>
    ///     Gets or sets the number of scans
    /// </summary>
    public int ScanCount
    {
        get => scanCount;
        set
        {
            if (scanCount != value)
            {
                scanCount = value;
                OnPropertyChanged(StringTable.GetString(1626844159));
            }
        }
    }

    /// <summary>
    ///     Gets or sets the date time in binary
    /// </summary>
    public long DateTime
    {
        get => dateTime;
        set
        {
            if (dateTime != value)
            {
                dateTime = value;
                OnPropertyChanged(StringTable.GetString(1626849677));
            }
        }
    }
}
