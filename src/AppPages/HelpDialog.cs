using System.Windows;
using System.Windows.Controls;

namespace Spectrum.Views
{
    /// <summary>Explains what the activation dialog asks for.</summary>
    public sealed class HelpDialog : AcrylicWindowBase
    {
        public HelpDialog()
        {
            Title = "Activation";
            Width = 420;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Button close = new Button { Content = "Close", MinWidth = 80, IsCancel = true, HorizontalAlignment = HorizontalAlignment.Right };
            close.Click += (s, e) => Close();
            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock
            {
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, 0, 0, 12),
                Text = "Enter the name and e-mail address of the licence, the licence key and the activation code that came with "
                     + "your purchase. The hardware id identifies this computer; the activation code is issued for it."
            });
            panel.Children.Add(close);
            Content = panel;
        }
    }
}
