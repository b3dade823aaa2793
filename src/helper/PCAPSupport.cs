/*
 * Serializable settings record holding a single flag, BSSEntry.
 */
namespace WinFi.helper
{
    [System.Serializable]
    public class PCAPSupport
    {
        public PCAPSupport() { }
        public bool BSSEntry { get; set; }
    }
}
