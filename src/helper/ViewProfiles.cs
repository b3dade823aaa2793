/*
 * Serializable named view profiles, each pairing filter settings with data grid settings.
 * ViewProfiles holds the list plus an auto-save flag, a new-mode number and a current profile
 * number.
 */
using System.Collections.Generic;

namespace WinFi.helper
{
    [System.Serializable]
    public class ViewProfile
    {
        public ViewProfile() { }
        public string Name { get; set; }
        public FilterSettings Filter { get; set; }
        public DataGrid DataGrid { get; set; }
    }
    [System.Serializable]
    public class ViewProfiles
    {
        public ViewProfiles() { }
        public bool AutoSave { get; set; }
        public int NewMode { get; set; }
        public int CurrentProfile { get; set; }
        public List<ViewProfile> Profiles { get; set; }
    }
}
