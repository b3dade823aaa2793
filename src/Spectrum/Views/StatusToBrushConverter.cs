using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Spectrum.Views
{
	internal sealed class StatusToBrushConverter : IValueConverter
	{
		public StatusToBrushConverter()
		{
		}

		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			string status = (string)value;
			object brush;

			if (status == StringTable.Get(1626819541))
			{
				brush = WinFiApp.TextBrush;
			}
			else if (status == StringTable.Get(1626819124))
			{
				brush = WinFiApp.TextMutedBrush;
			}
			else if (status == StringTable.Get(1626819183))
			{
				brush = WinFiApp.TextDisabledBrush;
			}
			else if (status == StringTable.Get(1626819143))
			{
				brush = WinFiApp.TextSecondaryBrush;
			}
			else
			{
				brush = System.Windows.Media.Brushes.Transparent;
			}

			return brush;
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new System.NotSupportedException();
		}
	}
}
