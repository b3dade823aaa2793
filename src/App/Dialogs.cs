// One kind of dialog under the two names that callers use.
global using DialogStyle = DialogKind;
using System;
using System.IO;
using System.Windows;
using Spectrum.Views;

/// <summary>Kind of a message dialog (also named DialogStyle): its icon and its buttons.</summary>
public enum DialogKind
{
    Information,
    Question,
    Error,
    Ok,
    ConfirmCancel,
    ReportGenerated,
    ReportDataNotAvailable,
    Warning,
    WindowPopUp
}

/// <summary>The button that closed a message dialog.</summary>
public enum ConfirmResult
{
    Yes,
    No,
    OK,
    Cancel
}

/// <summary>
/// Dialogs around the program's start and end: messages before quitting, resetting or clearing the settings.
/// </summary>
public static partial class StartupDialogs
{
    /// <summary>Shows the message, then quits; the next start takes up what was saved.</summary>
    public static void ShowMessageAndExit(string message, string title)
    {
        MessageBox.Show(message, title);
        Exit();
    }

    /// <summary>Asks whether to reset all settings; if so the next start rebuilds them from the defaults.</summary>
    public static void ShowResetDialog()
    {
        if (MessageBox.Show("All settings, layouts and view profiles return to their defaults. WinFi quits now; start it again afterwards.", "Reset settings", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
        {
            WinFiApp.GetSettingsHost().GetSettings().Reset = true;
            WinFiApp.GetSettingsHost().SaveSettings();
            Exit();
        }
    }

    private static void Exit()
    {
        MainWindow2.GetCurrent()?.HideTrayIcon();
        Application.Current.Shutdown();
        Environment.Exit(0);
    }

    /// <summary>Deletes the settings file, so that the next start begins from the defaults.</summary>
    public static void ClearSettings()
    {
        File.Delete(Path.Combine(WinFiApp.GetDataFolder(), StringTable.aca(1626814198)));
    }
}
