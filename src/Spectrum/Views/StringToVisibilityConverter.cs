/*
 * Turns a bound string into a WPF Visibility: null or empty strings collapse the element and any
 * other text shows it. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Spectrum.Views
{
	internal sealed class StringToVisibilityConverter : IValueConverter
	{
		public StringToVisibilityConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A value that is not a string makes this cast throw.
			return ((string)value) switch
			{
				null => Visibility.Collapsed, 
				string a => (!string.Equals(a, string.Empty)) ? Visibility.Visible : Visibility.Collapsed, 
			};
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
