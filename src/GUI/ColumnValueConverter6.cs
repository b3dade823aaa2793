using System;
using System.Globalization;
using System.Windows.Data;
using WinFi;

namespace Spectrum.Views
{
    /// <summary>
    /// Group key of the RSSI column: the current RSSI rated Poor, Weak, Good or Excellent by the profile's RSSI
    /// thresholds, the rule the minimum-RSSI column's converter applies. With Average set, the average RSSI instead.
    /// </summary>
    public sealed class ColumnValueConverter6 : IValueConverter
    {
        private readonly SignalQualityConverter4 rating = new SignalQualityConverter4();

        public bool Average { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return rating.Convert(value is WiFi_Model network ? new WiFi_Model { MinRSSI = Average ? network.AvgRSSI : network.RSSI } : value, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Group key of the maximum channel utilization column: rated like the average's, N/A without a BSS load element.
    /// </summary>
    public sealed class ColumnValueConverter12 : IValueConverter
    {
        private readonly BssLoadTextConverter rating = new BssLoadTextConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return rating.Convert(value is WiFi_Model network ? new WiFi_Model { AvgChannelUtilization = network.MaxChannelUtilization, BSSLoad = network.BSSLoad } : value, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
