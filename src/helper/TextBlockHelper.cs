/*
 * Attached property that takes a resource key and sets a TextBlock's Foreground as a dynamic
 * reference to that resource.
 */
using System.Windows;
using System.Windows.Controls;

namespace WinFi.helper
{
    public static class TextBlockHelper
    {
        /// <summary>
        /// The callback ignores any target that isn't a TextBlock and any null key, so clearing the
        /// key keeps the last Foreground reference.
        /// </summary>
        public static readonly DependencyProperty SourceResourceKeyProperty = DependencyProperty.RegisterAttached("resourcekey", typeof(object), typeof(TextBlockHelper), new PropertyMetadata(string.Empty, SourceResourceKeyPropertyValueChangedCallback));

        private static void SourceResourceKeyPropertyValueChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj is TextBlock TextBox)
            {
                if (e.NewValue != null)
                {
                    TextBox.SetResourceReference(TextBlock.ForegroundProperty, e.NewValue);
                }
            }

        }
        public static void SetSourceResourceKey(TextBlock element, object value)
        {
            element.SetValue(SourceResourceKeyProperty, value);
        }
        public static object GetSourceResourceKey(TextBlock element)
        {
            var val = element.GetValue(SourceResourceKeyProperty);
            return val;
        }
    }
}
