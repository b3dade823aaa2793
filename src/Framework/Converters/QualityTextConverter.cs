using System;
using System.Globalization;
using System.Windows.Data;
using Spectrum.Views;

public sealed class QualityTextConverter : System.Windows.Data.IValueConverter
{
    public QualityTextConverter()
    {
    }
    #region variable

    private static string logCategory = StringTable.aca(1626810718);

    #endregion variable
    #region Method

    // Text: Forward Conversion
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        try
        {
            var model = value as WinFi.WiFi_Model;

            return GetQualityText(StringTable.aca(1626850076), model.MaxSNR);
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logCategory, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }

    // Text: Back Conversion
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    #endregion Method
    #region privaet method

    private string GetQualityText(string metric, double value)
    {
        try
        {
            int index = 0;

            if (metric == StringTable.aca(1626850057))
            {
                index = 0;
            }
            else if (metric == StringTable.aca(1626850076))
            {
                index = 1;
            }
            else if (metric == StringTable.aca(1626850145))
            {
                index = 2;
            }
            else if (metric == StringTable.aca(1626850162))
            {
                index = 3;
            }

            value = value < 0 ? 100 - Math.Abs(value) : value;

            if (metric == StringTable.aca(1626850057))
            {
                value = 100 - value;
            }

            double range0 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Excellent_Start;
            double range1 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_Start;
            double range2 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_End;
            double range3 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_Start;
            double range4 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_End;
            double range5 = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Poor_Start;

            if (metric == StringTable.aca(1626850057))
            {
                if (value > range5)
                    return StringTable.aca(1626813802);
                else if (value > range3 && value <= range4)
                    return StringTable.aca(1626813799);
                else if (value > range1 && value <= range2)
                    return StringTable.aca(1626813808);
                else
                    return StringTable.aca(1626813773);
            }
            else if (metric == StringTable.aca(1626850162))
            {
                if (value > range5)
                    return StringTable.aca(1626813802);
                else if (value > range3 && value <= range4)
                    return StringTable.aca(1626813799);
                else if (value > range1 && value <= range2)
                    return StringTable.aca(1626813808);
                else
                    return StringTable.aca(1626813773);
            }
            else
            {
                if (value < range5)
                    return StringTable.aca(1626813802);
                else if (value < range3 && value >= range4)
                    return StringTable.aca(1626813799);
                else if (value < range1 && value >= range2)
                    return StringTable.aca(1626813808);
                else
                    return StringTable.aca(1626813773);
            }
        }
        catch (Exception ex)
        {
            WinFiApp.LogException(logCategory, WinFiApp.GetCallerName(), ex);
        }

        return string.Empty;
    }
    #endregion
}
