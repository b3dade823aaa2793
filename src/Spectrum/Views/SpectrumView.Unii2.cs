using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Spectrum.Views
{
    public sealed partial class SpectrumView : UserControl, IComponentConnector
    {
        /// <summary>
        /// Returns a new dictionary on each call, keyed by integer. Each track comes from
        /// CreateTrack, which already holds segment 1, and then gets segments keyed 2 to 5, each
        /// with its own start and end range.
        /// </summary>
        private Dictionary<int, Track> BuildSchedule()
        {
            Dictionary<int, Track> schedule = new Dictionary<int, Track>();

            Track track = CreateTrack(true, 5260);
            AddSegment(track, 2, 5260, 5280);
            AddSegment(track, 3, 5260, 5320);
            AddSegment(track, 4, 5180, 5320);
            AddSegment(track, 5, 5180, 5320);
            // Dictionary.Add throws if the key is already present, so every schedule key used
            // below must be distinct.
            schedule.Add(52, track);

            track = CreateTrack(false, 5270);
            AddSegment(track, 2, 5260, 5280);
            AddSegment(track, 3, 5260, 5320);
            AddSegment(track, 4, 5180, 5320);
            AddSegment(track, 5, 5180, 5320);
            schedule.Add(54, track);

            track = CreateTrack(true, 5280);
            AddSegment(track, 2, 5260, 5280);
            AddSegment(track, 3, 5260, 5320);
            AddSegment(track, 4, 5180, 5320);
            AddSegment(track, 5, 5180, 5320);
            schedule.Add(56, track);

            // This track gets only segments 4 and 5, while every other track also gets segments 2
            // and 3.
            track = CreateTrack(false, 5290);
            AddSegment(track, 4, 5180, 5320);
            AddSegment(track, 5, 5180, 5320);
            schedule.Add(58, track);

            track = CreateTrack(true, 5300);
            // From this track on, segment 2 spans 5300 to 5320 instead of 5260 to 5280.
            AddSegment(track, 2, 5300, 5320);
            AddSegment(track, 3, 5260, 5320);
            AddSegment(track, 4, 5180, 5320);
            AddSegment(track, 5, 5180, 5320);
            schedule.Add(60, track);

            track = CreateTrack(false, 5310);
            AddSegment(track, 2, 5300, 5320);
            AddSegment(track, 3, 5260, 5320);
            AddSegment(track, 4, 5180, 5320);
            AddSegment(track, 5, 5180, 5320);
            schedule.Add(62, track);

            track = CreateTrack(true, 5320);
            AddSegment(track, 2, 5300, 5320);
            AddSegment(track, 3, 5260, 5320);
            AddSegment(track, 4, 5180, 5320);
            AddSegment(track, 5, 5180, 5320);
            schedule.Add(64, track);

            return schedule;
        }

        /// <summary>
        /// Segment 1 is a zero-width range at the track's own frequency. For example, frequency
        /// 5270 gives start 5270 and end 5270.
        /// </summary>
        private static Track CreateTrack(bool primary, int frequency)
        {
            Track track = new Track();
            track.SetPrimary(primary);
            track.SetFrequency(frequency);
            // Width has to be assigned before the AddSegment call below, because AddSegment adds
            // into it.
            track.Width = new Dictionary<int, Segment>();
            AddSegment(track, 1, track.GetFrequency(), track.GetFrequency());
            return track;
        }

        private static void AddSegment(Track track, int key, int start, int end)
        {
            Segment segment = new Segment();
            segment.SetStart(start);
            segment.SetEnd(end);
            // A duplicate key throws here, so key 1 cannot be added again to a track built by
            // CreateTrack.
            track.Width.Add(key, segment);
        }
    }
}
