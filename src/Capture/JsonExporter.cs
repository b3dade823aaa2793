/*
 * Serializes Wi-Fi network data to JSON and writes it to a file, returning whether the file exists
 * afterwards. The first two ExportAsync overloads export data already in memory. The third either
 * sends the call to the index-list export or picks the capture-file export, with or without
 * caching, by the suffix of the lowercased source path. Each network is wrapped in WiFi_JSON_Model
 * with a numeric tag, and any exception is logged with msgPath and yields false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Spectrum.Views;
using Syncfusion.Data;
using WinFi;

public sealed class JsonExporter : ExportBase
{
    /// <summary>
    /// Message key passed first to every LogException call in this class.
    /// </summary>
    static string msgPath = StringTable.aca(1626841973);

    #region ExportAsync

    /// <summary>
    /// Tags the single model 0 and writes the text in one call, replacing any existing file.
    /// Success is reported by File.Exists on the target.
    /// </summary>
    public static async Task<bool> ExportAsync(WiFi_Model nicItem, string jsonFilePath)
    {
        try
        {
            WiFi_JSON_Model nicJSONItem = new WiFi_JSON_Model(nicItem, 0);

            var jsonData = JsonHelper.ToJson<WiFi_JSON_Model>(nicJSONItem);

            System.IO.File.WriteAllText(jsonFilePath, jsonData);

             var result = System.IO.File.Exists(jsonFilePath);
             return result;
        }
        catch (Exception ex)
        {

            WinFiApp.LogException(msgPath, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }
    #endregion ExportAsync

    #region ExportAsync

    /// <summary>
    /// A null or empty list returns false before anything is written. Each record's Data is cast to
    /// WiFi_Model, so any other payload throws, and the method logs and returns false with no file
    /// written.
    /// </summary>
    public static async Task<bool> ExportAsync(RecordsList hostItems, string binFilePath)
    {
        try
        {
            if (hostItems == null)
                return false;
            if (hostItems.Count == 0)
                return false;

            var items = new System.Collections.ObjectModel.ObservableCollection<WiFi_JSON_Model>();

            int index = 0;
            foreach (var item in hostItems)
            {
                // The index is pre-incremented, so three records report 1/3, 2/3, 3/3.
                ExportBase.ReportProgress(string.Format(StringTable.aca(1626848809), ++index, hostItems.Count));
                items.Add(new WiFi_JSON_Model((WiFi_Model)item.Data, 0));
            }

            string jsonString = JsonHelper.ToJson<System.Collections.ObjectModel.ObservableCollection<WiFi_JSON_Model>>(items);
            System.IO.File.WriteAllText(binFilePath, jsonString);

            var result = System.IO.File.Exists(binFilePath);
            return result;
        }
        catch (Exception ex)
        {

            WinFiApp.LogException(msgPath, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }
    #endregion ExportAsync

    #region ExportFileAsync

    /// <summary>
    /// The output file is created or truncated before any page is read. An exception while reading
    /// therefore leaves it empty, and the method returns false.
    /// </summary>
    private static async Task<bool> ExportFileAsync(string fsPath, string binFilePath, bool useCache)
    {
        try
        {
            CaptureSource source = new CaptureSource(fsPath, useCache);
            source.Open();

            using (FileStream fs = new FileStream(binFilePath, FileMode.Create, FileAccess.Write))
            {
                // index starts at 1 and advances only for non-null pages. If page 1 of pages 0..2
                // is null, page 0's networks get tag 1, page 2's get tag 2, and the progress text
                // shows 2 twice.
                int index = 1;

                // 1. Создайте коллекцию с объектами
                var items = new System.Collections.ObjectModel.ObservableCollection<WiFi_JSON_Model>();

                // 2. Заполните коллекцию данными
                for (int page = 0; page < source.GetPacketCount(); page++)
                {
                    // GetPacketCount is queried again on each pass, so the loop bound follows the
                    // source's current count.
                    ExportBase.ReportProgress(string.Format(StringTable.aca(1626849219), index, source.GetPacketCount()));

                    var networks = source.GetPage(page);

                    // 3. Проверьте коллекции
                    if (networks == null)
                        continue;

                    foreach (var networkItem in networks)
                    {
                        items.Add(new WiFi_JSON_Model(networkItem, index));
                    }
                    index++;
                }

                // 3. Сериализуйте коллекцию в UTF8 массив байт
                var data = System.Text.Encoding.UTF8.GetBytes(JsonHelper.ToJson<System.Collections.ObjectModel.ObservableCollection<WiFi_JSON_Model>>(items));
                if (data == null)
                    return false;

                // 4. Запишите массив байт в поток
                await fs.WriteAsync(data, 0, data.Length);

                // 5. Высвобождение ресурсов
                items = null;
                data = null;
            }

            // Start runs only after the stream is closed and the write succeeded, because an
            // exception skips it.
            source.Start();
            var result = System.IO.File.Exists(binFilePath);
            return result;
        }
        catch (Exception ex)
        {

            WinFiApp.LogException(msgPath, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }
    #endregion ExportFileAsync

    #region ExportListAsync

    /// <summary>
    /// A null or empty index list returns false before the output file is created.
    /// </summary>
    private static async Task<bool> ExportListAsync(string binFilePath)
    {
        try
        {
            List<PacketIndexEntry> indexItems = ExportBase.GetIndexList();
            if (indexItems == null)
                return false;
            if (indexItems.Count == 0)
                return false;

            // The mode picks how each entry's networks are fetched. With 0, BSS blocks are read
            // for the entry's timestamp and converted to beacons; with 1, records are looked up by
            // the timestamp. Any other value keeps the fresh empty collection, so the entry adds
            // nothing yet still advances index.
            short result2 = ExportBase.GetSourceMode();

            using (FileStream fs = new FileStream(binFilePath, FileMode.Create, FileAccess.Write))
            {
                // 1. Создайте коллекцию с объектами
                var items = new System.Collections.ObjectModel.ObservableCollection<WiFi_JSON_Model>();

                // 2. Заполните коллекцию данными
                int index = 0;

                // Here index starts at 0 and is reported before it advances, so three entries with
                // data report 0/3, 1/3, 2/3 and tag their networks 0, 1, 2. A null result skips
                // the increment.
                foreach (var item in indexItems)
                {
                    ExportBase.ReportProgress(string.Format(StringTable.aca(1626849219), index, indexItems.Count));

                    var networks = new System.Collections.ObjectModel.ObservableCollection<BeaconInfo>();

                    if (result2 == 0)
                    {
                        BssBlock[] net = ExportBase.GetBssBlocks(item.Timestamp);
                        networks = ExportBase.ToBeacons(net);
                    }
                    else if (result2 == 1)
                    {
                        networks = RecordLookup.FindRecordForDate(item.Timestamp);
                    }

                    // 3. Проверьте коллекции
                    if (networks == null)
                        continue;

                    foreach (var networkItem in networks)
                    {
                        items.Add(new WiFi_JSON_Model(networkItem, index));
                    }
                    index++;
                }

                // 3. Сериализуйте коллекцию в UTF8 массив байт
                var data = System.Text.Encoding.UTF8.GetBytes(JsonHelper.ToJson<System.Collections.ObjectModel.ObservableCollection<WiFi_JSON_Model>>(items));
                if (data == null)
                    return false;

                // 4. Запишите массив байт в поток
                await fs.WriteAsync(data, 0, data.Length);

                // 5. Высвобождение ресурсов
                items = null;
                data = null;
            }

            var result = System.IO.File.Exists(binFilePath);
            return result;
        }
        catch (Exception ex)
        {

            WinFiApp.LogException(msgPath, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }
    #endregion ExportListAsync

    #region ExportAsync

    /// <summary>
    /// With isJsonInput set, fsPath is ignored and the index list is exported. Otherwise
    /// string-table suffixes are tested in order: the first picks the cached capture export, the
    /// rest pick the uncached one, and no match returns false.
    /// </summary>
    public static async Task<bool> ExportAsync(string fsPath, string binFilePath, bool isJsonInput, bool isJsonOutput)
    {
        if (isJsonInput)
            return await ExportListAsync(binFilePath);

        // This method has no try block, so a null fsPath with isJsonInput false throws
        // NullReferenceException to the caller.
        string extension = fsPath.ToLower();
        if (extension.EndsWith(StringTable.aca(1626863020)))
        {
            return await ExportFileAsync(fsPath, binFilePath, true);
        }
        else if (extension.EndsWith(StringTable.aca(1626851640)))
        {
            return await ExportFileAsync(fsPath, binFilePath, false);
        }
        else if (extension.EndsWith(StringTable.aca(1626851636)) || extension.EndsWith(StringTable.aca(1626851586)))
        {
            return await ExportFileAsync(fsPath, binFilePath, false);
        }
                    
        return false;
    }
    #endregion ExportAsync
}
