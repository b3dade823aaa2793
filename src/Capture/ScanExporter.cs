using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Spectrum.Views;
using WinFi.WLAN;

public sealed class ScanExporter : RecorderBase
{
    private RecordFile recordFile;

    public ScanExporter(DateTime startTime, string name) : base(startTime, name)
    {
        SetMode(RecordMode.Recording);
        recordFile = new RecordFile();
        recordFile.SetPath(Path.Combine(WinFiApp.ResetLogFolder(false), DateTime.Now.Ticks.ToString()));
    }

    private static string source = StringTable.Get(1626845948);

    /// <summary>
    /// Проверяет, готов ли объект к использованию
    /// </summary>
    /// <returns>Если True, то объект готов.</returns>
    public override bool IsOpen() => recordFile.IsOpen();

    /// <summary>
    /// Кэширование новых сигналов.
    /// </summary>
    /// <param name="entries">Новые сигналы.</param>
    public override async void WriteEntriesAsync(IEnumerable<WinFiBssEntry> entries)
    {
        base.WriteEntriesAsync(entries);
        try
        {
            if (!recordFile.IsOpen())
            {
                // Создает новый том.
                recordFile.Create();
            }

            var blocks = new BssBlock[entries.Count()];
            for (int i = 0; i < entries.Count(); i++)
            {
                blocks[i] = new BssBlock
                {
                    EntryBytes = WlanBssEntryMarshaler.StructToBytes(entries.ElementAt(i).BaseEntry),
                    IeBytes = entries.ElementAt(i).IEs
                };
            }

            GetIndex().Entries.Add(new PacketIndexEntry
            {
                Index = GetIndex().Count,
                Timestamp = GetEndTime(),
                PacketCount = (short)blocks.Length,
                Offset = recordFile.GetWriter().BaseStream.Length
            });
            GetIndex().Count++;

            foreach (var block in blocks)
            {
                var header = new FrameHeader { Tag = (short)block.EntryBytes.Length, Value = block.IeBytes.Length };
                // Записываем заголовок записи.
                await recordFile.GetWriter().BaseStream.WriteAsync(header.ToBytes(), 0, header.Size);
                // Записываем основную информацию о точке доступа.
                await recordFile.GetWriter().BaseStream.WriteAsync(block.EntryBytes, 0, block.EntryBytes.Length);
                // Записываем информационные элементы точки доступа.
                await recordFile.GetWriter().BaseStream.WriteAsync(block.IeBytes, 0, block.IeBytes.Length);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(source, WinFiApp.GetCallerName(), ex);
        }
    }

    public override void WriteRecord(ObservableCollection<BeaconInfo> beacons)
    {
        base.WriteRecord(beacons);
        try
        {
            if (!recordFile.IsOpen())
            {
                recordFile.Create();
            }

            GetIndex().Entries.Add(new PacketIndexEntry
            {
                Index = GetIndex().Count,
                Timestamp = GetEndTime(),
                PacketCount = (short)beacons.Count,
                Offset = recordFile.GetWriter().BaseStream.Length
            });
            GetIndex().Count++;

            var data = new List<byte>();
            data.AddRange(BeaconFrameBuilder.Build(StatusCodes.Code127));
            foreach (var beacon in beacons)
            {
                data.AddRange(beacon.GetPacket().getRawData());
            }

            var size = new Int32Record { Value = data.Count };
            recordFile.GetWriter().BaseStream.Write(size.ToBytes(), 0, size.byteLength);

            var bytes = new byte[data.Count];
            data.CopyTo(0, bytes, 0, data.Count);
            recordFile.GetWriter().BaseStream.Write(bytes, 0, bytes.Length);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(source, WinFiApp.GetCallerName(), ex);
        }
    }

    public override async void SaveScanAsync(ProfileRecord profile)
    {
        base.SaveScanAsync(profile);
        try
        {
            if (!IsOpen() || !WinFiApp.IsSupportedCommand(StringTable.Get(1626863518)))
                return;

            SetProfile(profile);
            var folderName = await FinalizeExportAsync();
            folderName = Path.Combine(WinFiApp.GetTempFolder(), folderName);

            if (!string.IsNullOrEmpty(folderName))
            {
                var host = AnalyzerPage.Instance.FilterViewHost;
                var record = new ScanRecord
                {
                    Name = string.Concat(GetStartTime().ToShortDateString(), StringTable.Get(1626845920),
                        GetStartTime().ToLongTimeString()),
                    FolderName = folderName,
                    Date = new DateTime(GetStartTime().Year, GetStartTime().Month, GetStartTime().Day),
                    DateTime = GetStartTime().Ticks,
                    Start = GetStartTime(),
                    End = GetEndTime(),
                    Length = GetDuration(),
                    ScanCount = GetIndex().Count
                };
                host.AddScan(record);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(source, WinFiApp.GetCallerName(), ex);
        }
    }

    public async Task<string> FinalizeExportAsync()
    {
        try
        {
            recordFile.Close();
            GetProfile().Flag2 = WinFiApp.GetSettingsHost().GetSettings().Archive.ZIP ? (byte)1 : (byte)0;

            var name = string.Concat(GetProfile().Title, StringTable.Get(1626863020));

            // Очищает имя файла от недопустимых символов.
            name = Path.GetInvalidFileNameChars()
               .Aggregate(name, (current, c) => current.Replace(c.ToString(), string.Empty));

            name = Path.Combine(WinFiApp.GetTempFolder(), name);

            if (WinFiApp.GetSettingsHost().GetSettings().Archive.ZIP)
            {
                await WriteZipAsync(name);
            }
            else
            {
                await WriteTextAsync(name);
            }

            File.Delete(recordFile.GetPath());

            return name;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(source, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Сохраняет контейнерные данные в ZIP-архив.
    /// </summary>
    /// <param name="path">Куда сохранить получившийся файл.</param>
    /// <returns>Вернет True в случае успеха.</returns>
    private async Task<bool> WriteZipAsync(string path)
    {
        try
        {
            using (var stream = new FileStream(path, FileMode.OpenOrCreate))
            {
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
                {
                    var entry = archive.CreateEntry(StringTable.Get(1626853282));
                    using (var fileWriter = new StreamWriter(entry.Open()))
                    {
                        return await WriteArchiveAsync(fileWriter);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(source, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    private async Task<bool> WriteTextAsync(string path)
    {
        try
        {
            using (var stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
            {
                using (var archive = new StreamWriter(stream))
                {
                    return await WriteArchiveAsync(archive);
                }
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(source, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// Записывает форматированный файл.
    /// </summary>
    /// <param name="archive">Куда записать данные.</param>
    /// <returns>Вернет True в случае успеха.</returns>
    private async Task<bool> WriteArchiveAsync(StreamWriter archive)
    {
        try
        {
            await archive.BaseStream.WriteAsync(GetHeader().ToBytes(), 0, GetHeader().Size);
            await archive.BaseStream.WriteAsync(GetProfile().ToBytes(), 0, GetProfile().Revision);
            var offset = GetHeader().Size + GetProfile().Revision + GetTrailer().Size + GetIndex().Length;
            if (GetAttachment().HasData())
            {
                // The notes follow the scans; the pointer is written before them (a zip entry cannot seek back).
                GetAttachment().Prepare();
                GetTrailer().Offset = offset + new FileInfo(recordFile.GetPath()).Length;
                GetTrailer().Length = GetAttachment().Length;
            }

            await archive.BaseStream.WriteAsync(GetTrailer().ToBytes(), 0, GetTrailer().Size);
            foreach (var entry in GetIndex().Entries)
            {
                entry.Offset += offset;
            }

            await archive.BaseStream.WriteAsync(GetIndex().ToBytes(), 0, GetIndex().Length);

            // Пишем сами записи.
            const long bufferSize = 4096;
            using (var file = new FileStream(recordFile.GetPath(), FileMode.Open, FileAccess.Read))
            {
                using (var reader = new BinaryReader(file))
                {
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        var remaining = reader.BaseStream.Length - reader.BaseStream.Position;
                        var chunk = remaining < bufferSize ? bufferSize : remaining;
                        var bytes = reader.ReadBytes((int)chunk);
                        await archive.BaseStream.WriteAsync(bytes, 0, bytes.Length);
                    }
                }
            }

            if (GetAttachment().HasData())
            {
                await archive.BaseStream.WriteAsync(GetAttachment().ToBytes(), 0, GetAttachment().Length);
            }

            return true;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(source, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }
}
