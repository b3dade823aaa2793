/*
 * Serializable settings-panel state: visibility, width, and the expanded flag for each of five
 * named expanders.
 */
using System;

namespace WinFi.helper
{
    [System.Serializable]
    public class SettingsPanelLayout
    {
        public SettingsPanelLayout() { }

        public bool Visibility { get; set; }
        public double width { get; set; }
        public bool Expander_Settings_Visuals { get; set; }
        public bool Expander_Settings_Visuals_Theme { get; set; }
        public bool Expander_Settings_NetworkList { get; set; }
        public bool Expander_Settings_NetworkList_Columns { get; set; }
        public bool Expander_Settings_Profiles { get; set; }

    }
}
