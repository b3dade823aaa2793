namespace Spectrum.Views
{
    /// <summary>
    /// The capture-source model of the application (src/Capture/InterfaceListViewModel.cs).
    /// </summary>
    public partial class WinFiApp
    {
        private static InterfaceListViewModel viewState;

        /// <summary>The capture-source model; a new one once the last was let go (SetViewState(null)).</summary>
        public static InterfaceListViewModel GetViewState()
        {
            return viewState ?? (viewState = new InterfaceListViewModel());
        }

        public static void SetViewState(InterfaceListViewModel value)
        {
            viewState = value;
        }

        static partial void StartCaptureSources()
        {
            SetViewState(new InterfaceListViewModel());
            GetViewState().Initialize();
        }
    }
}
