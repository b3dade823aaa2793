using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using Spectrum.Views;
using WinFi.Shared.MVVM;

/// <summary>
/// The update check (<c>WinFiApp.Session</c>): reads the document at the settings' <c>UpdateAddress</c>, whose first
/// line is the latest version and whose second line, if any, is where to download it, and compares it with the
/// program's version. Raises, on the UI thread, "checked" when a newer version exists, "not found" when none does,
/// and "failed" (with false only when the server denied access) when the check did not complete.
/// </summary>
public sealed class UpdateSession : NotifyBase
{
    /// <summary>Check periods by the settings' UpdateInterval: never, daily, weekly, monthly.</summary>
    private static readonly TimeSpan?[] Periods = { null, TimeSpan.FromDays(1), TimeSpan.FromDays(7), TimeSpan.FromDays(30) };

    private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

    private Action updateNotFound;

    private Action<bool> updateFailed;

    private Action updateChecked;

    private bool isChecking;

    private string status;

    public string LatestVersion { get; private set; }

    public string DownloadAddress { get; private set; }

    /// <summary>The outcome of the last check, for the updates page.</summary>
    public string Status
    {
        get => status;
        private set
        {
            status = value;
            OnPropertyChanged();
        }
    }

    public bool IsChecking
    {
        get => isChecking;
        private set
        {
            isChecking = value;
            OnPropertyChanged();
        }
    }

    public void AddUpdateNotFound(Action handler) => updateNotFound += handler;

    public void AddUpdateFailed(Action<bool> handler) => updateFailed += handler;

    public void AddUpdateChecked(Action handler) => updateChecked += handler;

    /// <summary>Checks now, in the background.</summary>
    public void StartUpdateCheck()
    {
        Task.Run(CheckAsync);
    }

    /// <summary>Checks in the background when forced or when the settings' interval has passed since the last check.</summary>
    public void CheckForUpdatesInBackground(bool force)
    {
        try
        {
            WinFi.helper.AppSettingsHolder settings = WinFiApp.GetSettingsHost().GetSettings();
            TimeSpan? period = settings.UpdateInterval >= 0 && settings.UpdateInterval < Periods.Length ? Periods[settings.UpdateInterval] : null;
            if (force || (period.HasValue && DateTime.Now - settings.LastUpdateTime >= period.Value))
            {
                StartUpdateCheck();
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(nameof(UpdateSession), WinFiApp.GetCallerName(), ex);
        }
    }

    private async Task CheckAsync()
    {
        if (IsChecking)
        {
            return;
        }
        IsChecking = true;
        try
        {
            WinFi.helper.AppSettingsHolder settings = WinFiApp.GetSettingsHost().GetSettings();
            if (string.IsNullOrWhiteSpace(settings.UpdateAddress))
            {
                Status = "No update address is set.";
                Raise(() => updateFailed?.Invoke(true));
                return;
            }
            string[] lines = (await client.GetStringAsync(settings.UpdateAddress)).Split('\n');
            Version latest = Version.Parse(lines[0].Trim());
            LatestVersion = latest.ToString();
            DownloadAddress = lines.Length > 1 ? lines[1].Trim() : null;
            settings.LastUpdateTime = DateTime.Now;
            settings.UpdateAvailable = latest > Assembly.GetExecutingAssembly().GetName().Version;
            Status = settings.UpdateAvailable ? "WinFi " + LatestVersion + " is available. " + DownloadAddress : "WinFi is up to date.";
            Raise(settings.UpdateAvailable ? updateChecked : updateNotFound);
        }
        catch (HttpRequestException ex)
        {
            WinFiApp.LogException(nameof(UpdateSession), WinFiApp.GetCallerName(), ex);
            Status = "The update check failed: " + ex.Message;
            bool denied = ex.StatusCode == HttpStatusCode.Unauthorized || ex.StatusCode == HttpStatusCode.Forbidden;
            Raise(() => updateFailed?.Invoke(!denied));
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(nameof(UpdateSession), WinFiApp.GetCallerName(), ex);
            Status = "The update check failed: " + ex.Message;
            Raise(() => updateFailed?.Invoke(true));
        }
        finally
        {
            IsChecking = false;
        }
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            Application.Current?.Dispatcher.BeginInvoke(handler);
        }
    }
}
