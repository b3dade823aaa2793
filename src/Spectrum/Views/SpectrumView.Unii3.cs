/*
 * Builds a lookup from odd integer keys 149 through 165 to Track objects. Each Track holds a
 * frequency, a primary flag and a Width table of Segment spans keyed 1, 2 and 3. Every frequency
 * equals 5000 plus five times its key, so key 157 maps to 5785. Width key 1 is a point span at the
 * track's own frequency, key 2 is a 20-unit span and key 3 is a 60-unit span, each containing that
 * frequency.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Spectrum.Views
{
    public sealed partial class SpectrumView : UserControl
    {
        /// <summary>
        /// Each call returns a new dictionary with new Track and Segment instances, so a caller can
        /// change them without affecting other callers. Only eight keys are filled and 163 is not
        /// among them, so callers should use TryGetValue or ContainsKey for other keys.
        /// </summary>
        private Dictionary<int, Track> BuildTable()
        {
            Dictionary<int, Track> dictionary = new Dictionary<int, Track>();
            // The same variable is reassigned for each new Segment. Width.Add stores the current
            // reference before the next reassignment, so each entry keeps its own object.
            Segment segment;

            Track Column = new Track();
            Column.SetPrimary(true);
            Column.SetFrequency(5745);
            Column.Width = new Dictionary<int, Segment>();
            segment = new Segment();
            // The point span reads GetFrequency, so SetFrequency must run first. Here start and
            // end are both 5745.
            segment.SetStart(Column.GetFrequency());
            segment.SetEnd(Column.GetFrequency());
            Column.Width.Add(1, segment);
            segment = new Segment();
            // This 5745–5765 span puts 149 (5745) and 153 (5765) at its edges and 151 (5755) in
            // the middle, and those three tracks use it as key 2.
            segment.SetStart(5745);
            segment.SetEnd(5765);
            Column.Width.Add(2, segment);
            segment = new Segment();
            // The key 3 span of 5745–5805 is the same for every track from 149 through 161.
            segment.SetStart(5745);
            segment.SetEnd(5805);
            Column.Width.Add(3, segment);
            // Dictionary.Add throws ArgumentException on a key that is already present, so each
            // key added in this method must be unique.
            dictionary.Add(149, Column);

            Column = new Track();
            // Primary is false for 151, 155 and 159, whose frequencies lie midway between those of
            // primary tracks. It is true for the other five.
            Column.SetPrimary(false);
            Column.SetFrequency(5755);
            Column.Width = new Dictionary<int, Segment>();
            segment = new Segment();
            segment.SetStart(Column.GetFrequency());
            segment.SetEnd(Column.GetFrequency());
            Column.Width.Add(1, segment);
            segment = new Segment();
            segment.SetStart(5745);
            segment.SetEnd(5765);
            Column.Width.Add(2, segment);
            segment = new Segment();
            segment.SetStart(5745);
            segment.SetEnd(5805);
            Column.Width.Add(3, segment);
            dictionary.Add(151, Column);

            Column = new Track();
            Column.SetPrimary(true);
            Column.SetFrequency(5765);
            Column.Width = new Dictionary<int, Segment>();
            segment = new Segment();
            segment.SetStart(Column.GetFrequency());
            segment.SetEnd(Column.GetFrequency());
            Column.Width.Add(1, segment);
            segment = new Segment();
            segment.SetStart(5745);
            segment.SetEnd(5765);
            Column.Width.Add(2, segment);
            segment = new Segment();
            segment.SetStart(5745);
            segment.SetEnd(5805);
            Column.Width.Add(3, segment);
            dictionary.Add(153, Column);

            Column = new Track();
            Column.SetPrimary(false);
            Column.SetFrequency(5775);
            Column.Width = new Dictionary<int, Segment>();
            segment = new Segment();
            segment.SetStart(Column.GetFrequency());
            segment.SetEnd(Column.GetFrequency());
            Column.Width.Add(1, segment);
            // For 155, only keys 1 and 3 are added, so a lookup of Width key 2 on this track finds
            // nothing.
            segment = new Segment();
            segment.SetStart(5745);
            segment.SetEnd(5805);
            Column.Width.Add(3, segment);
            dictionary.Add(155, Column);

            Column = new Track();
            Column.SetPrimary(true);
            Column.SetFrequency(5785);
            Column.Width = new Dictionary<int, Segment>();
            segment = new Segment();
            segment.SetStart(Column.GetFrequency());
            segment.SetEnd(Column.GetFrequency());
            Column.Width.Add(1, segment);
            // From 157 on, key 2 moves to 5785–5805, and 157, 159 and 161 share it.
            segment = new Segment();
            segment.SetStart(5785);
            segment.SetEnd(5805);
            Column.Width.Add(2, segment);
            segment = new Segment();
            segment.SetStart(5745);
            segment.SetEnd(5805);
            Column.Width.Add(3, segment);
            dictionary.Add(157, Column);

            Column = new Track();
            Column.SetPrimary(false);
            Column.SetFrequency(5795);
            Column.Width = new Dictionary<int, Segment>();
            segment = new Segment();
            segment.SetStart(Column.GetFrequency());
            segment.SetEnd(Column.GetFrequency());
            Column.Width.Add(1, segment);
            segment = new Segment();
            segment.SetStart(5785);
            segment.SetEnd(5805);
            Column.Width.Add(2, segment);
            segment = new Segment();
            segment.SetStart(5745);
            segment.SetEnd(5805);
            Column.Width.Add(3, segment);
            dictionary.Add(159, Column);

            Column = new Track();
            Column.SetPrimary(true);
            Column.SetFrequency(5805);
            Column.Width = new Dictionary<int, Segment>();
            segment = new Segment();
            segment.SetStart(Column.GetFrequency());
            segment.SetEnd(Column.GetFrequency());
            Column.Width.Add(1, segment);
            segment = new Segment();
            segment.SetStart(5785);
            segment.SetEnd(5805);
            Column.Width.Add(2, segment);
            segment = new Segment();
            segment.SetStart(5745);
            segment.SetEnd(5805);
            Column.Width.Add(3, segment);
            dictionary.Add(161, Column);

            Column = new Track();
            // 165 gets only a key 1 point span at 5825, which lies outside 5745–5805.
            Column.SetPrimary(true);
            Column.SetFrequency(5825);
            Column.Width = new Dictionary<int, Segment>();
            segment = new Segment();
            segment.SetStart(Column.GetFrequency());
            segment.SetEnd(Column.GetFrequency());
            Column.Width.Add(1, segment);
            dictionary.Add(165, Column);

            // The table holds eight entries: 149, 151, 153, 155, 157, 159, 161 and 165.
            return dictionary;
        }
    }
}
