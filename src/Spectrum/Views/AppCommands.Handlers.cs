using System.Windows;

namespace Spectrum.Views
{
    /// <summary>What the network list's commands do.</summary>
    static public partial class AppCommands
    {
        /// <summary>Scans again.</summary>
        static void OnRefresh(object parameter)
        {
            AnalyzerPage.Instance?.StartScan();
        }

        /// <summary>Clears the selected network.</summary>
        static void OnClear(object parameter)
        {
            WinFiApp.GetRuntimeContext().Network = null;
        }

        /// <summary>Saves the current view profile.</summary>
        static void OnSave(object parameter)
        {
            AnalyzerPage.Instance?.SaveCurrentProfile();
        }

        static void OnExportGrid(object parameter)
        {
            Dialogs.ExportNetworks();
        }

        /// <summary>Redraws the pages as after a reset of the theme.</summary>
        static void OnResetGrid(object parameter)
        {
            WinFiApp.RaiseResetRequested();
        }

        /// <summary>Copies the parameter's text.</summary>
        static void OnCopy(object parameter)
        {
            if (parameter != null)
            {
                Clipboard.SetText(parameter.ToString());
            }
        }
    }
}
