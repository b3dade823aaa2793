/// <summary>
///     Holds a name together with a selected scan record
/// </summary>
public sealed class ScanSelection
{
    private string name;
    private ScanRecord scan;

    /// <summary>
    ///     Gets the name
    /// </summary>
    public string GetName()
    {
        return name;
    }

    /// <summary>
    ///     Sets the name
    /// </summary>
    public void SetName(string value)
    {
        name = value;
    }

    /// <summary>
    ///     Gets the scan record
    /// </summary>
    public ScanRecord GetScan()
    {
        return scan;
    }

    /// <summary>
    ///     Sets the scan record
    /// </summary>
    public void SetScan(ScanRecord value)
    {
        scan = value;
    }
}
