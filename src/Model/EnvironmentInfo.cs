using WinFi.Shared.MVVM;

public sealed class EnvironmentInfo : NotifyBase
{
    public bool IsSelected;

    /// <summary>Edited by the user and not yet saved (both names stand for IsSelected).</summary>
    public bool IsNew { get => IsSelected; set => IsSelected = value; }
    public bool IsEdited { get => IsSelected; set => IsSelected = value; }
    private string _Name;
    private string _Location;
    private string _Computer;
    private string _User;
    private string _AdapterName;
    private string _WinFiVersion;
    private string _WinFiEdition;
    private string _FileVersion;
    private string _Note;

    #region Constructor
    public EnvironmentInfo()
    {

    }

    public EnvironmentInfo(ProfileRecord Summary, string LicenseType, string ProductVersion)
    {
        IsSelected = false;
        Name = Summary.Title;
        Location = Summary.Author;
        Computer = Summary.Product;
        User = Summary.Model;
        AdapterName = Summary.Company;
        WinFiVersion = Summary.Tag;
        Note = Summary.Notes;
        WinFiEdition = LicenseType;
        FileVersion = ProductVersion;
    }
    #endregion

    //Properties
    public string Name
    {
        get { return _Name; }
        set
        {
            bool IsChanged = _Name != value;
            if (IsChanged == true)
            {
                _Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
    }

    public string Location
    {
        get { return _Location; }
        set
        {
            bool IsChanged = _Location != value;
            if (IsChanged == true)
            {
                _Location = value;
                OnPropertyChanged(nameof(Location));
            }
        }
    }

    public string Computer
    {
        get { return _Computer; }
        set
        {
            bool IsChanged = _Computer != value;
            if (IsChanged == true)
            {
                _Computer = value;
                OnPropertyChanged(nameof(Computer));
            }
        }
    }

    public string User
    {
        get { return _User; }
        set
        {
            bool IsChanged = _User != value;
            if (IsChanged == true)
            {
                _User = value;
                OnPropertyChanged(nameof(User));
            }
        }
    }

    public string AdapterName
    {
        get { return _AdapterName; }
        set
        {
            bool IsChanged = _AdapterName != value;
            if (IsChanged == true)
            {
                _AdapterName = value;
                OnPropertyChanged(nameof(AdapterName));
            }
        }
    }

    public string WinFiVersion
    {
        get { return _WinFiVersion; }
        set
        {
            bool IsChanged = _WinFiVersion != value;
            if (IsChanged == true)
            {
                _WinFiVersion = value;
                OnPropertyChanged(nameof(WinFiVersion));
            }
        }
    }

    public string WinFiEdition
    {
        get { return _WinFiEdition; }
        set
        {
            bool IsChanged = _WinFiEdition != value;
            if (IsChanged == true)
            {
                _WinFiEdition = value;
                OnPropertyChanged(nameof(WinFiEdition));
            }
        }
    }

    public string FileVersion
    {
        get { return _FileVersion; }
        set
        {
            bool IsChanged = _FileVersion != value;
            if (IsChanged == true)
            {
                _FileVersion = value;
                OnPropertyChanged(nameof(FileVersion));
            }
        }
    }

    public string Note
    {
        get { return _Note; }
        set
        {
            bool IsChanged = _Note != value;
            if (IsChanged == true)
            {
                _Note = value;
                OnPropertyChanged(nameof(Note));
            }
        }
    }

    public ProfileRecord CopyTo(ProfileRecord Summary)
    {
        bool IsNull = Summary == null;
        if (IsNull == true)
        {
            Summary = null;
        }
        else
        {
            Summary.Title = Name;
            Summary.Author = Location;
            Summary.Product = Computer;
            Summary.Model = User;
            Summary.Notes = Note;
        }
        return Summary;
    }
}
