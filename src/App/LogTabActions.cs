/// <summary>
/// Refresh hooks of the log tab, which the pages call when the selection or the scan changes. This build has no log
/// tab (no page of src/ hosts one), so there is nothing to refresh.
/// </summary>
public static class LogTabActions
{
    /// <summary>The selected network changed.</summary>
    public static void SelectionChanged()
    {
    }

    /// <summary>The scan changed.</summary>
    public static void ScanChanged()
    {
    }

    public static void RefreshPage() => SelectionChanged();
}
