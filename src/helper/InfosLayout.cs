/*
 * Serializable layout state for an info panel: visibility, current and previous height, section
 * and notes mode.
 */
namespace WinFi.helper
{
    [System.Serializable]
    public class InfosLayout
    {
        public InfosLayout() { }
        public bool Visibility { get; set; }
        public double height { get; set; }
        public double oldHeight { get; set; }
        public int Section { get; set; }
        public int NotesMode { get; set; }
    }
}
