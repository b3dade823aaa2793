/*
 * Maps a bool to Visibility in reverse for WPF bindings: true collapses the element, and false
 * shows it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Spectrum.Views
{
    #region Class InverseBoolToVisibilityConverter
    internal sealed class InverseBoolToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public InverseBoolToVisibilityConverter()
        {

        }

        #region Convert / ConvertBack
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value throws at this cast, and nothing here catches it.
            var input = (bool)value;

            return input ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var input = (System.Windows.Visibility)value;

            // Only Collapsed converts back to true; both Visible and Hidden give false.
            return (input == System.Windows.Visibility.Collapsed) ? true : false;
        }
        #endregion
    }
    #endregion
}
