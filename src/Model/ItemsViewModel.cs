using System.Collections.ObjectModel;
using WinFi.Shared.MVVM;

/// <summary>
///     Provides a list of items to a view
/// </summary>
public sealed class ItemsViewModel : NotifyBase
{
    private ObservableCollection<NetworkChannelItem> list;

    /// <summary>
    ///     Default ItemsViewModel constructor
    /// </summary>
    public ItemsViewModel()
    {
        List = new ObservableCollection<NetworkChannelItem>();
    }

    /// <summary>
    ///     Gets or sets the items in the view
    /// </summary>
    public ObservableCollection<NetworkChannelItem> List
    {
        get => list;
        set
        {
            list = value;
            OnPropertyChanged(StringTable.GetString(1626850864));
        }
    }
}
