using Spectrum.Views;

public static partial class StartupDialogs
{
    /// <summary>Opens the activation dialog over the main window.</summary>
    public static void ShowInitialDialog()
    {
        ActivationPage dialog = new ActivationPage { Owner = MainWindow2.GetCurrent() };
        dialog.ShowDialog();
    }
}
