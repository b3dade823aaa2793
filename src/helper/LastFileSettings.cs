/*
 * Serializable record of a last-used file: its name, an options string and an interval.
 */
namespace WinFi.helper
{
    [System.Serializable]
    public class LastFileSettings
    {
        public LastFileSettings() { }
        public string FileName { get; set; }
        public string Options { get; set; }
        public int Interval { get; set; }
    }
}
