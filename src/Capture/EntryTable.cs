using System;
using System.Collections.Generic;
using System.IO;
using Spectrum.Views;

public sealed class EntryTable
{
    public int EntryCount;
    public List<WifiProfile> Entries;

    #region Constructor
    public EntryTable()
    {

    }
    #endregion

    //Properties
    public int Length
    {
        get { return (4 + (EntryCount * 70)); }
    }

    #region Methods
    //For serilize
    public byte[] ToBytes()
    {
        byte[] Output;
        List<byte> Data;
        try
        {
            Data = new List<byte>();
            //Total Notes
            Data.AddRange(BitConverter.GetBytes(EntryCount));
            //Add all the tags
            foreach (WifiProfile Note in Entries)
            {
                Data.AddRange(Note.ToBytes());
            }
            Output = new byte[Data.Count];
            Data.CopyTo(0, Output, 0, Data.Count);
        }
        catch
        {
            return null;
        }
        return Output;
    }

    //For Deserialize
    public void ReadFrom(BinaryReader Reader)
    {
        int Index;
        WifiProfile Note;
        try
        {
            EntryCount = Reader.ReadInt32();
            Entries = new List<WifiProfile>();
            for (Index = 1; Index <= EntryCount; Index++)
            {
                Note = new WifiProfile();
                Note.ReadFrom(Reader);
                Entries.Add(Note);
            }
            SaveToSettings();
        }
        catch
        {

        }
    }

    public void LoadFromSettings()
    {
        try
        {
            EntryCount = 0;
            Entries = new List<WifiProfile>();
            bool IsNoteIsNull = WinFiApp.Tracker.Notes == null;
            if (IsNoteIsNull == true)
            {
                return;
            }
            bool IsEmpty = WinFiApp.Tracker.Notes.Count == 0;
            if (IsEmpty == true)
            {
                return;
            }
            foreach (KeyValuePair<string, string> Item in WinFiApp.Tracker.Notes)
            {
                Entries.Add(new WifiProfile { ssid = Item.Key, password = Item.Value });
            }
            EntryCount = Entries.Count;
        }
        catch
        {
        }
    }

    public void SaveToSettings()
    {
        try
        {
            WinFiApp.Tracker.Notes = new Dictionary<string, string>();
            bool IsNull = WinFiApp.Tracker.Notes == null;
            if (IsNull == true)
            {
                return;
            }
            bool IsEmpty = Entries.Count == 0;
            if (IsEmpty == true)
            {
                return;
            }
            foreach (WifiProfile Item in Entries)
            {
                WinFiApp.Tracker.Set_Note(Item.ssid, Item.password);
            }
            WinFiApp.Tracker.Is_Database_Modified = false;
        }
        catch
        {

        }
    }

    public bool HasSettings()
    {
        try
        {
            bool IsNull = WinFiApp.Tracker.Notes == null;
            if (IsNull == true)
            {
                return false;
            }
            return WinFiApp.Tracker.Notes.Count > 0;
        }
        catch
        {

        }
        return false;
    }

    public void Build() => LoadFromSettings();
    public void Prepare() => LoadFromSettings();
    public void Seal() => LoadFromSettings();
    public bool HasData() => HasSettings();
    public bool HasPendingData() => HasSettings();
    public byte[] Get_Bytes() => ToBytes();
    #endregion
}
