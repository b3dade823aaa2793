namespace Spectrum.Views
{
    /// <summary>The names under which other files call the archive list's members.</summary>
    public sealed partial class ColumnResizer
    {
        public void AddScan(ScanRecord record) => AddRecord(record);
    }
}
