/*
 * Stores string values under lowercased keys. isDirty is set only when an add, a changed value or
 * a removal actually alters the content, and Clear resets both.
 */
using System;
using System.Collections.Generic;

public sealed class KeyValueStore{
	public bool isDirty=false;
	public Dictionary<string,string> values=new Dictionary<string,string>();
	public KeyValueStore(){
		this.values=new Dictionary<string,string>();
	}

	public void SetValue(string key,string value){
		try{
			// A null or whitespace-only value deletes the key instead of storing it. Setting the
			// same value again leaves isDirty unchanged, and a null key throws inside and is
			// ignored.
			bool isNull=value==null;
			if(isNull){
				value=string.Empty;
			}

			bool isEmpty=value.Trim()==string.Empty;
			if(isEmpty){
				bool exists=this.values.ContainsKey(key.ToLower());
				if(exists){
					this.isDirty=true;
					this.values.Remove(key.ToLower());
				}
			} else{
				bool exists=this.values.ContainsKey(key.ToLower());
				if(exists){
					bool changed=this.values[key.ToLower()]!=value;
					if(changed){
						this.isDirty=true;
						this.values[key.ToLower()]=value;
					}
				} else{
					this.isDirty=true;
					this.values.Add(key.ToLower(),value);
				}
			}
		} catch{
		}
	}

	public string GetValue(int key){
		string value=string.Empty;
		try{
			bool hasValues=this.values!=null;
			if(hasValues){
				// Keys are stored lowercased, so the int's string form finds them. A miss returns
				// an empty string.
				string lookupKey=key.ToString().ToLower();
				bool exists=this.values.ContainsKey(lookupKey);
				if(exists){
					value=this.values[lookupKey];
				}
			}
		} catch(KeyNotFoundException){
		}

		return value;
	}

	public void Clear(){
		try{
			this.isDirty=false;
			this.values=new Dictionary<string,string>();
		} catch{
		}
	}
}
