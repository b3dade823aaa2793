/*
 * Turns a WiFi_Model into one of four quality labels for display by rating its MinSNR against the
 * thresholds of the current display mode's view profile. GetQualityName maps a kind key to
 * threshold row 0 to 3, normalises the value, then tests the poor, weak and good bands in that
 * order and falls through to the fourth label. MaxRssiSortComparer and SnrSortComparer rank these
 * same four labels 0 to 3 for group sorting. Conversion works one way only.
 */
using System;

public sealed class SignalQualityConverter: System.Windows.Data.IValueConverter{
	public SignalQualityConverter(){
	}

	private static string moduleName=StringTable.aca(1626810504);
	public object Convert(object value,System.Type targetType,object parameter,System.Globalization.CultureInfo culture){
		try{
			WinFi.WiFi_Model model=value as WinFi.WiFi_Model;
			// Passes the same kind key that GetQualityName maps to row 1. A null or non-model
			// value is logged and gives an empty string.
			return this.GetQualityName(StringTable.aca(1626850076),model.MinSNR);
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(SignalQualityConverter.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}

		return string.Empty;
	}

	public object ConvertBack(object value,System.Type targetType,object parameter,System.Globalization.CultureInfo culture){
		throw new NotSupportedException();
	}

	private string GetQualityName(string kind,double value){
		try{
			int thresholdIndex=0;
			bool isRssi=kind==StringTable.aca(1626850057);
			if(isRssi){
				// A kind matching none of the four keys also uses row 0, but it is tested in the
				// last branch below.
				thresholdIndex=0;
			} else{
				bool isSnr=kind==StringTable.aca(1626850076);
				if(isSnr){
					thresholdIndex=1;
				} else{
					bool isSignal=kind==StringTable.aca(1626850145);
					if(isSignal){
						thresholdIndex=2;
					} else{
						bool isUtilization=kind==StringTable.aca(1626850162);
						if(isUtilization){
							thresholdIndex=3;
						}
					}
				}
			}

			// Negative readings become 100 minus their magnitude, and row 0 is then flipped: -65
			// becomes 35, then 65 for row 0.
			value=((value<0.0)?(100.0-System.Math.Abs(value)):value);
			bool invert=kind==StringTable.aca(1626850057);
			if(invert){
				value=100.0-value;
			}

			double goodStart=Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Good_Start;
			double goodEnd=Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Good_End;
			double weakStart=Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Weak_Start;
			double weakEnd=Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Weak_End;
			double poorStart=Spectrum.Views.WinFiApp.GetSettingsHost().GetViewProfiles().Profiles[Spectrum.Views.WinFiApp.GetDisplayMode()].Filter.Thresholds[thresholdIndex].Poor_Start;
			bool isRssiKind=kind==StringTable.aca(1626850057);
			string quality;
			if(isRssiKind){
				// Rows 0 and 3: a value above Poor_Start gives the first label, one in
				// (Weak_Start, Weak_End] the second, one in (Good_Start, Good_End] the third, and
				// anything else the fourth.
				bool aboveStart=value>poorStart;
				if(aboveStart){
					quality=StringTable.aca(1626813802);
				} else{
					bool inWeakRange=value>weakStart && value<=weakEnd;
					if(inWeakRange){
						quality=StringTable.aca(1626813799);
					} else{
						bool inGoodRange=value>goodStart && value<=goodEnd;
						if(inGoodRange){
							quality=StringTable.aca(1626813808);
						} else{
							quality=StringTable.aca(1626813773);
						}
					}
				}
			} else{
				bool isUtilizationKind=kind==StringTable.aca(1626850162);
				if(isUtilizationKind){
					bool aboveStart=value>poorStart;
					if(aboveStart){
						quality=StringTable.aca(1626813802);
					} else{
						bool inWeakRange=value>weakStart && value<=weakEnd;
						if(inWeakRange){
							quality=StringTable.aca(1626813799);
						} else{
							bool inGoodRange=value>goodStart && value<=goodEnd;
							if(inGoodRange){
								quality=StringTable.aca(1626813808);
							} else{
								quality=StringTable.aca(1626813773);
							}
						}
					}
				} else{
					// Other kinds test the reverse way: below Poor_Start, then [Weak_End,
					// Weak_Start), then [Good_End, Good_Start). With Poor_Start 10, Weak 20 to 10
					// and Good 35 to 20, an SNR of 30 misses the first two tests and gets the
					// third label.
					bool belowStart=value<poorStart;
					if(belowStart){
						quality=StringTable.aca(1626813802);
					} else{
						bool inWeakRange=value<weakStart && value>=weakEnd;
						if(inWeakRange){
							quality=StringTable.aca(1626813799);
						} else{
							bool inGoodRange=value<goodStart && value>=goodEnd;
							if(inGoodRange){
								quality=StringTable.aca(1626813808);
							} else{
								quality=StringTable.aca(1626813773);
							}
						}
					}
				}
			}

			return quality;
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(SignalQualityConverter.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}

		return string.Empty;
	}
}
