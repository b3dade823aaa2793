/*
 * Maps a Wi-Fi entry's link quality to a rating string for WPF bindings. Convert reads the current
 * or maximum quality from a WiFi_Model and passes it to GetQualityLevel. GetQualityLevel rates the
 * value against the threshold set for the active display mode's view profile. Any failure is
 * logged and yields an empty string.
 */
using System;
using System.Windows.Data;
using WinFi;

namespace Spectrum.Views;

public sealed class LinkQualityConverter : IValueConverter
{
	private static string logSource = "WinFi";

	/// <summary>Rates the maximum link quality instead of the current one.</summary>
	public bool Maximum { get; set; }

	public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		object result;
		try
		{
			// If value is not a WiFi_Model, model is null and the next line throws; the catch
			// below logs it and an empty string is returned.
			WiFi_Model model = value as WiFi_Model;
			// This kind always resolves to threshold index 2 and to the "below threshold"
			// comparison chain at the end of GetQualityLevel.
			return GetQualityLevel("iIl1Ili1lIlI", Maximum ? model.MaxLinkQuality : model.LinkQuality);
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
		}
		result = string.Empty;
		return result;
	}

	public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
	{
		// One-way converter: binding back to the source always throws.
		throw new NotSupportedException();
	}

	private string GetQualityLevel(string kind, double quality)
	{
		try
		{
			// Unrecognised kinds keep index 0 but still use the final comparison chain.
			int index = 0;
			if (kind == "Liil1iIiI1l1")
			{
				index = 0;
			}
			else if (kind == "l1iIli1i1lIII")
			{
				index = 1;
			}
			else if (kind == "iIl1Ili1lIlI")
			{
				index = 2;
			}
			else if (kind == "Ii1IIili11i11i11lliIi1I")
			{
				index = 3;
			}
			// Negative readings are folded into 0–100, so -70 becomes 30; non-negative values pass
			// through unchanged.
			quality = ((!(quality < 0.0)) ? quality : (100.0 - Math.Abs(quality)));
			if (kind == "Liil1iIiI1l1")
			{
				// For this kind the scale is inverted, so 30 becomes 70 before comparison.
				quality = 100.0 - quality;
			}
			// Each threshold re-reads the profile for the current display mode, so rating follows
			// mode changes without caching.
			double excellent_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Excellent_Start;
			double good_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_Start;
			double good_End = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Good_End;
			double weak_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_Start;
			double weak_End = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Weak_End;
			double poor_Start = WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[WinFiApp.GetDisplayMode()].Filter.Thresholds[index].Poor_Start;
			if (kind == "Liil1iIiI1l1")
			{
				// Higher is better here: above poor_Start gives one entry, then half-open ranges
				// (weak_Start, weak_End] and (good_Start, good_End] are tested, and anything else
				// falls to the last entry.
				return ((!(quality > poor_Start)) ? ((quality > weak_Start && quality <= weak_End) ? StringTable.Get(1626813799) : ((!(quality > good_Start) || !(quality <= good_End)) ? StringTable.Get(1626813773) : StringTable.Get(1626813808))) : StringTable.Get(1626813802));
			}
			if (kind == "Ii1IIili11i11i11lliIi1I")
			{
				// Same comparison chain as the kind above, but without the scale inversion.
				return ((!(quality > poor_Start)) ? ((quality > weak_Start && quality <= weak_End) ? StringTable.Get(1626813799) : ((!(quality > good_Start) || !(quality <= good_End)) ? StringTable.Get(1626813773) : StringTable.Get(1626813808))) : StringTable.Get(1626813802));
			}
			// Lower is better: below poor_Start first, then the ranges [weak_End, weak_Start) and
			// [good_End, good_Start), with the same string-table entries as the chains above.
			return ((!(quality < poor_Start)) ? ((!(quality < weak_Start) || !(quality >= weak_End)) ? ((!(quality < good_Start) || !(quality >= good_End)) ? StringTable.Get(1626813773) : StringTable.Get(1626813808)) : StringTable.Get(1626813799)) : StringTable.Get(1626813802));
		}
		catch (Exception ex)
		{
			WinFiApp.LogException(logSource, WinFiApp.GetCallerName(), ex);
		}
		return string.Empty;
	}
}
