using System.Collections.ObjectModel;
using WinFi.helper;

namespace Spectrum.Views
{
    /// <summary>The names under which other files call the tab window's members.</summary>
    public sealed partial class DetachedWindow
    {
        public DetachedWindow GetViewModel() => GetWindowReference();

        /// <summary>The window's tab control.</summary>
        public DraggableTabControl TabHost => tabControl;

        public void AddTabs(ObservableCollection<WinFiTab> tabs, string currentTab) => LoadTabs(tabs, currentTab);

        /// <summary>Closes the window whose tabs were just moved elsewhere.</summary>
        public void CloseWindow() => CloseWithoutRestore();
    }
}
