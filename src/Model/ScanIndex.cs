using System.Collections.Generic;

/// <summary>
///     Holds a keyed set of window layouts
/// </summary>
public sealed class ScanIndex
{
    private Dictionary<string, WindowLayout> entries;

    /// <summary>
    ///     Gets the entries
    /// </summary>
    public Dictionary<string, WindowLayout> GetEntries()
    {
        return entries;
    }

    /// <summary>
    ///     Sets the entries
    /// </summary>
    public void SetEntries(Dictionary<string, WindowLayout> value)
    {
        entries = value;
    }
}
