using System.Windows.Input;
using System.Windows.Threading;

/// <summary>Shows the wait cursor from now until the UI thread is idle again (before long work on it).</summary>
public static class UiBlocker
{
    public static void ShowWaitCursor()
    {
        Mouse.OverrideCursor = Cursors.Wait;
        Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new System.Action(() => Mouse.OverrideCursor = null));
    }
}
