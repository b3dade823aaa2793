using WinFi.Shared.MVVM;

public sealed class StatusBarViewModel : NotifyBase
{
    #region variables

    private string radios;
    private ScanStatusViewModel analyzerStatusBar;
    private SessionViewModel sessionStatusBar;

    #endregion variables
    #region constructors

    // Default constructor
    public StatusBarViewModel()
    {
        Radios = "Show";
        AnalyzerStatusBar = new ScanStatusViewModel();
        SessionStatusBar = new SessionViewModel();
    }

    #endregion constructors
    #region public properties

    // Radios
    public string Radios
    {
        get => radios;
        set { radios = value; OnPropertyChanged(); }
    }

    // Analyzer Status Bar
    public ScanStatusViewModel AnalyzerStatusBar
    {
        get => analyzerStatusBar;
        set
        {
            if (analyzerStatusBar != value)
            {
                analyzerStatusBar = value;
                OnPropertyChanged();
            }
        }
    }

    // Session Status Bar
    public SessionViewModel SessionStatusBar
    {
        get => sessionStatusBar;
        set
        {
            if (sessionStatusBar != value)
            {
                sessionStatusBar = value;
                OnPropertyChanged();
            }
        }
    }

    #endregion public properties
}
