using WinFi.Shared.MVVM;

/// <summary>An entry of the network list's profile menu: a view profile, or the save, delete and new commands.</summary>
public sealed class ProfileMenuItem : NotifyBase
{
    private bool hasFilter;

    public string Tag { get; set; }

    public string Name { get; set; }

    /// <summary>The profile filters the list (the menu marks it).</summary>
    public bool HasFilter
    {
        get => hasFilter;
        set { hasFilter = value; OnPropertyChanged(); }
    }

    public bool HasSeperator { get; set; }

    public bool IsSelected { get; set; }

    public IconGeometry Icon { get; set; }
}
