/*
 * A context menu that applies a blur effect to its own popup window each time it opens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Spectrum.Views
{
    #region Context Menus
    public sealed class HandleAwareContextMenu : ContextMenu
    {
        static HandleAwareContextMenu()
        {
            // Sets the default style key to this type, so a style keyed by this type is used
            // instead of the ContextMenu style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HandleAwareContextMenu), new FrameworkPropertyMetadata(typeof(HandleAwareContextMenu)));

        }

        public HandleAwareContextMenu()
        {

        }

        protected override void OnOpened(RoutedEventArgs e)
        {
            base.OnOpened(e);

            // The menu is shown in its own popup window; that window's handle receives the blur.
            HwndSource source = (HwndSource)HwndSource.FromVisual(this);
            WindowCompositionHelper.ApplyBlurEffect(source.Handle, BlurMode.Blur);

        }

    }
    #endregion

}
