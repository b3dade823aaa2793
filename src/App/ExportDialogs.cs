using Microsoft.Win32;
using Spectrum.Views;

/// <summary>Export of what the network list shows.</summary>
public static class Dialogs
{
    /// <summary>Asks for a file and writes the networks that the grid shows to it, in WinFi's own format.</summary>
    public static void ExportNetworks()
    {
        SaveFileDialog dialog = new SaveFileDialog { DefaultExt = StringTable.aca(1626863020), Filter = StringTable.aca(1626845520) };
        if (dialog.ShowDialog(MainWindow2.GetCurrent()) == true)
        {
            ExportWindow exportWindow = new ExportWindow(dialog.FileName, AnalyzerPage.DataGrid.View.Records) { Owner = MainWindow2.GetCurrent() };
            exportWindow.ShowDialog();
        }
    }
}
