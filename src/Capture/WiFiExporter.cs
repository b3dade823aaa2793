/*
 * Writes Wi-Fi scan data to a text file as one leading block from CreateXmlInfo followed by one
 * record per access point from CreateXmlContents. The public entry points accept a single model, a
 * list of recorded entries, or a source path. Each converts its input to WiFi_JSON_Model objects
 * tagged with a scan number and hands them to the record builders. The paged exporters open the
 * target with FileMode.Create, write the leading block first, then write each scan's records as
 * UTF-8 bytes as they are read, so the file grows scan by scan. Every method catches its own
 * exceptions, logs them under ClassName, and reports failure as false or null instead of throwing.
 */
using System;
using System.IO;
using System.Windows;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Syncfusion.Data;
using Syncfusion.Data.Extensions;

using Spectrum.Views;
using WinFi;

public sealed class WiFiExporter : ExportBase
{
    /// <summary>
    /// Source name passed to every LogException call in this class, so logged failures can be
    /// traced back here.
    /// </summary>
    private static readonly string ClassName = StringTable.aca(1626848816);

    /// <summary>
    /// Export a Wi-Fi Model to a file.
    /// </summary>
    /// <param name="model"><see cref="WiFi_Model"/>.</param>
    /// <param name="filePath">Path to save file.</param>
    /// <returns><see cref="bool"/>.</returns>
    public static async Task<bool> ExportModelAsync(WiFi_Model model, string filePath)
    {
        // The whole text is built by ModelToText before the disk is touched, so a null model or a
        // failed build leaves any existing file at filePath unchanged. The result is whether the
        // file exists after File.WriteAllText, which replaces any earlier content.
        try
        {
            if (model is null)
                return false;

            var content = ModelToText(model);
            if (content is null)
                return false;

            File.WriteAllText(filePath, content);
            return File.Exists(filePath);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// Create Text Content for a Wi-Fi Model.
    /// </summary>
    /// <param name="model"><see cref="WiFi_Model"/>.</param>
    /// <returns><see cref="string"/> or <see langword="null"/>.</returns>
    public static string ModelToText(WiFi_Model model)
    {
        try
        {
            // Single-model export always tags the model with scan number 0, unlike the paged
            // exporters, which number scans from 1.
            var json_model = new WiFi_JSON_Model(model, 0);

            // A null from either builder means that builder already caught and logged an
            // exception; here it only turns into a null result.
            var info = CreateXmlInfo();
            if (info is null)
                return null;

            var contents = CreateXmlContents(json_model);
            if (contents is null)
                return null;

            return info + contents;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Export Records.
    /// </summary>
    /// <param name="records"><see cref="RecordsList"/> or [List <c>Wi-Fi Records</c>].</param>
    /// <param name="targetPath">Path to save file.</param>
    /// <returns><see cref="bool"/>.</returns>
    public static async Task<bool> ExportRecordsAsync(RecordsList records, string targetPath)
    {
        try
        {
            // A null or empty list returns false before any conversion or file write.
            if (records is null || records.Count == 0)
                return false;

            var wifi_model = new ObservableCollection<WiFi_JSON_Model>();
            var count = 0;

            // Each entry's Data is cast to WiFi_Model. An entry holding anything else throws
            // InvalidCastException, which reaches the catch and returns false. The file is only
            // written after the loop, so nothing is written in that case.
            foreach (RecordEntry item in records)
            {
                ++count;
                // Progress is reported before each conversion; for example, with three records the
                // messages carry 1 of 3, 2 of 3, then 3 of 3.
                ReportProgress(string.Format(StringTable.aca(1626848809), count, records.Count));
                wifi_model.Add(new WiFi_JSON_Model((WiFi_Model)item.Data, 0));
            }

            var info = CreateXmlInfo();
            if (info == null)
                return false;

            var contents = CreateXmlContents(wifi_model);
            if (contents is null)
                return false;

            File.WriteAllText(targetPath, info + contents);
            return File.Exists(targetPath);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// Export by the source file's extension.
    /// </summary>
    /// <param name="fileName">Source (i.e. <see cref="string"/>).</param>
    /// <param name="targetPath">Destination (i.e. <see cref="string"/>).</param>
    /// <param name="overwrite">Export all recorded scans (i.e. <see cref="bool"/>).</param>
    /// <param name="includeDetails">Unused (i.e. <see cref="bool"/>).</param>
    /// <returns><see cref="bool"/>.</returns>
    public static async Task<bool> ExportByExtensionAsync(string fileName, string targetPath, bool overwrite, bool includeDetails)
    {
        // When overwrite is true, fileName is ignored and every indexed capture is exported by
        // ExportBatchAsync.
        if (overwrite)
        {
            var display = await ExportBatchAsync(targetPath);
            return display;
        }
        else
        {
            // Matching ignores case because the name is lowercased before each comparison. Only
            // this branch passes true as the third argument to ExportChunkedAsync. A name matching
            // no branch falls through to false without creating a file.
            if (fileName.ToLower().EndsWith(StringTable.aca(1626863020)))
            {
                var history = await ExportChunkedAsync(fileName, targetPath, true);
                return history;
            }
            else if (fileName.ToLower().EndsWith(StringTable.aca(1626851640)))
            {
                var json = await ExportChunkedAsync(fileName, targetPath, false);
                return json;
            }
            else if (fileName.ToLower().EndsWith(StringTable.aca(1626851636)) || fileName.ToLower().EndsWith(StringTable.aca(1626851586)))
            {
                var txt = await ExportChunkedAsync(fileName, targetPath, false);
                return txt;
            }
        }

        return false;
    }

    private static async Task<bool> ExportBatchAsync(string targetPath)
    {
        try
        {
            // A null or empty index returns false before the target file is created.
            List<PacketIndexEntry> entries = GetIndexList();
            if (entries is null)
                return false;

            if (entries.Count == 0)
                return false;

            // mode chooses where each entry's beacons come from. A value of 0 reads BSS blocks for
            // the entry's timestamp and converts them, and 1 looks up the stored record for that
            // timestamp. Any other value leaves beacons as the empty collection, so that entry
            // writes no records but still consumes a scan number.
            var mode = GetSourceMode();

            // FileMode.Create truncates an existing file. If the leading block then cannot be
            // built, the method returns false and the file is left empty.
            using (var stream = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
            {
                var info = CreateXmlInfo();
                if (info is null)
                    return false;

                var infoBytes = Encoding.UTF8.GetBytes(info);
                await stream.WriteAsync(infoBytes, 0, infoBytes.Length);

                var scan = 1;
                foreach (var entry in entries)
                {
                    // scan advances only for entries whose beacons are not null, so it is both the
                    // progress position and the record tag. For example, if the second of five
                    // entries yields null, the third entry is reported as 2 of 5 and its records
                    // are tagged scan 2.
                    ReportProgress(string.Format(StringTable.aca(1626849219), scan, entries.Count));

                    var beacons = new ObservableCollection<BeaconInfo>();
                    if (mode == 0)
                    {
                        BssBlock[] blocks = GetBssBlocks(entry.Timestamp);
                        beacons = ToBeacons(blocks);
                    }
                    else if (mode == 1)
                    {
                        beacons = RecordLookup.FindRecordForDate(entry.Timestamp);
                    }

                    if (beacons is null)
                        continue;

                    var models = new ObservableCollection<WiFi_JSON_Model>();
                    foreach (var beacon in beacons)
                        models.Add(new WiFi_JSON_Model(beacon, scan));

                    scan++;

                    // If CreateXmlContents returns null, Encoding.UTF8.GetBytes throws
                    // ArgumentNullException. The catch then ends the whole export with false, and
                    // the file keeps only the scans written so far.
                    var contents = Encoding.UTF8.GetBytes(CreateXmlContents(models));
                    await stream.WriteAsync(contents, 0, contents.Length);
                }
            }

            return File.Exists(targetPath);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    private static async Task<bool> ExportChunkedAsync(string sourcePath, string targetPath, bool append)
    {
        try
        {
            // The source is opened before the page loop reads its count and pages.
            var source = new CaptureSource(sourcePath, false);
            source.Open();

            using (var stream = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
            {
                var info = CreateXmlInfo();
                if (info is null)
                    return false;

                var infoBytes = Encoding.UTF8.GetBytes(info);
                await stream.WriteAsync(infoBytes, 0, infoBytes.Length);

                var scan = 1;
                // GetPacketCount is read again on every iteration and serves as both the loop
                // bound and the progress total. Pages are indexed from 0, while scan numbers start
                // at 1.
                for (var page = 0; page < source.GetPacketCount(); page++)
                {
                    ReportProgress(string.Format(StringTable.aca(1626849219), scan, source.GetPacketCount()));

                    // A null page is skipped without advancing scan, so later pages keep
                    // consecutive scan numbers.
                    var beacons = source.GetPage(page);
                    if (beacons is null)
                        continue;

                    var models = new ObservableCollection<WiFi_JSON_Model>();
                    foreach (var beacon in beacons)
                        models.Add(new WiFi_JSON_Model(beacon, scan));

                    scan++;

                    var contents = Encoding.UTF8.GetBytes(CreateXmlContents(models));
                    await stream.WriteAsync(contents, 0, contents.Length);
                }
            }

            // Start runs only after the using block has closed the target stream. A false return
            // inside the block or any exception skips it.
            source.Start();
            return File.Exists(targetPath);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
        }

        return false;
    }

    /// <summary>
    /// Concatenates 41 table entries in a fixed order into the block written once at the top of
    /// every export. The last entry is the same one that closes each record in CreateXmlContents.
    /// Null is returned only when an exception is caught.
    /// </summary>
    private static string CreateXmlInfo()
    {
        try
        {
            var record = string.Empty;
            record += StringTable.aca(1626848872);
            record += StringTable.aca(1626848871);
            record += StringTable.aca(1626848883);
            record += StringTable.aca(1626848847);
            record += StringTable.aca(1626848858);
            record += StringTable.aca(1626848936);
            record += StringTable.aca(1626848953);
            record += StringTable.aca(1626848905);
            record += StringTable.aca(1626848923);
            record += StringTable.aca(1626848919);
            record += StringTable.aca(1626848994);
            record += StringTable.aca(1626849023);
            record += StringTable.aca(1626848973);
            record += StringTable.aca(1626848979);
            record += StringTable.aca(1626848570);
            record += StringTable.aca(1626848513);
            record += StringTable.aca(1626848535);
            record += StringTable.aca(1626848611);
            record += StringTable.aca(1626848626);
            record += StringTable.aca(1626848579);
            record += StringTable.aca(1626848595);
            record += StringTable.aca(1626848700);
            record += StringTable.aca(1626848640);
            record += StringTable.aca(1626848660);
            record += StringTable.aca(1626848765);
            record += StringTable.aca(1626848707);
            record += StringTable.aca(1626848726);
            record += StringTable.aca(1626848312);
            record += StringTable.aca(1626848266);
            record += StringTable.aca(1626848275);
            record += StringTable.aca(1626848352);
            record += StringTable.aca(1626848368);
            record += StringTable.aca(1626848320);
            record += StringTable.aca(1626848340);
            record += StringTable.aca(1626848445);
            record += StringTable.aca(1626848396);
            record += StringTable.aca(1626848415);
            record += StringTable.aca(1626848494);
            record += StringTable.aca(1626848511);
            record += StringTable.aca(1626848449);
            record += StringTable.aca(1626857190);

            return record;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Builds one record per model: each property value in a fixed order, each followed by the same
    /// table entry, then the closing entry. A null property makes its ToString call throw; the
    /// exception is logged and null is returned.
    /// </summary>
    private static string CreateXmlContents(WiFi_JSON_Model x)
    {
        try
        {
            var record = string.Empty;
            record += x.ScanNumber.ToString() + StringTable.aca(1626851351);
            record += x.SSID.ToString() + StringTable.aca(1626851351);
            record += x.BSSID.ToString() + StringTable.aca(1626851351);
            record += x.Vendor.ToString() + StringTable.aca(1626851351);
            record += x.APName.ToString() + StringTable.aca(1626851351);
            record += x.APModel.ToString() + StringTable.aca(1626851351);
            record += x.Annotation.ToString() + StringTable.aca(1626851351);
            record += x.RSSI.ToString() + StringTable.aca(1626851351);
            record += x.Noise.ToString() + StringTable.aca(1626851351);
            record += x.SNR.ToString() + StringTable.aca(1626851351);
            record += x.Signal.ToString() + StringTable.aca(1626851351);
            record += x.CenterChannel.ToString() + StringTable.aca(1626851351);
            record += x.SecondaryChannel.ToString() + StringTable.aca(1626851351);
            record += x.ChannelWidth.ToString() + StringTable.aca(1626851351);
            record += x.GuardInterval.ToString() + StringTable.aca(1626851351);
            record += x.Band.ToString() + StringTable.aca(1626851351);
            record += x.Frequency.ToString() + StringTable.aca(1626851351);
            record += x.Streams.ToString() + StringTable.aca(1626851351);
            record += x.Stations.ToString() + StringTable.aca(1626851351);
            record += x.ChannelUtilization.ToString() + StringTable.aca(1626851351);
            record += x.MinMCS.ToString() + StringTable.aca(1626851351);
            record += x.MaxMCS.ToString() + StringTable.aca(1626851351);
            record += x.SupportedRates.ToString() + StringTable.aca(1626851351);
            record += x.BasicRateSet.ToString() + StringTable.aca(1626851351);
            record += x.BeaconPeriod.ToString() + StringTable.aca(1626851351);
            record += x.Type80211.ToString() + StringTable.aca(1626851351);
            record += x.Amendments.ToString() + StringTable.aca(1626851351);
            record += x.WiFiGeneration.ToString() + StringTable.aca(1626851351);
            record += x.Country.ToString() + StringTable.aca(1626851351);
            record += x.BSSType.ToString() + StringTable.aca(1626851351);
            record += x.Security.ToString() + StringTable.aca(1626851351);
            record += x.GroupCipher.ToString() + StringTable.aca(1626851351);
            record += x.GroupCipher.ToString() + StringTable.aca(1626851351);
            record += x.PairwiseCipher.ToString() + StringTable.aca(1626851351);
            record += x.AKMSuite.ToString() + StringTable.aca(1626851351);
            record += x.MinPower.ToString() + StringTable.aca(1626851351);
            record += x.MaxPower.ToString() + StringTable.aca(1626851351);
            record += x.MacAge.ToString() + StringTable.aca(1626851351);
            record += x.FirstSeen.ToString() + StringTable.aca(1626851351);
            record += x.LastSeen.ToString() + StringTable.aca(1626851351);
            record += StringTable.aca(1626857190);

            return record;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }

    /// <summary>
    /// Joins the records of all models in collection order, and an empty collection yields an empty
    /// string rather than null. Appending a null string adds nothing, so a model whose record build
    /// failed is left out while the others are kept.
    /// </summary>
    private static string CreateXmlContents(ObservableCollection<WiFi_JSON_Model> x)
    {
        try
        {
            var record = string.Empty;
            foreach (var model in x)
                record += CreateXmlContents(model);

            return record;
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(ClassName, WinFiApp.GetCallerName(), ex);
        }

        return null;
    }
}
