using WinFi.Shared.MVVM;

/// <summary>
/// The replay part of the network list's status bar: time, scan and count of the session being played back.
/// </summary>
public sealed class SessionViewModel : NotifyBase
{
    private bool centerVisibility;
    private string frameCount;
    private string currentTime;
    private string sessionScan;
    private string sessionCount;

    public bool Center_Visibility
    {
        get => centerVisibility;
        set { centerVisibility = value; OnPropertyChanged(); }
    }

    public string Frame_Count
    {
        get => frameCount;
        set { frameCount = value; OnPropertyChanged(); }
    }

    public string Current_Time
    {
        get => currentTime;
        set { currentTime = value; OnPropertyChanged(); }
    }

    public string Session_Scan
    {
        get => sessionScan;
        set { sessionScan = value; OnPropertyChanged(); }
    }

    public string Session_Count
    {
        get => sessionCount;
        set { sessionCount = value; OnPropertyChanged(); }
    }
}
