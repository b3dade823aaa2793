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
            bqo(false);

            if (!System.IO.File.Exists(jam()))
            {
                CloseStreams();

                return false;
            }

            // Gzip files must be decompressed and transferred to normal binary streaming format.
            if (jam().ToLower().EndsWith(StringTable.aca(1626851803)))
            {
                // Decompress files to specific directory
                var directory = System.IO.Path.Combine(FileArchiver.CreateTempDirectory(), StringTable.aca(1626851797));
                FileArchiver.GunzipFile(jam(), directory);

                // Release occupied files
                bql(jam());

                bqk(directory);

                bqp(true);

                // FileStream instance variable assignment
                bqk(new System.IO.FileStream(jam(), System.IO.FileMode.Open));

                // BinaryReader instance variable assignment
                bqk(new System.IO.BinaryReader(jap()));
            }
            // If not a Gzip file, FileStream and BinaryReader can be assigned directly
            else
            {
                // FileStream instance variable assignment
                bqk(new System.IO.FileStream(jam(), System.IO.FileMode.Open, System.IO.FileAccess.Read));

                // BinaryReader instance variable assignment
                bqk(new System.IO.BinaryReader(jap()));
            }

            // Verify the header and load the data.
            if (LoadMetadata())
            {
                // Currently stream data
                bqo(true);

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
            bqo(false);

            if (jao() != null)
            {
                jao().Close();
                jao().Dispose();
            }

            if (jap() != null)
            {
                jap().Close();
                jap().Dispose();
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
            bqk(false);

            int magic = jao().ReadInt32();
            int length = jao().ReadInt32();
            jao().BaseStream.Position -= 8;

            if (magic == RecordHeader2.MagicNumber)
            {
                var bytes = jao().ReadBytes(length);
                var recordHeader = new RecordHeader2(bytes);

                jao().BaseStream.Position -= length;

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

                                cik(new Filter(new System.ArraySegment<byte>(chunk, 0, 10).ToArray()));

                                if (cik().bra == BuildStamps.SecondaryStamp)
                                {
                                    cik(new ProfileRecord(new System.ArraySegment<byte>(chunk, 10, 1534).ToArray()));
                                    cik(new RecordHeader(new System.ArraySegment<byte>(chunk, 1544, 12).ToArray()));

                                    int tableLength = System.BitConverter.ToInt32(chunk, 1556);
                                    tableLength = 4 + tableLength * 22;

                                    cik(new RecordTable(new System.ArraySegment<byte>(chunk, 1556, tableLength).ToArray()));

                                    bqk(jdj().recordCount > 0);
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
            if (jdi().Ticks > 0)
            {
                jao().BaseStream.Position = jdi().Ticks;

                int magic = jao().ReadInt32();
                int length = jao().ReadInt32();
                jao().BaseStream.Position -= 8;

                if (magic == RecordHeader2.MagicNumber)
                {
                    var bytes = jao().ReadBytes(length);
                    var recordHeader = new RecordHeader2(bytes);

                    jao().BaseStream.Position -= length;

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

                                    cik(new Filter(new System.ArraySegment<byte>(chunk, 0, 10).ToArray()));

                                    if (cik().bra == BuildStamps.TertiaryStamp)
                                    {
                                        jao().BaseStream.Position += 42;

                                        jdk().dmu(jao());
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
