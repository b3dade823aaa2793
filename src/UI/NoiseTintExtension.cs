/*
 * Returns a VisualBrush that paints a TintedNoiseControl, so any property set through this XAML
 * markup extension shows that control's tint and noise. ProvideValue reads the element being
 * assigned from the IProvideValueTarget service and sizes the control to that element's Width and
 * Height. It then binds the control's Target to the element named by TargetName and its Source to
 * the assigned element, and wraps the control in an unstretched brush anchored at the top left.
 */
using System;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

public sealed class NoiseTintExtension : System.Windows.Markup.MarkupExtension
{
    /// <summary>
    /// Defaults to 0.03 and is passed to the control through GetNoiseOpacity.
    /// </summary>
    private double noiseOpacity = 0.03;

    public string? TargetName { get; set; }
    public Color TintColor { get; set; } = Colors.White;
    public double TintOpacity { get; set; } = 0.00;

    public double GetNoiseOpacity()
    {
        return noiseOpacity;
    }

    public void SetNoiseOpacity(double value)
    {
        noiseOpacity = value;
    }

    public NoiseTintExtension()
    { }

    public NoiseTintExtension(string targetName)
    {
        TargetName = targetName;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        var targetProvider = serviceProvider.GetService(typeof(System.Windows.Markup.IProvideValueTarget)) as System.Windows.Markup.IProvideValueTarget;
        // When the target object is not a FrameworkElement this is null, so the control gets NaN
        // width and height and a Source binding to null.
        var targetElement = targetProvider.TargetObject as FrameworkElement;

        var tintedGlassEffect = new Spectrum.Views.TintedNoiseControl
        {
            TintColor = TintColor,
            TintOpacity = TintOpacity,
            NoiseOpacity = GetNoiseOpacity(),
            Width = targetElement?.Width ?? double.NaN,
            Height = targetElement?.Height ?? double.NaN,
        };

        // With only ElementName and no Path set, the binding yields the named element itself.
        var binding1 = new Binding
        {
            ElementName = TargetName
        };

        BindingOperations.SetBinding(tintedGlassEffect, Spectrum.Views.TintedNoiseControl.TargetProperty, binding1);

        // With no Path set, the binding yields the assigned element itself.
        var binding2 = new Binding
        {
            Source = targetElement
        };

        BindingOperations.SetBinding(tintedGlassEffect, Spectrum.Views.TintedNoiseControl.SourceProperty, binding2);

        // No stretching and top-left alignment keep the control at its own size, drawn from the
        // brush's corner.
        var brush = new VisualBrush(tintedGlassEffect)
        {
            Stretch = Stretch.None,
            AlignmentX = AlignmentX.Left,
            AlignmentY = AlignmentY.Top,
            ViewboxUnits = BrushMappingMode.Absolute
        };

        return brush;
    }
}
