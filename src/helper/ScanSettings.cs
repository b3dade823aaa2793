/*
 * Serializable scan options: an AnalyzerMode, a file name, the interface GUID stored as a string,
 * and the scan interval.
 */
namespace WinFi.helper
{
    [System.Serializable]
    public class ScanSettings
    {
        public ScanSettings() { }
        public AnalyzerMode Mode { get; set; }
        public string FileName { get; set; }
        public string InterfaceGuid { get; set; }
        public int ScanInterval { get; set; }
    }
}
