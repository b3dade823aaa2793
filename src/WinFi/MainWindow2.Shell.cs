using System.Windows;

namespace Spectrum.Views
{
    /// <summary>The name under which the info panel sets the saved visibility of the results grid.</summary>
    public sealed partial class MainWindow2
    {
        public Visibility ftp
        {
            get => SavedResultsVisibility;
            set => SavedResultsVisibility = value;
        }
    }
}
