/*
 * Returns true when the bound value is null and false otherwise, for one-way bindings; ConvertBack
 * throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Spectrum.Views
{
    public sealed class NullToBoolConverter : IValueConverter
    {
        public NullToBoolConverter()
        {

        }

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            Object result = value == null;
            return result;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
