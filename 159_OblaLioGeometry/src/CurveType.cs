using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The kind of a curve.
    /// </summary>
    public enum CurveType
    {
        Other,
        Line,
        Circle,
        Arc,
        Ellipse,
        Conic,
        Spline,
        Helix,
        ArcCircle = Circle,
        B_spline = Spline,
        Nurbs = Spline,
        // A curve of none of the analytic kinds (the scripting wrappers' procedural curve).
        Procedural = Other
    }
}
