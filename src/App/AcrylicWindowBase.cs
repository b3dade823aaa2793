using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shell;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Spectrum.Views
{
    /// <summary>
    /// Base of the configuration windows and, through <see cref="AcrylicWindowBase"/>, of every acrylic window:
    /// the type under which the window tracker handles them.
    /// </summary>
    public class ConfigWindowBase : Window
    {
    }
}

/// <summary>
/// A window with its own chrome (title bar and frame, template in Themes/Generic.xaml) and an acrylic background: the system blurs what lies
/// behind the window and tints it with <see cref="TintColor"/> at <see cref="TintOpacity"/>. Where the system
/// refuses the blur, the window is filled with the tint colour.
/// </summary>
public class AcrylicWindowBase : Spectrum.Views.ConfigWindowBase
{
    public static readonly DependencyProperty TintColorProperty = DependencyProperty.Register(nameof(TintColor), typeof(Color), typeof(AcrylicWindowBase), new PropertyMetadata(Colors.White, OnTintChanged));

    public static readonly DependencyProperty TintOpacityProperty = DependencyProperty.Register(nameof(TintOpacity), typeof(double), typeof(AcrylicWindowBase), new PropertyMetadata(0.6, OnTintChanged));

    private bool blurApplied;

    static AcrylicWindowBase()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(AcrylicWindowBase), new FrameworkPropertyMetadata(typeof(AcrylicWindowBase)));
    }

    public AcrylicWindowBase()
    {
        WindowStyle = WindowStyle.None;
        // The whole window is a sheet of glass (which also gives the system's outer shadow) with its own caption.
        WindowChrome.SetWindowChrome(this, new WindowChrome
        {
            CaptionHeight = 32,
            ResizeBorderThickness = new Thickness(4),
            UseAeroCaptionButtons = false,
            GlassFrameThickness = new Thickness(-1)
        });
        CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, (s, e) => SystemCommands.CloseWindow(this)));
        CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, (s, e) => SystemCommands.MinimizeWindow(this)));
        CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, (s, e) =>
        {
            if (WindowState == WindowState.Maximized)
            {
                SystemCommands.RestoreWindow(this);
            }
            else
            {
                SystemCommands.MaximizeWindow(this);
            }
        }));
        ApplyBackground();
    }

    public Color TintColor
    {
        get { return (Color)GetValue(TintColorProperty); }
        set { SetValue(TintColorProperty, value); }
    }

    public double TintOpacity
    {
        get { return (double)GetValue(TintOpacityProperty); }
        set { SetValue(TintOpacityProperty, value); }
    }

    protected override void OnSourceInitialized(EventArgs e)
    {
        base.OnSourceInitialized(e);
        HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
        if (source != null)
        {
            source.CompositionTarget.BackgroundColor = Colors.Transparent;
        }
        ApplyBackground();
    }

    private static void OnTintChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((AcrylicWindowBase)d).ApplyBackground();
    }


    /// <summary>Blur with the tint behind the window, or the opaque tint where that is not available.</summary>
    private void ApplyBackground()
    {
        Color tint = TintColor;
        byte alpha = (byte)Math.Round(Math.Clamp(TintOpacity, 0.0, 1.0) * 255);
        IntPtr handle = new WindowInteropHelper(this).Handle;
        if (handle != IntPtr.Zero)
        {
            uint gradient = ((uint)alpha << 24) | ((uint)tint.B << 16) | ((uint)tint.G << 8) | tint.R;
            blurApplied = WindowCompositionHelper.ApplyBlurEffect(handle, BlurMode.Acrylic, gradient);
        }
        Background = blurApplied ? Brushes.Transparent : new SolidColorBrush(Color.FromRgb(tint.R, tint.G, tint.B));
    }
}
