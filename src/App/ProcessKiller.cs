using System.Diagnostics;
using System.Linq;

/// <summary>
///     Contains methods for Process management
/// </summary>
public static class ProcessKiller
{
    /// <summary>
    ///     Terminates all other instances of this process except the current instance
    /// </summary>
    public static void KillOtherInstances()
    {
        try
        {
            var CurrentProcess = Process.GetCurrentProcess();
            foreach (var ApplicationProcess in Process.GetProcessesByName(StringTable.GetString(1626863490)))
                if (ApplicationProcess.Id != CurrentProcess.Id)
                    ApplicationProcess.Kill();
        }
        catch { }
    }

    /// <summary>
    ///     Terminates all instances of this process
    /// </summary>
    public static void KillAllInstances()
    {
        try
        {
            var CurrentProcess = Process.GetCurrentProcess();
            foreach (var ApplicationProcess in Process.GetProcessesByName(StringTable.GetString(1626863490)).OrderBy(Instance => Instance.Id == CurrentProcess.Id)) ApplicationProcess.Kill();
        }
        catch { }
    }
}
