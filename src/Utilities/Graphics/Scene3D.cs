/*
 * Keeps the visuals of a 3D spectrum scene in an observable list for display, and indexes added
 * items by the string form of their data hash code. AddItem fills both; RemoveHelperVisuals
 * empties the index and removes only the visuals whose attached name contains Bot_Rssi.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media.Media3D;
using WinFi.Controls.Spectrum.Spectrum3D;
using WinFi.Shared.MVVM;

public sealed class Scene3D:NotifyBase
{
    Dictionary<string,Spectrum3DItem> map;
    ObservableCollection<ModelVisual3D> list;
    public Scene3D()
    {
        List= new ObservableCollection<ModelVisual3D>();
        Map= new Dictionary<string,Spectrum3DItem>();
    }

    /// <summary>
    /// Replacing Map raises no change notification, unlike replacing List.
    /// </summary>
    public Dictionary<string,Spectrum3DItem> Map
    {
        get
        {
            return map;
        }
        set
        {
            map=value;
        }
    }
    public void AddItem(Spectrum3DItem item)
    {
        List.Add(item);
        // Runs after List.Add, so a duplicate key throws from Dictionary.Add but leaves the item
        // in List.
        Map.Add(item.Data.HashCode.ToString(),item);
    }
    public void RemoveHelperVisuals()
    {
        Map= new Dictionary<string, Spectrum3DItem>();
        // Matches are gathered first and removed in a second loop, because removing from List
        // inside its own foreach would throw.
        var tempList=new ObservableCollection<ModelVisual3D>();
        foreach(var item in List)
        {
            if(HelixToolkit.Wpf.AttachedProperties.GetName(item).Contains("Bot_Rssi"))
            {
                tempList.Add(item);
            }
        }
        foreach(var item in tempList)
        {
            List.Remove(item);
        }
    }
    public ObservableCollection<ModelVisual3D> List
    {
        get
        {
            return list;
        }
        set
        {
            list=value;
            OnPropertyChanged(nameof(List));
        }
    }
}
