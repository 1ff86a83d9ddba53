namespace OblaLio.Api.V9.Geometry
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using OblaLio.Api.V9.Extensibility;
    using OblaLio.Api.V9;
    using OblaLio.Modeler;
    using IBoundedSpatialWithExtremePointsAndSpan = OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan;
    using V9 = OblaLio.Api.V9;

    public enum Collision
    {
        None,
        Touch,
        Intersect
    }

    public interface IBounded
    {
        /// <summary>
        /// Gets the bounding box of this geometry in the specified space.
        /// </summary>
        Box GetBoundingBox(Matrix trans);

        /// <summary>
        /// Returns a tight or non-tight bounding box of this geometry in the specified space.
        /// A non-tight box may calculate faster but will not be as small.
        /// </summary>
        Box GetBoundingBox(Matrix trans, bool tight);

        /// <summary>
        /// Breaks ties in order: dirA first, then dirB, then dirC.
        /// </summary>
        Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC);
    }

    public interface ICurveShape : IShape
    {
        /// <summary>
        /// Gets the complete Curve geometry.
        /// </summary>
        Curve Geometry { get; }
    }

    public interface ICurveShape<TCurve> : ICurveShape, IShape where TCurve : Curve
    {
        /// <summary>
        /// Gets the complete Curve geometry.
        /// </summary>
        new TCurve Geometry { get; }
    }

    public interface IHasArea
    {
        double Area { get; }

        double Perimeter { get; }
    }

    public interface IHasAxis
    {
        Line Axis { get; }
    }

    interface IHasCollisionData
    {
        /// <summary>
        /// Geometry moved into place for collision checks.
        /// </summary>
        TransformedData<ISolidBody> TransformedData { get; }
    }

    public interface IHasCurveShape : IHasShape
    {
        new ICurveShape Shape { get; }
    }

    public interface IHasCurveShape<TCurve> : IHasCurveShape, IHasShape where TCurve : Curve
    {
        new ICurveShape<TCurve> Shape { get; }
    }

    public interface IHasFrame
    {
        Frame Frame { get; }
    }

    public interface IHasPlane
    {
        Plane Plane { get; }
    }

    interface IHasSeparationData
    {
        /// <summary>
        /// Geometry moved into place for distance checks.
        /// </summary>
        TransformedData<IBoundedSpatialWithExtremePointsAndSpan> TransformedData { get; }
    }

    public interface IHasSurfaceShape : IHasShape
    {
        new ISurfaceShape Shape { get; }
    }

    public interface IHasSurfaceShape<TSurface> : IHasSurfaceShape, IHasShape where TSurface : Surface
    {
        new ISurfaceShape<TSurface> Shape { get; }
    }

    public interface IHasTrimmedCurve : IHasTrimmedGeometry, IHasCurveShape
    {
        /// <summary>
        /// The new modifiers narrow Shape step by step through the interfaces; a caller gets the
        /// type matching the interface it holds.
        /// </summary>
        new ITrimmedCurve Shape { get; }
    }

    public interface IHasTrimmedCurve<TCurve> : IHasTrimmedCurve, IHasTrimmedGeometry, IHasCurveShape<TCurve>
        where TCurve : Curve
    {
        new ITrimmedCurve<TCurve> Shape { get; }
    }

    public interface IHasTrimmedGeometry : IHasShape
    {
        new ITrimmedGeometry Shape { get; }
    }

    public interface IHasTrimmedSpace : IHasTrimmedGeometry
    {
        new ITrimmedSpace Shape { get; }
    }

    public interface IHasTrimmedSurface : IHasTrimmedGeometry, IHasSurfaceShape
    {
        new ITrimmedSurface Shape { get; }
    }

    public interface IHasTrimmedSurface<TSurface> : IHasTrimmedSurface, IHasTrimmedGeometry, IHasSurfaceShape<TSurface>
        where TSurface : Surface
    {
        new ITrimmedSurface<TSurface> Shape { get; }
    }

    public interface IShape
    {
        /// <summary>
        /// Gets the complete geometry.
        /// </summary>
        Geometry Geometry { get; }

        /// <summary>
        /// Returns the geometry as TFilter.
        /// </summary>
        TFilter GetGeometry<TFilter>() where TFilter : Geometry;

        /// <summary>
        /// Gets a value indicating whether the geometry is inverted with respect to its
        /// underlying geometry. For surfaces this means that the normal points in the 
        /// opposite direction. For curves this means the orientation direction is
        /// reversed.
        /// </summary>
        bool IsReversed { get; }
    }

    public interface ISpaceShape : IShape
    {
        /// <summary>
        /// Gets the complete Space geometry.
        /// </summary>
        new Space Geometry { get; }
    }

    public interface ISpatial
    {
        /// <summary>
        /// Gets the closest point on the object.
        /// </summary>
        Point ProjectPoint(Point point);

        /// <summary>
        /// Gets a value indicating whether the object includes the point.
        /// </summary>
        bool ContainsPoint(Point point);
    }

    public interface ISurfaceShape : IShape
    {
        /// <summary>
        /// Gets the complete Surface geometry.
        /// </summary>
        new Surface Geometry { get; }
    }

    public interface ISurfaceShape<TSurface> : ISurfaceShape, IShape where TSurface : Surface
    {
        /// <summary>
        /// Gets the complete Surface geometry.
        /// </summary>
        new TSurface Geometry { get; }
    }

    /// <summary>
    /// Also declares a ProjectPoint that returns CurveEvaluation, hiding ISpatial's point version,
    /// so call it through ISpatial to get a plain Point.
    /// </summary>
    public interface ITrimmedCurve : ITrimmedGeometry, IBounded, ISpatial, ICurveShape
    {
        /// <summary>
        /// Gets the closest curve evaluation.
        /// </summary>
        CurveEvaluation ProjectPoint(Point point);

        /// <summary>
        /// Gets the bounds of the curve.
        /// </summary>
        Interval Bounds { get; }

        /// <summary>
        /// Gets the length of the trimmmed curve.
        /// </summary>
        double Length { get; }

        /// <summary>
        /// Gets the evaluation at the start of the curve.
        /// </summary>
        Point StartPoint { get; }

        /// <summary>
        /// Gets the evaluation at the end of the curve.
        /// </summary>
        Point EndPoint { get; }

        /// <summary>
        /// Each result pairs the evaluation on this curve with the one on the segment.
        /// </summary>
        ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(
            ITrimmedCurve segment);

        /// <summary>
        /// Returns a new curve on the same plane offset from this one.
        /// Each new curve will be offset at least distance from this one.  The actual distance will depend
        /// on the locations of the new curves with respect to curve singularities.
        /// </summary>
        /// <param name="plane">A plane containing the underlying geometry of these curves</param>
        /// <param name="distance">The distance between this curve and the new curves.</param>
        /// <returns>Some number of new curves.</returns>
        ICollection<ITrimmedCurve> Offset(Plane plane, double distance);

        /// <summary>
        /// Returns a new curve on the same plane offset from this one.
        /// Each new curve will be offset at least distance from this one.  The actual distance will depend
        /// on the locations of the new curves with respect to curve singularities.
        /// </summary>
        /// <param name="plane">A plane containing the underlying geometry of these curves</param>
        /// <param name="helpPoint">A point on the contour side of the curve.</param>
        /// <returns>Some number of new curves.</returns>
        ICollection<ITrimmedCurve> Offset(Plane plane, CurveParam helpPoint);

        /// <summary>
        /// Returns a new contour on the same plane offset from the contour formed by this curve
        /// and the others.  The new contour will be offset at least distance from the original
        /// contour.  The actual distance may be larger and will depend on the locations of the
        /// new lines with respect to curve singularities.
        /// </summary>
        /// <param name="plane">A plane containing the underlying geometry of these curves</param>
        /// <param name="distance">The distance between the contour and the new contour.  Positive values offset to the "outside" and negative values offset to the "inside".</param>
        /// <param name="others">The other curves forming the contour</param>
        /// <param name="cornerType">How to create the new curves in the offset contour </param>
        /// <returns>Some number of new curves</returns>
        ICollection<ITrimmedCurve> OffsetChain(
            Plane plane,
            double distance,
            ICollection<ITrimmedCurve> others,
            OffsetCornerType cornerType);

        /// <summary>
        /// Returns a new contour on the same plane offset from the contour formed
        /// by this curve and the others.  The new contour will be offset at least
        /// distance from the original contour.  The actual distance may be larger
        /// and will depend on the locations of the new lines with respect to curve
        /// singularities.
        /// </summary>
        /// <param name="plane">A plane containing the underlying geometry of these curves</param>
        /// <param name="helpPoint">A point indicating on which side of the contour to offset</param>
        /// <param name="others">The other curves forming the contour.</param>
        /// <param name="cornerType">How to create the new curves in the offset contour</param>
        /// <returns>Some number of new curves</returns>
        ICollection<ITrimmedCurve> OffsetChain(
            Plane plane,
            CurveParam helpPoint,
            ICollection<ITrimmedCurve> others,
            OffsetCornerType cornerType);

        /// <summary>
        /// Picks the piece of the curve, split by the cuts, that holds the given parameter.
        /// </summary>
        SelectFragmentResult SelectFragment(double param, ICollection<ITrimmedCurve> cuts);

        /// <summary>
        /// Gets a polyline approximation for this curve.
        /// </summary>
        IList<Point> GetPolyline();

        /// <summary>
        /// Tests whether this curve and the other lie on the same geometry.
        /// </summary>
        bool IsCoincident(ITrimmedCurve other);

        /// <summary>
        /// Projects the geometry onto a plane and returns the result as a new geometry.
        /// </summary>
        /// <param name="plane">The target plane.</param>
        ITrimmedCurve ProjectToPlane(Plane plane);
    }

    public interface ITrimmedGeometry : IShape, IBounded, ISpatial
    {
        /// <summary>
        /// Returns the closest separation from the other geometry.
        /// </summary>
        Separation GetClosestSeparation(ITrimmedGeometry other);
    }
}
