/*
 * Holds one node of a bindable tree: scalar values with paired flags, error and unknown markers,
 * and a child collection of the same type. Each scalar setter stores the value and raises a change
 * notification only when the new value differs, and strings compare by value.
 */
using WinFi.Shared.MVVM;

public sealed class TreeNodeViewModel : NotifyBase
{
    int _ID;

    public int ID
    {
        get { return _ID; }
        set { if (_ID != value) { _ID = value; OnPropertyChanged(); } }
    }

    int _IENumber;

    public int IENumber
    {
        get { return _IENumber; }
        set { if (_IENumber != value) { _IENumber = value; OnPropertyChanged(); } }
    }

    bool _IENumberVisibility;

    public bool IENumberVisibility
    {
        get { return _IENumberVisibility; }
        set { if (_IENumberVisibility != value) { _IENumberVisibility = value; OnPropertyChanged(); } }
    }

    int _Length;

    public int Length
    {
        get { return _Length; }
        set { if (_Length != value) { _Length = value; OnPropertyChanged(); } }
    }

    bool _LengthVisibility;

    public bool LengthVisibility
    {
        get { return _LengthVisibility; }
        set { if (_LengthVisibility != value) { _LengthVisibility = value; OnPropertyChanged(); } }
    }

    string _Name;

    public string Name
    {
        get { return _Name; }
        set { if (_Name != value) { _Name = value; OnPropertyChanged(); } }
    }

    bool _IsBitmask;

    public bool IsBitmask
    {
        get { return _IsBitmask; }
        set { if (_IsBitmask != value) { _IsBitmask = value; OnPropertyChanged(); } }
    }

    string _Details;

    public string Details
    {
        get { return _Details; }
        set { if (_Details != value) { _Details = value; OnPropertyChanged(); } }
    }

    bool _IsError;

    public bool IsError
    {
        get { return _IsError; }
        set { if (_IsError != value) { _IsError = value; OnPropertyChanged(); } }
    }

    bool _IsUnkown;

    public bool IsUnkown
    {
        get { return _IsUnkown; }
        set { if (_IsUnkown != value) { _IsUnkown = value; OnPropertyChanged(); } }
    }

    /// <summary>
    /// Null until assigned. Its setter raises a notification on every assignment, even of the same
    /// collection. Adding or removing children raises only the collection's own events, not a
    /// Children change.
    /// </summary>
    System.Collections.ObjectModel.ObservableCollection<TreeNodeViewModel> _Children;

    public System.Collections.ObjectModel.ObservableCollection<TreeNodeViewModel> Children
    {
        get { return _Children; }
        set { _Children = value; OnPropertyChanged(); }
    }
}
