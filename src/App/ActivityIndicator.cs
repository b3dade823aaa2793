using System.Windows.Controls;

namespace Spectrum.Views
{
    /// <summary>A clickable icon: the theme labels of the details page, the refresh and delete icons of the import list.</summary>
    public class ActivityIndicator : Button
    {
    }
}
