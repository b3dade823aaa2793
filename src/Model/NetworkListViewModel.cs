using System;

public sealed class NetworkListViewModel : WinFi.Shared.MVVM.NotifyBase
{
    internal ActionHandler FilterChanged;
    #region variables

    private System.Collections.ObjectModel.ObservableCollection<TreeNodeViewModel> list = new System.Collections.ObjectModel.ObservableCollection<TreeNodeViewModel>();
    private string filterText = string.Empty;

    #endregion variables
    #region constructors

    /// <summary>
    /// Default constructor.
    /// </summary>
    public NetworkListViewModel()
    {
    }

    #endregion constructors
    #region properties

    // ObservableCollection of items
    public System.Collections.ObjectModel.ObservableCollection<TreeNodeViewModel> List
    {
        get => list;
        set { list = value; OnPropertyChanged(); }
    }

    #endregion properties
    #region public methods

    // Delete all items in list.
    public void Clear()
    {
        List.Clear();
    }

    // Add item.
    public void AddItem(TreeNodeViewModel item)
    {
        List.Add(item);
        OnPropertyChanged(nameof(List));
    }

    // Remove item.
    public void RemoveItem(TreeNodeViewModel item)
    {
        List.Remove(item);
        OnPropertyChanged(nameof(List));
    }

    // Notify that the list changed.
    public void NotifyListChanged()
    {
        OnPropertyChanged(nameof(List));
    }

    #endregion public methods
    #region Binding IsVisible Methods

    //  FilterText
    public string FilterText
    {
        get => filterText;
        set
        {
            filterText = value;
            FilterChanged?.Invoke();
            OnPropertyChanged();
        }
    }

    public bool MatchesFilter(object item)
    {
        try
        {
            if (item is TreeNodeViewModel temp)
            {
                if (FilterText.Equals(string.Empty))
                    return true;

                if (temp != null && temp.Children != null && temp.Children.Count > 0)
                {
                    if (temp.Name.ToLower().Contains(FilterText.ToLower()) || temp.Details.ToLower().Contains(FilterText.ToLower()))
                        return true;

                    return AnyChildMatches(temp.Children);
                }
                else if (temp.Name.ToLower().Contains(FilterText.ToLower()) || temp.Details.ToLower().Contains(FilterText.ToLower()))
                    return true;
            }
        }
        catch { }

        return false;
    }

    private bool AnyChildMatches(System.Collections.ObjectModel.ObservableCollection<TreeNodeViewModel> items)
    {
        bool result = false;

        try
        {
            foreach (var item in items)
            {
                if (item.Children != null && item.Children.Count > 0)
                {
                    if (item.Name.ToLower().Contains(FilterText.ToLower()) || item.Details.ToLower().Contains(FilterText.ToLower()))
                        return true;
                    else if (AnyChildMatches(item.Children))
                        return true;
                }
                else if (item.Name.ToLower().Contains(FilterText.ToLower()) || item.Details.ToLower().Contains(FilterText.ToLower()))
                    return true;
            }
        }
        catch { }

        return result;
    }

    #endregion Binding IsVisible Methods
}
