using System;

namespace OblaLio.Modeler
{
    /// <summary>
    /// None (the default value) tracks nothing.
    /// </summary>
    [Flags]
    public enum TrackerOptions
    {
        None = 0x00,
        TrackFaces = 0x01,
        TrackEdges = 0x02,
        EdgesAndFaces = TrackFaces | TrackEdges,
    }
}
