using System;
using System.Globalization;
using System.Windows.Data;

#region

public sealed class SignalQualityConverter5 : IValueConverter
{
    public SignalQualityConverter5()
    {
    }

    private static string Det_Log = "1638055877";

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            var model = value as WinFi.WiFi_Model;
            return QualityToString(StringTable.Get(1626850057), model.MaxRSSI);
        }
        catch (Exception e)
        {
            Spectrum.Views.WinFiApp.LogException(Det_Log, Spectrum.Views.WinFiApp.GetCallerName(), e);
            return string.Empty;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    private string QualityToString(string mode, double signal)
    {
        try
        {
            var index = 0;
            if (mode == StringTable.Get(1626850057))
                index = 0;
            else if (mode == StringTable.Get(1626850076))
                index = 1;
            else if (mode == StringTable.Get(1626850145))
                index = 2;
            else if (mode == StringTable.Get(1626850162))
                index = 3;

            signal = signal < 0d ? 100d - Math.Abs(signal) : signal;

            if (mode == StringTable.Get(1626850057))
                signal = 100d - signal;

            var threshold = Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles()
                .Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[index];

            var goodStart = threshold.Good_Start;
            var goodEnd = threshold.Good_End;
            var weakStart = threshold.Weak_Start;
            var weakEnd = threshold.Weak_End;
            var poorStart = threshold.Poor_Start;

            if (mode == StringTable.Get(1626850057) || mode == StringTable.Get(1626850162))
            {
                if (signal > poorStart)
                    return StringTable.Get(1626813802);

                if (signal > weakStart && signal <= weakEnd)
                    return StringTable.Get(1626813799);

                if (signal > goodStart && signal <= goodEnd)
                    return StringTable.Get(1626813808);

                return StringTable.Get(1626813773);
            }

            if (signal < poorStart)
                return StringTable.Get(1626813802);

            if (signal < weakStart && signal >= weakEnd)
                return StringTable.Get(1626813799);

            if (signal < goodStart && signal >= goodEnd)
                return StringTable.Get(1626813808);

            return StringTable.Get(1626813773);
        }
        catch (Exception e)
        {
            Spectrum.Views.WinFiApp.LogException(Det_Log, Spectrum.Views.WinFiApp.GetCallerName(), e);
            return string.Empty;
        }
    }
}

#endregion
