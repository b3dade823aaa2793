/*
 * Attached property that takes a resource key and points both a ProgressBar's Foreground and its
 * BorderBrush at that resource as dynamic references, so the two brushes change together.
 */
using System.Windows;
using System.Windows.Controls;

namespace WinFi.helper
{
    public static class ProgressBarHelper
    {
        /// <summary>
        /// Uses the same "resourcekey" name as the other helpers; registration is per owner type,
        /// so they coexist. Because the default is an empty string, the callback fires only on a
        /// real change.
        /// </summary>
        public static readonly DependencyProperty SourceResourceKeyProperty = DependencyProperty.RegisterAttached("resourcekey", typeof(object), typeof(ProgressBarHelper), new PropertyMetadata(string.Empty, SourceResourceKeyPropertyValueChangedCallback));

        private static void SourceResourceKeyPropertyValueChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {

            if (obj is ProgressBar progressBar)
            {
                // A null key is ignored, leaving any previous references on both brushes.
                if (e.NewValue != null)
                {
                    progressBar.SetResourceReference(ProgressBar.ForegroundProperty, e.NewValue);
                    progressBar.SetResourceReference(ProgressBar.BorderBrushProperty, e.NewValue);
                }
            }
        }

        public static void SetSourceResourceKey(ProgressBar element, object value)
        {
            element.SetValue(SourceResourceKeyProperty, value);
        }
        public static object GetSourceResourceKey(ProgressBar element)
        {
            var val = element.GetValue(SourceResourceKeyProperty);
            return val;
        }
    }
}
