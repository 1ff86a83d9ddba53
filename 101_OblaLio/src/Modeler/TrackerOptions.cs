using System;

namespace OblaLio.Modeler
{
    /// <summary>
    /// No zero member, so a default value names no option.
    /// </summary>
    [Flags]
    public enum TrackerOptions
    {
        TrackFaces = 0x01,
        TrackEdges = 0x02,
    }
}
