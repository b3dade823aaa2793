/*
 * Orders grid rows by MaxRSSI and group headers by quality label for a Syncfusion grid, honouring
 * SortDirection. Compare switches on the runtime type of its first argument and casts the second
 * the same way. WiFi_Model values compare MaxRSSI, Group values compare the ranks GetGroupRank
 * gives the four labels, and any other value is unboxed as int.
 */
using System;

public sealed class MaxRssiSortComparer: System.Collections.Generic.IComparer<object>, Syncfusion.Data.ISortDirection{
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	private System.ComponentModel.ListSortDirection sortDirection;
	public Syncfusion.Data.Comparer comparer;
	public MaxRssiSortComparer(){
		this.comparer=Syncfusion.Data.Comparer.Default;
	}

	private static string moduleName=StringTable.aca(1626810745);
	public System.ComponentModel.ListSortDirection SortDirection{
		get{
			return this.sortDirection;
		}

		set{
			this.sortDirection=value;
		}
	}

	/// <summary>
	/// Ranks the four labels 0 to 3. An unknown key ranks 0, the same as the first label, and a
	/// null key is logged and also ranks 0.
	/// </summary>
	private int GetGroupRank(string key){
		bool isFirstGroup;
		try{
			isFirstGroup=key.Equals(StringTable.aca(1626813802));
			if(isFirstGroup){
				return 0;
			}

			bool isSecondGroup=key.Equals(StringTable.aca(1626813799));
			if(isSecondGroup){
				return 1;
			}

			bool isThirdGroup=key.Equals(StringTable.aca(1626813808));
			if(isThirdGroup){
				return 2;
			}

			bool isFourthGroup=key.Equals(StringTable.aca(1626813773));
			if(isFourthGroup){
				return 3;
			}
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(MaxRssiSortComparer.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}

		return 0;
	}

	public int Compare(object first,object second){
		try{
			int result,firstValue,secondValue,rankComparison;
			bool isModel=first.GetType()==typeof(WinFi.WiFi_Model);
			if(isModel){
				firstValue=((WinFi.WiFi_Model)first).MaxRSSI;
				secondValue=((WinFi.WiFi_Model)second).MaxRSSI;
			} else{
				bool isGroup=first.GetType()==typeof(Syncfusion.Data.Group);
				if(isGroup){
					int firstRank=this.GetGroupRank(((Syncfusion.Data.Group)first).Key.ToString());
					int secondRank=this.GetGroupRank(((Syncfusion.Data.Group)second).Key.ToString());
					// For ranks 2 and 0, ascending returns 1 and descending returns -1; groups
					// never reach the numeric comparison below.
					rankComparison=firstRank.CompareTo(secondRank);
					bool isGreater=rankComparison>0;
					if(isGreater){
						return this.SortDirection==System.ComponentModel.ListSortDirection.Ascending?1:-1;
					}

					bool isLess=rankComparison==-1;
					if(isLess){
						return this.SortDirection==System.ComponentModel.ListSortDirection.Ascending?-1:1;
					}

					return 0;
				}

				firstValue=(int)first;
				secondValue=(int)second;
			}

			// Descending negates the default comparison. A failed cast or a null argument is
			// logged and the pair compares as equal.
			result=this.comparer.Compare(firstValue,secondValue);
			bool isDescending=this.SortDirection==System.ComponentModel.ListSortDirection.Descending;
			if(isDescending){
				result=-result;
			}

			return result;
		} catch(Exception ex){
			Spectrum.Views.WinFiApp.LogException(MaxRssiSortComparer.moduleName,Spectrum.Views.WinFiApp.GetCallerName(),ex);
		}

		return 0;
	}
}
