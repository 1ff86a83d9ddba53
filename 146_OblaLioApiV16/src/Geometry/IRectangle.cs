using System.Collections.Generic;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// A rectangle in a plane (as V19's): its corner points in order, which SketchRectangle.Create
    /// sketches from the first three.
    /// </summary>
    public interface IRectangle
    {
        IList<Point> Points { get; }
    }
}
