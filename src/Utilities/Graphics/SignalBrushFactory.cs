using System.Windows.Media;
using Spectrum.Views;

public sealed class SignalBrushFactory
{
    public SignalBrushFactory()
    {
    }
    #region Methods

    // Retrieve the quality level of a value
    public static SignalQuality GetQualityForValue(int index, double value)
    {
        SignalQuality quality;

        if (index == 0)
            value = 100 - value;

        double range1 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_Start;
        double range2 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_End;
        double range3 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_Start;
        double range4 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_End;
        double range5 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Poor_Start;

        if (index == 0)
        {
            if (value > range5)
                quality = SignalQuality.PoorShared;
            else if (value > range3 && value <= range4)
                quality = SignalQuality.WeakShared;
            else if (value > range1 && value <= range2)
                quality = SignalQuality.GoodShared;
            else
                quality = SignalQuality.BestShared;
        }
        else if (index == 3)
        {
            if (value > range5)
                quality = SignalQuality.PoorShared;
            else if (value > range3 && value <= range4)
                quality = SignalQuality.WeakShared;
            else if (value > range1 && value <= range2)
                quality = SignalQuality.GoodShared;
            else
                quality = SignalQuality.BestShared;
        }
        else
        {
            if (value < range5)
                quality = SignalQuality.PoorShared;
            else if (value < range3 && value >= range4)
                quality = SignalQuality.WeakShared;
            else if (value < range1 && value >= range2)
                quality = SignalQuality.GoodShared;
            else
                quality = SignalQuality.BestShared;
        }

        return quality;
    }

    public static LinearGradientBrush CreateQualityBrush(int index)
    {
        #region Variables

        double goodStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_Start / 100;
        double weakStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_Start / 100;
        double poorStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Poor_Start / 100;

        double goodStop;
        double weakStop;
        double poorStop;

        if (index == 0)
        {
            goodStart = 1 - goodStart;
            weakStart = 1 - weakStart;
            poorStart = 1 - poorStart;
        }

        #endregion Variables

        goodStop = goodStart;
        weakStop = weakStart;
        poorStop = poorStart;

        if (index == 3)
        {
            goodStop = poorStart;
            weakStop = weakStart;
            poorStop = goodStart;
        }

        return new LinearGradientBrush()
        {
            StartPoint = new System.Windows.Point(0.5, index == 3 ? 0 : 1), // top : bottom
            EndPoint = new System.Windows.Point(0.5, index == 3 ? 1 : 0), // bottom : top

            GradientStops = {
                new GradientStop(Colors.Red, 0.0),

                new GradientStop(WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme == 0 ? Colors.Yellow : Colors.Orange, poorStop + (weakStop - poorStop) / 2), // orange
                new GradientStop(Colors.Green, weakStop + (goodStop - weakStop) / 2), // green
                new GradientStop(Colors.Blue, goodStop + (1 - weakStop) / 2), // blue

                new GradientStop(Colors.Blue, 1),
            },

            Opacity = 0.25

        };
    }

    #endregion Methods
}
