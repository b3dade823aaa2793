/*
 * Two WPF binding converters. One maps a bool to Visible or Collapsed and back. The other maps an
 * int to one of two application brushes: zero gives the surface brush and any other value the
 * accent brush.
 */
namespace Spectrum.Views
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    internal sealed class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is cast directly, so a null or non-bool binding value throws here instead
            // of falling back to a default.
            if ((bool)value)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Visible maps back to true; Hidden and Collapsed both give false.
            if ((Visibility)value == Visibility.Visible)
            {
                return true;
            }
            return false;
        }
    }

    internal sealed class IntToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((int)value == 0)
            {
                return WinFiApp.SurfaceBrush;
            }
            return WinFiApp.AccentBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: a brush cannot be turned back into the int that chose it.
            throw new NotSupportedException();
        }
    }
}
