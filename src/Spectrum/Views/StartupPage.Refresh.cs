namespace Spectrum.Views
{
    public sealed partial class StartupPage
    {
        /// <summary>Called when the debug tab is shown in a tab window; the page holds nothing to redraw.</summary>
        public static void RefreshPage()
        {
        }
    }
}
