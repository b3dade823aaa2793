using System.Windows;
using System.Windows.Controls;

namespace Spectrum.Views
{
    /// <summary>
    /// A toolbar button of the network list that shows a state: Active (its panel or mode is on) and Selected
    /// (the chosen one of a group, such as the band buttons). The page's style highlights both.
    /// </summary>
    public class PanelToggle : Button
    {
        public static readonly DependencyProperty ActiveProperty = DependencyProperty.Register(nameof(Active), typeof(bool), typeof(PanelToggle));

        public static readonly DependencyProperty SelectedProperty = DependencyProperty.Register(nameof(Selected), typeof(bool), typeof(PanelToggle));

        public bool Active
        {
            get { return (bool)GetValue(ActiveProperty); }
            set { SetValue(ActiveProperty, value); }
        }

        public bool Selected
        {
            get { return (bool)GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }
    }
}
