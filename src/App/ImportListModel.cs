using System.Collections.ObjectModel;
using System.Windows;
using WinFi.Shared.MVVM;

/// <summary>
/// The recorded scan files of the archive list (ColumnResizer), bound as <c>List</c>. The list is filled by a
/// worker thread; each record reaches the bound collection on the UI thread.
/// </summary>
public sealed class ImportListModel : NotifyBase
{
    private ObservableCollection<ScanRecord> list = new ObservableCollection<ScanRecord>();

    public ObservableCollection<ScanRecord> List
    {
        get => list;
        set
        {
            list = value;
            OnPropertyChanged();
        }
    }

    public void Add(ScanRecord record)
    {
        ObservableCollection<ScanRecord> target = List;
        Application.Current.Dispatcher.Invoke(() => target.Add(record));
    }
}
