using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Syncfusion.Data;

namespace Spectrum.Views
{
    /// <summary>
    /// Runs one export while it shows its progress: the grid's rows, the running recording or a capture file,
    /// written in the format that the target's extension names (WinFi scan file, pcapng or gzipped pcapng, JSON,
    /// CSV). LastOutcome() tells how the last export ended.
    /// </summary>
    public partial class ExportWindow : AcrylicWindowBase
    {
        private static SaveOutcome outcome = SaveOutcome.Failure;

        private readonly string target;
        private readonly string sourceFile;
        private readonly RecordsList records;
        private readonly bool compress;

        /// <summary>Exports the running recording.</summary>
        public ExportWindow(string target, bool compress) : this(target, null, null, compress)
        {
        }

        /// <summary>Exports the grid's rows.</summary>
        public ExportWindow(string target, RecordsList records) : this(target, null, records, false)
        {
        }

        /// <summary>Exports a capture file.</summary>
        public ExportWindow(string target, string sourceFile, bool compress) : this(target, sourceFile, null, compress)
        {
        }

        private ExportWindow(string target, string sourceFile, RecordsList records, bool compress)
        {
            InitializeComponent();
            this.target = target;
            this.sourceFile = sourceFile;
            this.records = records;
            this.compress = compress;
            Title = Path.GetFileName(target);
            TargetText.Text = target;
        }

        /// <summary>How the last export ended.</summary>
        public static SaveOutcome LastOutcome() => outcome;

        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            outcome = SaveOutcome.Failure;
            ExportBase.ProgressChanged += ShowProgress;
            try
            {
                outcome = await Export() ? SaveOutcome.Success : SaveOutcome.Failure;
            }
            catch (Exception ex)
            {
                WinFiApp.LogException(nameof(ExportWindow), WinFiApp.GetCallerName(), ex);
            }
            ExportBase.ProgressChanged -= ShowProgress;
            Close();
        }

        private void ShowProgress(string text)
        {
            Dispatcher.BeginInvoke(new Action(() => StatusText.Text = text));
        }

        private Task<bool> Export()
        {
            string name = target.ToLower();
            bool recording = records == null && sourceFile == null;
            if (name.EndsWith(".json"))
            {
                return records != null ? JsonExporter.ExportAsync(records, target) : JsonExporter.ExportAsync(sourceFile, target, recording, true);
            }
            if (name.EndsWith(".csv"))
            {
                return records != null ? WiFiExporter.ExportRecordsAsync(records, target) : WiFiExporter.ExportByExtensionAsync(sourceFile, target, recording, false);
            }
            if (name.EndsWith(StringTable.Get(1626851636)) || name.EndsWith(StringTable.Get(1626851803)))
            {
                return records != null ? CaptureExporter.SaveRecordsAsync(records, target) : CaptureExporter.SaveFileAsync(sourceFile, target, recording, false);
            }
            return records != null ? CaptureExporter2.ExportRecordsAsync(records, target, compress) : CaptureExporter2.ExportByExtensionAsync(sourceFile, target, recording, compress);
        }
    }

    /// <summary>How an export ended.</summary>
    public enum SaveOutcome
    {
        Success,
        Failure
    }
}
