/// <summary>
/// Holds four SignalQualityGroups option sets, which the constructor builds once with kinds 0 to 3
/// for RSSI, SNR, Signal and ChannelUtilization, the same row order SignalQualityConverter uses for
/// thresholds. CreateGroups fills the six lists Excellent_Start, Good_Start, Good_End, Weak_Start,
/// Weak_End and Poor_Start with 101 SearchTextModel entries each, for values 0 to 100. Each text is
/// a prefix, then a sign string that only kind 0 adds, then the number. The prefix alternates
/// between two strings from list to list, and kind 3 uses a different pair. Setters call
/// OnPropertyChanged only when a different instance, compared by reference, is assigned.
/// </summary>
public sealed class SignalQualityViewModel: WinFi.Shared.MVVM.NotifyBase{
	private SignalQualityGroups rssi;
	private SignalQualityGroups snr;
	private SignalQualityGroups signal;
	private SignalQualityGroups channelUtilization;
	public SignalQualityViewModel(){
		this.RSSI=this.CreateGroups(0);
		this.SNR=this.CreateGroups(1);
		this.Signal=this.CreateGroups(2);
		this.ChannelUtilization=this.CreateGroups(3);
	}

	private SignalQualityGroups CreateGroups(int kind){
		SignalQualityGroups groups=new SignalQualityGroups();
		try{
			string sign=kind==0?StringTable.aca(1626851165):string.Empty;
			int value=0;
			while(true){
				groups.Excellent_Start.Add(new SearchTextModel{Text=(kind==3?StringTable.aca(1626843761):StringTable.aca(1626843748))+sign+value.ToString()});
				groups.Good_Start.Add(new SearchTextModel{Text=(kind==3?StringTable.aca(1626843716):StringTable.aca(1626843722))+sign+value.ToString()});
				groups.Good_End.Add(new SearchTextModel{Text=(kind==3?StringTable.aca(1626843761):StringTable.aca(1626843748))+sign+value.ToString()});
				groups.Weak_Start.Add(new SearchTextModel{Text=(kind==3?StringTable.aca(1626843716):StringTable.aca(1626843722))+sign+value.ToString()});
				groups.Weak_End.Add(new SearchTextModel{Text=(kind==3?StringTable.aca(1626843761):StringTable.aca(1626843748))+sign+value.ToString()});
				groups.Poor_Start.Add(new SearchTextModel{Text=(kind==3?StringTable.aca(1626843716):StringTable.aca(1626843722))+sign+value.ToString()});
				value++;
				bool hasMore=value<=100;
				if(!hasMore){
					break;
				}
			}
		} catch{
		}

		return groups;
	}

	public SignalQualityGroups RSSI{
		get{
			SignalQualityGroups groups=this.rssi;
			return groups;
		}

		set{
			bool changed=!object.ReferenceEquals(this.rssi,value);
			if(changed){
				this.rssi=value;
				this.OnPropertyChanged(StringTable.aca(1626850057));
			}
		}
	}

	public SignalQualityGroups SNR{
		get{
			SignalQualityGroups groups=this.snr;
			return groups;
		}

		set{
			bool changed=!object.ReferenceEquals(this.snr,value);
			if(changed){
				this.snr=value;
				this.OnPropertyChanged(StringTable.aca(1626850076));
			}
		}
	}

	public SignalQualityGroups Signal{
		get{
			SignalQualityGroups groups=this.signal;
			return groups;
		}

		set{
			bool changed=!object.ReferenceEquals(this.signal,value);
			if(changed){
				this.signal=value;
				this.OnPropertyChanged(StringTable.aca(1626843742));
			}
		}
	}

	public SignalQualityGroups ChannelUtilization{
		get{
			SignalQualityGroups groups=this.channelUtilization;
			return groups;
		}

		set{
			bool changed=!object.ReferenceEquals(this.channelUtilization,value);
			if(changed){
				this.channelUtilization=value;
				this.OnPropertyChanged(StringTable.aca(1626843821));
			}
		}
	}
}
