using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using WinFi.WLAN;

/// <summary>
/// Shared steps of the exporters: where to write, progress text for the export window, and the scans of the
/// running recording. The exporters name each step in two or three ways.
/// </summary>
public class ExportBase
{
    public delegate void ProgressHandler(string text);

    /// <summary>Progress text of the export that runs.</summary>
    public static event ProgressHandler ProgressChanged;

    /// <summary>
    /// The file to write: the target itself, or, when compressing, a file in a fresh temporary folder that is
    /// then packed into the target.
    /// </summary>
    public static void PreparePaths(ref string workFile, ref string tempDir, ref string target, ref bool compress)
    {
        if (compress)
        {
            tempDir = FileArchiver.CreateTempDirectory();
            workFile = Path.Combine(tempDir, StringTable.Get(1626853282));
            if (File.Exists(target))
            {
                File.Delete(target);
            }
        }
        else
        {
            workFile = target;
        }
    }

    public static void PrepareExportPaths(ref string workFile, ref string tempDir, ref string target, ref bool compress)
    {
        PreparePaths(ref workFile, ref tempDir, ref target, ref compress);
    }

    public static void ReportProgress(string text) => ProgressChanged?.Invoke(text);

    public static void ReportStatus(string text) => ReportProgress(text);

    /// <summary>The scans of the recording that runs.</summary>
    public static List<PacketIndexEntry> GetIndexList()
    {
        RecorderBase recorder = Spectrum.Views.WinFiApp.GetViewState().Recorder;
        if (recorder is ReportExporter report)
        {
            return report.entries.Select((entry, i) => new PacketIndexEntry
            {
                Index = i,
                Timestamp = entry.Time,
                PacketCount = (short)(entry.Blocks?.Length ?? entry.GetFrames()?.Count ?? 0)
            }).ToList();
        }
        return recorder?.GetIndex().Entries;
    }

    public static List<PacketIndexEntry> GetRecorderIndex() => GetIndexList();

    /// <summary>What the recording holds: 0 = BSS entries, 1 = radiotap frames.</summary>
    public static short GetSourceMode()
    {
        RecorderBase recorder = Spectrum.Views.WinFiApp.GetViewState().Recorder;
        return recorder == null ? (short)0 : recorder.GetHeader().Source;
    }

    public static short GetStreamType() => GetSourceMode();

    /// <summary>The BSS entries of the recorded scan taken at time.</summary>
    public static BssBlock[] GetBssBlocks(DateTime time)
    {
        ReportExporter report = Spectrum.Views.WinFiApp.GetViewState().Recorder as ReportExporter;
        return report?.entries.FirstOrDefault(entry => entry.Time == time)?.Blocks ?? new BssBlock[0];
    }

    /// <summary>One beacon per recorded BSS entry.</summary>
    public static ObservableCollection<BeaconInfo> ToBeacons(BssBlock[] blocks)
    {
        ObservableCollection<BeaconInfo> beacons = new ObservableCollection<BeaconInfo>();
        foreach (BssBlock block in blocks ?? new BssBlock[0])
        {
            beacons.Add(new BeaconInfo(new WinFiBssEntry(WlanBssEntryMarshaler.BytesToStruct(block.Entry)) { IEs = block.Elements }));
        }
        return beacons;
    }

    /// <summary>A BSS entry's record header in a scan file: the entry's and the elements' lengths.</summary>
    public static void AppendBlockHeader(List<byte> buffer, BssBlock block)
    {
        buffer.AddRange(new FrameHeader { Tag = (short)block.Entry.Length, Value = block.Elements.Length }.ToBytes());
    }

    public static void AppendBlockBody(List<byte> buffer, BssBlock block)
    {
        buffer.AddRange(block.Entry);
        buffer.AddRange(block.Elements);
    }
}
