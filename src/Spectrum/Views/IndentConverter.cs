using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Spectrum.Views
{
	internal sealed class IndentConverter : IValueConverter
	{
		public IndentConverter()
		{
		}

		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int level = (int)value;
			object margin = new System.Windows.Thickness(level * 12, 0, 0, 0);
			return margin;
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new System.NotSupportedException();
		}
	}
}
