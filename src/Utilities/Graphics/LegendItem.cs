/*
 * Holds a legend entry's name, its color brush, and an integer slot that is read and written
 * through GetSlot and SetSlot.
 */
using System.Windows.Media;

public sealed class LegendItem
{
    private int slot;

    public int GetSlot()
    {
        return slot;
    }

    public void SetSlot(int value)
    {
        slot = value;
    }

    public string Name
    {
        get;
        set;
    } = null!;

    public SolidColorBrush Color
    {
        get;
        set;
    } = null!;
}
