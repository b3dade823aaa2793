/*
 * Exposes the current theme's acrylic tint colour and opacity for binding. They are loaded from
 * settings when the object is built and again whenever the app raises its refresh request.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using WinFi.Shared.MVVM;

/// <summary>
/// Represents a display theme with customizable color and opacity properties.
/// </summary>
public sealed class TintSettingsViewModel : NotifyBase
{
	public TintSettingsViewModel()
	{
		this.Items = new ObservableCollection<ProfileMenuItem>();
		this.LoadTint();
		Spectrum.Views.WinFiApp.AddRefreshRequested(new Spectrum.Views.WinFiApp.UpdateHandler(this.OnRefreshRequested));
	}

	public Color TintColor
	{
		get
		{
			return this.tintColor;
		}
		set
		{
			// Change notification is raised only when the value differs, so reloading unchanged
			// settings raises no events.
			if (this.tintColor != value)
			{
				this.tintColor = value;
				this.OnPropertyChanged(StringTable.aca(1626856766));
			}
		}
	}

	public double TintOpacity
	{
		get
		{
			return this.tintOpacity;
		}
		set
		{
			if (this.tintOpacity != value)
			{
				this.tintOpacity = value;
				this.OnPropertyChanged(StringTable.aca(1626856718));
			}
		}
	}

	public ObservableCollection<ProfileMenuItem> Items
	{
		get
		{
			return this.items;
		}
		set
		{
			if (this.items != value)
			{
				this.items = value;
				this.OnPropertyChanged(StringTable.aca(1626846034));
			}
		}
	}

	private void OnRefreshRequested()
	{
		this.LoadTint();
	}

	public void LoadTint()
	{
		try
		{
			// The theme's Color_Acrylic is an index into the app's theme colour list. If ElementAt
			// or a settings lookup throws, the catch leaves both the colour and the opacity at
			// their earlier values.
			this.TintColor = Enumerable.ElementAt<LegendItem>(Spectrum.Views.WinFiApp.ThemeColors, Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Color_Acrylic).Color.Color;
			// Transperency_Acrylic is a percentage, so 80 becomes an opacity of 0.8.
			this.TintOpacity = (double)Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().Visuals.Colors[Spectrum.Views.WinFiApp.GetSettingsHost().GetSettings().Visuals.Theme].Transperency_Acrylic / 100.0;
		}
		catch (Exception)
		{
		}
	}

	private Color tintColor;

	private double tintOpacity;

	private ObservableCollection<ProfileMenuItem> items;
}
