using WinFi.Shared.MVVM;

/// <summary>
/// The licence and status text shown in the status bar.
/// </summary>
public sealed class StatusReport : NotifyBase
{
    private string status;

    public string Status
    {
        get => status;
        set
        {
            if (status != value)
            {
                status = value;
                OnPropertyChanged();
            }
        }
    }
}
