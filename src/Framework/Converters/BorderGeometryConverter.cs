/*
 * Turns a width, height and thickness into a geometry that puts the element's rectangle inside one
 * grown by the thickness on every side. It works one way only, since ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

internal sealed class BorderGeometryConverter : System.Windows.Data.IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var result = false;
      
        result = values.Any(v => v == null);
        if (result)
            return null;

        // Any null value yields null; otherwise each value must box a double, or the cast throws.
        // For example, 100, 50 and 4 give an outer rectangle (-4,-4,108,58) around an inner one
        // (0,0,100,50).
        var width = (double)values[0];
        var height = (double)values[1];
        var boundsWidth = (double)values[2];

        // Создаем геометрию с вырезом в соответствии с размером элемента
        var outerRectangle = new RectangleGeometry(new Rect(-boundsWidth, -boundsWidth, width + boundsWidth * 2, height + boundsWidth * 2));
        var innerRectangle = new RectangleGeometry(new Rect(0, 0, width, height));
        // A GeometryGroup fills with EvenOdd by default, so the overlap is excluded and only the
        // band between the rectangles is filled.
        GeometryGroup result1 = new GeometryGroup();
        result1.Children.Add(outerRectangle);
        result1.Children.Add(innerRectangle);

        return result1;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
