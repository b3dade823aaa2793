/*
 * Maps a MacAddress to a date read from a comma-separated file in the given folder, which the
 * constructor loads once. Each line holds a key and a date, where the part of the key after '/' is
 * a suffix. ResolveDate builds a lowercased 6-character address prefix and tries it with each
 * suffix in file order.
 */
using System;
using System.Collections.Generic;
using System.IO;

public sealed class TimestampLookup{
	private string folderPath=string.Empty;
	private Dictionary<string,string> dates=new Dictionary<string,string>();
	private string[] suffixes=new string[0];
	public TimestampLookup(string path){
		this.folderPath=path;
		this.LoadDates();
	}

	public System.DateTime ResolveDate(MacAddress address){
		bool isNull=address==null;
		System.DateTime result;
		if(isNull){
			// 1900-01-01 is the fallback for a null address, for a miss and for an unparsable
			// date.
			result=new System.DateTime(1900,1,1);
		} else{
			string prefix=address.ToString().Replace(StringTable.aca(1626845480),string.Empty).ToLower().Substring(0,6)+StringTable.aca(1626817305);
			try{
				string key=string.Empty;
				string[] array=this.suffixes;
				for(int i=0;i<array.Length;i++){
					string suffix=array[i];
					key=prefix+StringTable.aca(1626847199)+suffix;
					bool exists=this.dates.ContainsKey(key);
					if(exists){
						result=this.ParseDate(this.dates[key]);
						return result;
					}
				}
			} catch(KeyNotFoundException){
			}

			result=new System.DateTime(1900,1,1);
		}

		return result;
	}

	private void LoadDates(){
		this.dates=new Dictionary<string,string>();
		try{
			using(StreamReader reader=new StreamReader(Path.Combine(this.folderPath,StringTable.aca(1626863296)))){
				string suffixList=string.Empty;
				while(true){
					string line=reader.ReadLine();
					bool hasText=!string.IsNullOrEmpty(line);
					if(hasText){
						string[] columns=line.Split(new char[]{
							','
						});
						string[] keyParts=columns[0].Split(new char[]{
							'/'
						});
						bool isNewSuffix=!suffixList.Contains(keyParts[1]);
						if(isNewSuffix){
							suffixList=suffixList+keyParts[1]+StringTable.aca(1626857024);
						}

						this.dates.Add(columns[0],columns[1]);
					}

					bool endOfFile=line==null;
					if(endOfFile){
						break;
					}
				}

				// An empty file makes this Substring throw. A duplicate key, or a line without ','
				// or '/', also ends loading through the catch. In each case suffixes stays empty,
				// so every lookup falls back to the default.
				suffixList=suffixList.Substring(0,suffixList.Length-1);
				this.suffixes=suffixList.Split(new char[]{
					','
				});
			}
		} catch{
		}
	}

	private System.DateTime ParseDate(string text){
		try{
			string[] parts=text.Split(new char[]{
				'-'
			});
			// Expects year, month and day separated by '-'.
			return new System.DateTime(Convert.ToInt32(parts[0]),Convert.ToInt32(parts[1]),Convert.ToInt32(parts[2]));
		} catch(Exception){
		}

		return new System.DateTime(1900,1,1);
	}
}
