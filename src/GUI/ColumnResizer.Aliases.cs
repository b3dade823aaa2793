namespace Spectrum.Views
{
    /// <summary>The names under which other files call the archive list's members.</summary>
    public sealed partial class ColumnResizer
    {
        /// <summary>Reads the archive folder again (after it was cleared).</summary>
        public void fdq() => Reload();

        public void AddScan(ScanRecord record) => AddRecord(record);
    }
}
