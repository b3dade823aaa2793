/*
 * Serializable top-level layout: selected tab, font size, analyzer layout, and WinFi_Window states
 * for the main window, its external windows and the analyzer tool windows.
 */
using System.Collections.Generic;

namespace WinFi.helper
{
    [System.Serializable]
    public class Layout
    {
        public Layout()
        { }
        public string Tab { get; set; }
        public double FontSize { get; set; }
        public AnalyzerLayout Analyzer { get; set; }
        public WinFi_Window Window_Main { get; set; }
        /// <summary>
        /// Each window entry has a LastKnownGood counterpart of the same type, stored as a separate
        /// copy.
        /// </summary>
        public WinFi_Window LastKnownGood_Window_Main { get; set; }
        public List<WinFi_Window> Window_Main_External { get; set; }
        public List<WinFi_Window> LastKnownGood_Window_Main_External { get; set; }
        public WinFi_Window ToolWindow_Analyzer { get; set; }
        public WinFi_Window LastKnownGood_ToolWindow_Analyzer { get; set; }
        public List<WinFi_Window> ExternalToolWindows_Analyzer { get; set; }
        public List<WinFi_Window> LastKnownGood_ExternalToolWindows_Analyzer { get; set; }
    }
}
