/*
 * Builds a fixed table from integer keys to Track objects, each holding a primary flag, a
 * frequency and a Width dictionary of Segment ranges. BuildTracks calls CreateTrack per key, which
 * seeds width 1, then adds wider segments for that key. Every call builds new objects.
 */
namespace Spectrum.Views;

using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Markup;

public sealed partial class SpectrumView2 : UserControl, IComponentConnector, IStyleConnector
{
    private Dictionary<int, Track> BuildTracks()
    {
        Dictionary<int, Track> tracks = new Dictionary<int, Track>();

        Track track = CreateTrack(true, 5745);
        // CreateTrack has already added key 1, so only keys 2 and 3 may be added here;
        // Dictionary.Add throws on a repeated key.
        track.Width.Add(2, CreateSegment(5745, 5765));
        track.Width.Add(3, CreateSegment(5745, 5805));
        tracks.Add(149, track);

        track = CreateTrack(false, 5755);
        track.Width.Add(2, CreateSegment(5745, 5765));
        track.Width.Add(3, CreateSegment(5745, 5805));
        tracks.Add(151, track);

        track = CreateTrack(true, 5765);
        track.Width.Add(2, CreateSegment(5745, 5765));
        track.Width.Add(3, CreateSegment(5745, 5805));
        tracks.Add(153, track);

        // This key gets widths 1 and 3 only, with no width-2 segment.
        track = CreateTrack(false, 5775);
        track.Width.Add(3, CreateSegment(5745, 5805));
        tracks.Add(155, track);

        track = CreateTrack(true, 5785);
        track.Width.Add(2, CreateSegment(5785, 5805));
        track.Width.Add(3, CreateSegment(5745, 5805));
        tracks.Add(157, track);

        track = CreateTrack(false, 5795);
        track.Width.Add(2, CreateSegment(5785, 5805));
        track.Width.Add(3, CreateSegment(5745, 5805));
        tracks.Add(159, track);

        track = CreateTrack(true, 5805);
        track.Width.Add(2, CreateSegment(5785, 5805));
        track.Width.Add(3, CreateSegment(5745, 5805));
        tracks.Add(161, track);

        // Only the width-1 segment from CreateTrack is present for this key.
        track = CreateTrack(true, 5825);
        tracks.Add(165, track);

        return tracks;
    }

    private static Track CreateTrack(bool isPrimary, int frequency)
    {
        Track track = new Track();
        track.SetIsPrimary(isPrimary);
        track.SetFrequency(frequency);
        track.Width = new Dictionary<int, Segment>();
        // Start and end are both the track's frequency, so 5745 gives the segment 5745–5745.
        track.Width.Add(1, CreateSegment(track.GetFrequency(), track.GetFrequency()));
        return track;
    }

    private static Segment CreateSegment(int start, int end)
    {
        Segment segment = new Segment();
        segment.SetStart(start);
        segment.SetEnd(end);
        return segment;
    }
}
