using System.Collections.Generic;

namespace OblaLio.Api.V9.Geometry
{
    /// <summary>
    /// A bounded area of a surface (a face, a drawing sheet's rectangle).
    /// </summary>
    public interface ITrimmedSurface : ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea
    {
        /// <summary>
        /// Returns a surface evaluation so the UV parameter of the projected point is available
        /// too.
        /// </summary>
        new SurfaceEvaluation ProjectPoint(Point point);

        /// <summary>
        /// Gets the parameter box of the trimmed area.
        /// </summary>
        BoxUV BoxUV { get; }

        /// <summary>
        /// Tests the UV parameter against the trimmed area, not just the BoxUV range.
        /// </summary>
        bool ContainsParam(PointUV param);

        /// <summary>
        /// Each result pairs the evaluation on this surface with the one on the segment.
        /// </summary>
        ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment);
    }

    /// <summary>
    /// A trimmed surface whose geometry is of a known surface type (a drawing sheet's
    /// ITrimmedSurface&lt;Plane&gt;).
    /// </summary>
    public interface ITrimmedSurface<TSurface> : ITrimmedSurface, ISurfaceShape<TSurface> where TSurface : Surface
    {
    }
}
