using System.Windows;
using System.Windows.Controls;

/// <summary>
/// The program's message box: a heading, a text and the buttons of its kind (Yes/No for a question,
/// OK/Cancel for a confirmation, else OK). The button that closed the last dialog is <see cref="GetResult"/>.
/// </summary>
public class MessageDialog : AcrylicWindowBase
{
    private static ConfirmResult result = ConfirmResult.Cancel;

    public MessageDialog(DialogKind kind, string heading, string text)
    {
        Title = "WinFi";
        SizeToContent = SizeToContent.WidthAndHeight;
        MaxWidth = 520;
        ResizeMode = ResizeMode.NoResize;
        WindowStartupLocation = WindowStartupLocation.CenterOwner;
        result = ConfirmResult.Cancel;

        StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 16, 0, 0) };
        // The recording and prefetcher prompts ask as questions do (their callers go on at Yes).
        if (kind == DialogKind.Question || kind == DialogKind.ReportDataNotAvailable || kind == DialogKind.WindowPopUp)
        {
            buttons.Children.Add(CreateButton("Yes", ConfirmResult.Yes));
            buttons.Children.Add(CreateButton("No", ConfirmResult.No));
        }
        else if (kind == DialogKind.ConfirmCancel)
        {
            buttons.Children.Add(CreateButton("OK", ConfirmResult.OK));
            buttons.Children.Add(CreateButton("Cancel", ConfirmResult.Cancel));
        }
        else
        {
            buttons.Children.Add(CreateButton("OK", ConfirmResult.OK));
        }

        StackPanel panel = new StackPanel { Margin = new Thickness(16) };
        panel.Children.Add(new TextBlock { Text = heading, FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap });
        panel.Children.Add(new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 8, 0, 0) });
        panel.Children.Add(buttons);
        Content = panel;
    }

    private Button CreateButton(string text, ConfirmResult value)
    {
        Button button = new Button { Content = text, MinWidth = 75, Margin = new Thickness(8, 0, 0, 0) };
        button.Click += (sender, e) =>
        {
            result = value;
            Close();
        };
        return button;
    }

    /// <summary>The button that closed the last dialog (Cancel when it was closed otherwise).</summary>
    public static ConfirmResult GetResult()
    {
        return result;
    }

}
