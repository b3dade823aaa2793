/*
 * Serializable view-layout records: data-grid column definitions, and window state with its tabs.
 * WinFi_Window pairs a current tab name with a WindowState and a collection of WinFiTab entries.
 * Here WindowState is this file's own size-and-position class. WinFiTab is the only type that
 * notifies bindings.
 */
using System.Collections.ObjectModel;
using WinFi.Shared.MVVM;

namespace WinFi.helper
{
    [System.Serializable]
    public sealed class WinFiDataGridColumn
    {
        public WinFiDataGridColumn() { }

        public string ID { get; set; }
        public int DisplayIndex { get; set; }
        public string Header { get; set; }
        public string MenuText { get; set; }
        public string SortMemberPath { get; set; }
        public double Width { get; set; }
        public double MaxWidth { get; set; }
        public double MinWidth { get; set; }
        public string CellTemplate { get; set; }
        public string HeaderStyle { get; set; }
        public string ToolTipTemplate { get; set; }
        public bool IsHidden { get; set; }
        public int OrderIndex { get; set; }
    }
    [System.Serializable]
    public class WinFi_Window
    {
        public WinFi_Window() { }
        public string CurrentTab { get; set; }
        /// <summary>
        /// Resolves to WinFi.helper.WindowState below, not the WPF type of the same name, because
        /// System.Windows isn't imported in this file.
        /// </summary>
        public WindowState WindowState { get; set; }
        public ObservableCollection<WinFiTab> Tabs { get; set; }
    }
    [System.Serializable]
    public class WindowState
    {
        public WindowState() { }
        public bool isOpen { get; set; }
        public bool maximized { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public double left { get; set; }
        public double top { get; set; }
    }
    [System.Serializable]
    public sealed class WinFiTab : NotifyBase
    {
        public WinFiTab() { }

        public string Name { get; set; }
        public string Url { get; set; }
        public WinFiIcon Icon { get; set; }
        /// <summary>
        /// Excluded from field-based serialization, so under such a serializer a restored tab's
        /// visibility starts as false.
        /// </summary>
        [System.NonSerialized]
        bool visibility;
        public bool Visibility
        {
            get => visibility; set {
                // Raises PropertyChanged only on an actual change, so assigning the same value
                // doesn't notify bindings.
                if(visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged(nameof(Visibility));
                }
            }
        }

        

    }
}
