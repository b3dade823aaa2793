/*
 * Serializable icon description: the path geometry kept as a string, plus height and width.
 */
using System.Windows;
using System.Windows.Media;

namespace WinFi.helper
{
    [System.Serializable]
    public sealed class WinFiIcon
    {
        public WinFiIcon() { }

        public string PathGeometry { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
    }
}
