namespace Spectrum.Views
{
    public sealed partial class AnalyzerPage
    {
        // The vendor lookup by OUI, shared by the network list and the details tree.
        public static ProfileStore AnalyzerStore = new ProfileStore(WinFiApp.GetDataFolder());
    }
}
