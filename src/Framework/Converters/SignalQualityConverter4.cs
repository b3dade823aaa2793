using System;
using System.Globalization;
using System.Windows.Data;
using Spectrum.Views;
using WinFi;

public sealed class SignalQualityConverter4 : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            WiFi_Model wiFi_Model = value as WiFi_Model;
            return this.GetQualityLevel(StringTable.Get(1626850057), wiFi_Model.MinRSSI);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(SignalQualityConverter4.logSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    private string GetQualityLevel(string metric, double signal)
    {
        try
        {
            int thresholdIndex = 0;
            if (metric == StringTable.Get(1626850057))
            {
                thresholdIndex = 0;
            }
            else if (metric == StringTable.Get(1626850076))
            {
                thresholdIndex = 1;
            }
            else if (metric == StringTable.Get(1626850145))
            {
                thresholdIndex = 2;
            }
            else if (metric == StringTable.Get(1626850162))
            {
                thresholdIndex = 3;
            }
            signal = ((signal < 0.0) ? (100.0 - Math.Abs(signal)) : signal);
            if (metric == StringTable.Get(1626850057))
            {
                signal = 100.0 - signal;
            }
            double goodStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Good_Start;
            double goodEnd = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Good_End;
            double weakStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Weak_Start;
            double weakEnd = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Weak_End;
            double poorStart = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Poor_Start;
            if (metric == StringTable.Get(1626850057))
            {
                if (signal > poorStart)
                {
                    return StringTable.Get(1626813802);
                }
                if (signal > weakStart && signal <= weakEnd)
                {
                    return StringTable.Get(1626813799);
                }
                if (signal > goodStart && signal <= goodEnd)
                {
                    return StringTable.Get(1626813808);
                }
                return StringTable.Get(1626813773);
            }
            else if (metric == StringTable.Get(1626850162))
            {
                if (signal > poorStart)
                {
                    return StringTable.Get(1626813802);
                }
                if (signal > weakStart && signal <= weakEnd)
                {
                    return StringTable.Get(1626813799);
                }
                if (signal > goodStart && signal <= goodEnd)
                {
                    return StringTable.Get(1626813808);
                }
                return StringTable.Get(1626813773);
            }
            else
            {
                if (signal < poorStart)
                {
                    return StringTable.Get(1626813802);
                }
                if (signal < weakStart && signal >= weakEnd)
                {
                    return StringTable.Get(1626813799);
                }
                if (signal < goodStart && signal >= goodEnd)
                {
                    return StringTable.Get(1626813808);
                }
                return StringTable.Get(1626813773);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(SignalQualityConverter4.logSource, WinFiApp.GetCallerName(), ex);
        }
        return string.Empty;
    }

    private static string logSource = StringTable.Get(1626810495);
}
