using System;
using System.Collections.ObjectModel;
using System.Linq;
using Spectrum.Views;

public sealed class RecordLookup
{
    private static string logSource = StringTable.Get(1626843460);

    public static ObservableCollection<BeaconInfo> FindRecordForDate(DateTime timestamp)
    {
        try
        {
            if (WinFiApp.GetViewState().Recorder == null)
            {
                return null;
            }
            if (!(WinFiApp.GetViewState().Recorder is ReportExporter))
            {
                return null;
            }
            if (((ReportExporter)WinFiApp.GetViewState().Recorder).entries == null)
            {
                return null;
            }
            if (((ReportExporter)WinFiApp.GetViewState().Recorder).entries.Count == 0)
            {
                return null;
            }
            RecordEntry2 entry = ((ReportExporter)WinFiApp.GetViewState().Recorder).entries.Where(delegate(RecordEntry2 d)
            {
                TimeSpan t = d.Time - timestamp;
                return t.Duration().TotalSeconds <= 1.0;
            }).FirstOrDefault<RecordEntry2>();
            if (entry == null)
            {
                return null;
            }
            return entry.GetBeacons();
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(RecordLookup.logSource, WinFiApp.GetCallerName(), ex);
        }
        return null;
    }
}
