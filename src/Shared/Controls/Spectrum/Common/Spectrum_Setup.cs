/*
 * Holds one graph's settings: a name, the left, right, top and bottom edges, a start and end
 * frequency with a step, and an optional channel map.
 */
using System.Collections.Generic;

namespace WinFi.Shared.Controls.Spectrum.Common
{
    public class Graph_Setup
    {
        public string Name { get; set; }
        public double left { get; set; }
        public double right { get; set; }
        public double top { get; set; }
        public double bottom { get; set; }
        public int Frequency_Start {  get; set; }
        public int Frequency_End { get; set; }
        public double Frequency_Step { get; set; }

        /// <summary>
        /// Starts as null rather than empty, so readers must check it before use.
        /// </summary>
        public Dictionary<int, ChannelInfo> Channels { get; set; } = null;
    }
}
