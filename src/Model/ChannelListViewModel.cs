/*
 * Holds a bindable observable collection of LineShape items, starting empty, and raises a change
 * notification whenever the whole collection is replaced.
 */
using WinFi.Shared.MVVM;
using System.Collections.ObjectModel;

public sealed class ChannelListViewModel : NotifyBase
{
    private ObservableCollection<LineShape> list;

    public ChannelListViewModel()
    {
        List = new ObservableCollection<LineShape>();
    }

    public ObservableCollection<LineShape> List
    {
        get
        {
            ObservableCollection<LineShape> result = list;
            return result;
        }
        set
        {
            list = value;
            // An empty name means every property changed.
            OnPropertyChanged("");
        }
    }
}
