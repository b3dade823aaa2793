/// <summary>
/// The threshold band a signal value falls in (SignalBrushFactory.GetQualityForValue).
/// </summary>
public enum SignalQuality
{
    PoorShared,
    WeakShared,
    GoodShared,
    BestShared
}
