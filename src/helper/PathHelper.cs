/*
 * Attached property that takes a resource key and binds a Path's Fill to that resource as a
 * dynamic reference, so Fill follows changes to the resource.
 */
using System.Windows;
using System.Windows.Shapes;

namespace WinFi.helper
{
    public static class PathHelper
    {
        /// <summary>
        /// Registered as "resourcekey" with an empty-string default, so the callback runs only once
        /// a different value is set. Registration is per owner type, so the same name also exists
        /// on the other helpers.
        /// </summary>
        public static readonly DependencyProperty SourceResourceKeyProperty = DependencyProperty.RegisterAttached("resourcekey", typeof(object), typeof(PathHelper), new PropertyMetadata(string.Empty, SourceResourceKeyPropertyValueChangedCallback));

        private static void SourceResourceKeyPropertyValueChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {

            if (obj is Path path)
            {
                // A null key is ignored, which leaves any earlier Fill reference in place rather
                // than clearing it.
                if (e.NewValue != null)
                {

                    path.SetResourceReference(Path.FillProperty, e.NewValue);
                }
            }
        }

        public static void SetSourceResourceKey(Path element, object value)
        {
            element.SetValue(SourceResourceKeyProperty, value);
        }
        public static object GetSourceResourceKey(Path element)
        {
            var val = element.GetValue(SourceResourceKeyProperty);
            return val;
        }
    }
}
