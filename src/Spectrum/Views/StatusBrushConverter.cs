/*
 * A WPF converter that maps a TreeNodeViewModel's status to a brush: red for error, dark orange
 * for unknown, and transparent otherwise.
 */
using System;
using System.Windows.Data;

namespace Spectrum.Views
{
    sealed class StatusBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The direct cast throws for any non-null value of another type; null passes and falls
            // through to transparent.
            TreeNodeViewModel status = (TreeNodeViewModel)value;
            if (status != null)
            {
                // Error is tested first, so a node flagged both error and unknown shows red.
                if (status.IsError)
                    return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);

                else if (status.IsUnkown)
                    return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.DarkOrange);

            }
             // A new brush is created on every call, also for null input or when neither flag is
             // set.
             return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Transparent);

        }

        /// <summary>
        /// One-way binding only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
