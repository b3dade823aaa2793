/// <summary>
/// Holds a label's display text, its icon geometry, and an integer order that is read and written
/// through GetOrder and SetOrder.
/// </summary>
public sealed class LabelItem
{
    private int order;

    public int GetOrder()
    {
        return order;
    }

    public void SetOrder(int value)
    {
        order = value;
    }

    public string Text
    {
        get;
        set;
    } = null!;

    public IconGeometry Icon
    {
        get;
        set;
    }
}
