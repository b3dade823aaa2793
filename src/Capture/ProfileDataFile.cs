using System.Collections.Generic;
using System.Linq;
using Spectrum.Views;

public class ProfileDataFile : PacketLoader
{
    #region variables

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private RecordHeader2 header;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private List<FileSegment> records;
    private System.IO.Compression.GZipStream gzipStream;
    #endregion variables
    #region constructors

    public ProfileDataFile()
    {
        SetRecords(new List<FileSegment>());
    }
    #region private variables

    private static string logCategory = StringTable.aca(1626851439);

    #endregion private variables
    #region public properties

    // Item
    public RecordHeader2 GetHeader()
    {
        return header;
    }
    public void SetHeader(RecordHeader2 value)
    {
        header = value;
    }
    
    public List<FileSegment> GetRecords()
    {
        return records;
    }
    public void SetRecords(List<FileSegment> value)
    {
        records = value;
    }

    #endregion public properties
    #endregion constructors
    #region public methods

    public bool TryLoad()
    {
        try
        {
            IsOpen = false;

            if (!System.IO.File.Exists(Path))
            {
                CloseStreams();

                return false;
            }

            // Gzip files must be decompressed and transferred to normal binary streaming format.
            if (Path.ToLower().EndsWith(StringTable.aca(1626851803)))
            {
                // Decompress files to specific directory
                var directory = System.IO.Path.Combine(FileArchiver.CreateTempDirectory(), StringTable.aca(1626851797));
                FileArchiver.GunzipFile(Path, directory);

                // Release occupied files
                ArchivePath = Path;

                Path = directory;

                IsCompressed = true;

                // FileStream instance variable assignment
                Stream = new System.IO.FileStream(Path, System.IO.FileMode.Open);

                // BinaryReader instance variable assignment
                Reader = new System.IO.BinaryReader(Stream);
            }
            // If not a Gzip file, FileStream and BinaryReader can be assigned directly
            else
            {
                // FileStream instance variable assignment
                Stream = new System.IO.FileStream(Path, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                // BinaryReader instance variable assignment
                Reader = new System.IO.BinaryReader(Stream);
            }

            // Verify the header and load the data.
            if (LoadMetadata())
            {
                // Currently stream data
                IsOpen = true;

                return true;
            }
            else
            {
                CloseStreams();
            }
        }
        catch(System.Exception ex)
        {
            CloseStreams();
            WinFiApp.LogException(logCategory, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    // Release occupied resources.
    public void CloseStreams()
    {
        try
        {
            IsOpen = false;

            if (Reader != null)
            {
                Reader.Close();
                Reader.Dispose();
            }

            if (Stream != null)
            {
                Stream.Close();
                Stream.Dispose();
            }
        }
        catch (System.Exception ex)
        {
            WinFiApp.LogException(logCategory, WinFiApp.GetCallerName(), ex);
        }
    }

    #endregion public methods
    #region internal methods

    // Load meta data 
    private bool LoadMetadata()
    {
        try
        {
            HasMetadata = false;

            int magic = Reader.ReadInt32();
            int length = Reader.ReadInt32();
            Reader.BaseStream.Position -= 8;

            if (magic == RecordHeader2.MagicNumber)
            {
                var bytes = Reader.ReadBytes(length);
                var recordHeader = new RecordHeader2(bytes);

                Reader.BaseStream.Position -= length;

                if (recordHeader.Payload != null)
                {
                    for (int i = 0; i < recordHeader.Payload.Length; i++)
                    {
                        if (recordHeader.Payload.Length < i + 8)
                            break;

                        var chunkHeader = new System.ArraySegment<byte>(recordHeader.Payload, i, 8).ToArray();

                        int chunkTag = System.BitConverter.ToInt16(chunkHeader, 0);
                        int chunkLength = System.BitConverter.ToInt16(chunkHeader, 2);
                        int paddedLength = (chunkLength + 3) / 4 * 4;

                        if (chunkTag == 0x4BAD)
                        {
                            long stamp = System.BitConverter.ToInt32(chunkHeader, 4);

                            if (stamp == BuildStamps.QuaternaryStamp)
                            {
                                var chunk = new System.ArraySegment<byte>(recordHeader.Payload, i + 8, chunkLength).ToArray();

                                Filter = new Filter(new System.ArraySegment<byte>(chunk, 0, 10).ToArray());

                                if (Filter.Stamp == BuildStamps.SecondaryStamp)
                                {
                                    Profile = new ProfileRecord(new System.ArraySegment<byte>(chunk, 10, 1534).ToArray());
                                    Header = new RecordHeader(new System.ArraySegment<byte>(chunk, 1544, 12).ToArray());

                                    int tableLength = System.BitConverter.ToInt32(chunk, 1556);
                                    tableLength = 4 + tableLength * 22;

                                    Records = new RecordTable(new System.ArraySegment<byte>(chunk, 1556, tableLength).ToArray());

                                    HasMetadata = Records.recordCount > 0;
                                }

                                break;
                            }
                        }

                        i += paddedLength + 4 - 1;
                    }
                }

                return true;
            }
        }
        catch(System.Exception ex)
        {
            WinFiApp.LogException(logCategory, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    // Load meta data 
    public void ApplyOptionalSection()
    {
        try
        {
            if (Header.Ticks > 0)
            {
                Reader.BaseStream.Position = Header.Ticks;

                int magic = Reader.ReadInt32();
                int length = Reader.ReadInt32();
                Reader.BaseStream.Position -= 8;

                if (magic == RecordHeader2.MagicNumber)
                {
                    var bytes = Reader.ReadBytes(length);
                    var recordHeader = new RecordHeader2(bytes);

                    Reader.BaseStream.Position -= length;

                    if (recordHeader.Payload != null)
                    {
                        for (int i = 0; i < recordHeader.Payload.Length; i++)
                        {
                            if (recordHeader.Payload.Length < i + 8)
                                break;

                            var chunkHeader = new System.ArraySegment<byte>(recordHeader.Payload, i, 8).ToArray();

                            int chunkTag = System.BitConverter.ToInt16(chunkHeader, 0);
                            int chunkLength = System.BitConverter.ToInt16(chunkHeader, 2);
                            int paddedLength = (chunkLength + 3) / 4 * 4;

                            if (chunkTag == 0x4BAD)
                            {
                                long stamp = System.BitConverter.ToInt32(chunkHeader, 4);

                                if (stamp == BuildStamps.QuaternaryStamp)
                                {
                                    var chunk = new System.ArraySegment<byte>(recordHeader.Payload, i + 8, chunkLength).ToArray();

                                    Filter = new Filter(new System.ArraySegment<byte>(chunk, 0, 10).ToArray());

                                    if (Filter.Stamp == BuildStamps.TertiaryStamp)
                                    {
                                        Reader.BaseStream.Position += 42;

                                        ProfileTable.ReadFrom(Reader);
                                    }
                                }

                                break;
                            }

                            i += paddedLength + 4 - 1;
                        }
                    }
                }
            }
        }
        catch(System.Exception ex)
        {
            WinFiApp.LogException(logCategory, WinFiApp.GetCallerName(), ex);
        }
    }

    #endregion internal methods
}
