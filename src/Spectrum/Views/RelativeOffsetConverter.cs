/*
 * Finds where the first bound element lies relative to the second and returns that offset as a
 * transform. For example, a source whose origin is at (10, 20) inside the reference element gives
 * TranslateTransform(10, 20).
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Spectrum.Views
{
    public sealed class RelativeOffsetConverter : IMultiValueConverter
    {

        public RelativeOffsetConverter()
        {

        }

        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture)
        {
            Object result;
            // While any binding is still unresolved, a plain Point(0, 0) is returned instead of a
            // transform.
            bool hasUnsetValue = values.Any(value => value == DependencyProperty.UnsetValue);
            if (hasUnsetValue)
            {

                result = new Point(0, 0);

            }
            else
            {

                UIElement source = values[0] as UIElement;
                UIElement relativeTo = values[1] as UIElement;

                var offset = source.TranslatePoint(new Point(0, 0), relativeTo);

                result = new TranslateTransform(offset.X, offset.Y);

            }

            return result;
        }

        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }


}
