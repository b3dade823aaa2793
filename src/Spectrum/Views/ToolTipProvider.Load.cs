using System.IO;
using System.Xml.Serialization;

namespace Spectrum.Views
{
    public sealed partial class ToolTipProvider
    {
        /// <summary>
        /// Reads the column header tooltips from the data file that ships in the program (Resources/HeaderToolTips.xml).
        /// </summary>
        private void LoadToolTips()
        {
            using Stream stream = typeof(ToolTipProvider).Assembly.GetManifestResourceStream("HeaderToolTips.xml");
            ToolTips = (WinFi.helper.HeaderToolTips)new XmlSerializer(typeof(WinFi.helper.HeaderToolTips)).Deserialize(stream);
        }
    }
}
