using System.Collections.ObjectModel;
using WinFi.Shared.MVVM;

/// <summary>
/// A bound list of the labels of one layer of the 2D spectrum (its band titles, its captions).
/// </summary>
public sealed class LabelListModel<T> : NotifyBase
{
    private ObservableCollection<T> _List;

    public LabelListModel()
    {
        List = new ObservableCollection<T>();
    }

    public ObservableCollection<T> List
    {
        get { return _List; }
        set
        {
            _List = value;
            OnPropertyChanged(nameof(List));
        }
    }
}
