using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A tool's own test of whether the cursor ray picks a polyline, in the form of
    /// CursorRay.IsSelectPolyline; a tool that has none gives null.
    /// </summary>
    public delegate bool IsSelectPolylineDelegate(ICursorRay cursorRay, IList<Point3D> polyline, out Point3D hitPoint);
}
