using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Internal;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Api.V23.Unsupported.Internal;
using OblaLio.Api.V23.Unsupported.Live;
using System.Collections.Generic;
using ScriptFoundation;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A circle is a planar profile, so it carries a plane, an area and a perimeter like the other
    /// profile shapes.
    /// </summary>
    public interface ICircle : IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        double Radius { get; }
    }

    public interface ICurveShape : IShape
    {
        Curve Geometry { get; }
    }

    /// <summary>
    /// The typed Geometry hides the untyped one from ICurveShape; both must return the same curve.
    /// </summary>
    public interface ICurveShape<TCurve> : ICurveShape, IShape where TCurve : Curve
    {
        TCurve Geometry { get; }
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

    /// <summary>
    /// Internal, so add-ins cannot reach the solid data used to test collisions.
    /// </summary>
    internal interface IHasCollisionData
    {
        TransformedData<OblaLio.Modeler.ISolidBody> TransformedData { get; }
    }

    public interface IHasCurveShape : IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        ICurveShape Shape { get; }
    }

    public interface IHasCurveShape<TCurve> : IHasCurveShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable where TCurve : Curve
    {
        ICurveShape<TCurve> Shape { get; }
    }

    public interface IHasFrame
    {
        Frame Frame { get; }
    }

    public interface IHasPlanarPlacement
    {
        PointUV Location { get; }
        double Angle { get; }
    }

    public interface IHasPlane
    {
        Plane Plane { get; }
    }

    public interface IHasPosition
    {
        Point Position { get; }
    }

    public interface IHasRotationalSymmetry
    {
        int Order { get; }
    }

    /// <summary>
    /// Internal; holds the transformed geometry used when measuring the separation between shapes.
    /// </summary>
    internal interface IHasSeparationData
    {
        TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> TransformedData { get; }
    }

    public interface IHasSurfaceShape : IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        ISurfaceShape Shape { get; }
    }

    public interface IHasSurfaceShape<TSurface> : IHasSurfaceShape, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable where TSurface : Surface
    {
        ISurfaceShape<TSurface> Shape { get; }
    }

    /// <summary>
    /// Shape is redeclared down the hierarchy, so each narrower interface returns a narrower shape
    /// for the same object.
    /// </summary>
    public interface IHasTrimmedCurve : IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasCurveShape
    {
        ITrimmedCurve Shape { get; }
    }

    public interface IHasTrimmedCurve<TCurve> : IHasTrimmedCurve, IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasCurveShape, IHasCurveShape<TCurve> where TCurve : Curve
    {
        ITrimmedCurve<TCurve> Shape { get; }
    }

    public interface IHasTrimmedGeometry : IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        ITrimmedGeometry Shape { get; }
    }

    public interface IHasTrimmedSpace : IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        ITrimmedSpace Shape { get; }
    }

    public interface IHasTrimmedSurface : IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSurfaceShape
    {
        ITrimmedSurface Shape { get; }
    }

    public interface IHasTrimmedSurface<TSurface> : IHasTrimmedSurface, IHasTrimmedGeometry, IHasShape, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSurfaceShape, IHasSurfaceShape<TSurface> where TSurface : Surface
    {
        ITrimmedSurface<TSurface> Shape { get; }
    }

    public interface IOblong : IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        double Width { get; }
        double Height { get; }
    }

    public interface IPolygon : IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        IList<Point> Points { get; }
        IList<PointUV> PointsUV { get; }
    }

    /// <summary>
    /// Boundary lists the trimmed curves that enclose the profile in its plane.
    /// </summary>
    public interface IProfile : IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        IList<ITrimmedCurve> Boundary { get; }
    }

    /// <summary>
    /// A rectangle is also a polygon, so its corners are available through Points as well as Width
    /// and Height.
    /// </summary>
    public interface IRectangle : IPolygon, IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>
    {
        double Width { get; }
        double Height { get; }
    }

    /// <summary>
    /// Order from IHasRotationalSymmetry gives how many times the shape repeats around its centre.
    /// </summary>
    public interface IRegularPolygon : IPolygon, IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>, IHasRotationalSymmetry
    {
        double InnerRadius { get; }
        double OuterRadius { get; }
        double Side { get; }
    }

    [ScriptIntellisenseUsage(UsageFilter.Api | UsageFilter.Create | UsageFilter.Info)]
    public interface IShape
    {
        /// <summary>
        /// Each shape interface redeclares Geometry with a narrower type; all of them return the
        /// same underlying geometry.
        /// </summary>
        Geometry Geometry { get; }
        /// <summary>
        /// Returns the geometry as TFilter, letting callers ask for a specific geometry type.
        /// </summary>
        TFilter GetGeometry<TFilter>() where TFilter : Geometry;
        /// <summary>
        /// True when the shape runs against the sense of its underlying geometry, so normals or
        /// direction flip.
        /// </summary>
        bool IsReversed { get; }
    }

    public interface ISpaceShape : IShape
    {
        Space Geometry { get; }
    }

    public interface ISpatial
    {
        bool ContainsPoint(Point point);
        Point ProjectPoint(Point point);
    }

    public interface IStar : IPolygon, IProfile, IHasPlane, ITrimmedSurface<Plane>, ITrimmedSurface, ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea, ISurfaceShape<Plane>, IHasRotationalSymmetry
    {
        double InnerRadius { get; }
        double OuterRadius { get; }
    }

    public interface ISurfaceShape : IShape
    {
        Surface Geometry { get; }
    }

    public interface ISurfaceShape<TSurface> : ISurfaceShape, IShape where TSurface : Surface
    {
        TSurface Geometry { get; }
    }

    [ScriptIntellisenseUsage(UsageFilter.Api | UsageFilter.Create | UsageFilter.Info)]
    public interface ITrimmedCurve : ITrimmedGeometry, IShape, IBounded, ISpatial, ICurveShape
    {
        /// <summary>
        /// Replaces the point-only ISpatial projection with a curve evaluation that also carries
        /// the parameter.
        /// </summary>
        CurveEvaluation ProjectPoint(Point point);
        Interval Bounds { get; }
        double Length { get; }
        Point StartPoint { get; }
        Point EndPoint { get; }
        ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment);
        ICollection<ITrimmedCurve> Offset(Plane plane, double distance);
        ICollection<ITrimmedCurve> Offset(Plane plane, CurveParam helpPoint);
        /// <summary>
        /// The others curves are offset together with this one, and cornerType decides how gaps at
        /// joins are closed.
        /// </summary>
        ICollection<ITrimmedCurve> OffsetChain(Plane plane, double distance, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType);
        /// <summary>
        /// A help point on the curve sets the offset side and distance instead of a signed
        /// distance.
        /// </summary>
        ICollection<ITrimmedCurve> OffsetChain(Plane plane, CurveParam helpPoint, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType);
        /// <summary>
        /// Fits the chain of this curve plus others within tolerance using the chosen fit method.
        /// </summary>
        IList<ITrimmedCurve> ApproximateChain(double tolerance, ICollection<ITrimmedCurve> others, FitMethod method);
        /// <summary>
        /// Picks the piece of the curve holding param after splitting it at the cut curves.
        /// </summary>
        SelectFragmentResult SelectFragment(double param, ICollection<ITrimmedCurve> cuts);
        IList<Point> GetPolyline(PolylineOptions options);
        bool IsCoincident(ITrimmedCurve other);
        ITrimmedCurve ProjectToPlane(Plane plane);
    }

    public interface ITrimmedGeometry : IShape, IBounded, ISpatial
    {
        /// <summary>
        /// Defined between any two trimmed geometries, so curves, surfaces and solids can be
        /// measured against each other.
        /// </summary>
        Separation GetClosestSeparation(ITrimmedGeometry other);
    }

    [ScriptIntellisenseUsage(UsageFilter.Api | UsageFilter.Create | UsageFilter.Info)]
    public interface ITrimmedSpace : ITrimmedGeometry, IShape, IBounded, ISpatial, ISpaceShape
    {
        double Volume { get; }
        double SurfaceArea { get; }
        /// <summary>
        /// Collision tests apply only between solids, unlike separation, which works on any trimmed
        /// geometry.
        /// </summary>
        Collision GetCollision(ITrimmedSpace other);
    }

    [ScriptIntellisenseUsage(UsageFilter.Api | UsageFilter.Create | UsageFilter.Info)]
    public interface ITrimmedSurface : ITrimmedGeometry, IShape, IBounded, ISpatial, ISurfaceShape, IHasArea
    {
        /// <summary>
        /// Returns a surface evaluation so the UV parameter of the projected point is available
        /// too.
        /// </summary>
        SurfaceEvaluation ProjectPoint(Point point);
        BoxUV BoxUV { get; }
        /// <summary>
        /// Tests the UV parameter against the trimmed area, not just the BoxUV range.
        /// </summary>
        bool ContainsParam(PointUV param);
        ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment);
    }

    public enum OffsetCornerType
    {
        Round = 0,
        LinearExtension = 1,
        NaturalExtension = 2
    }

    public enum ParamForm
    {
        Open = 0,
        Closed = 1,
        /// <summary>
        /// Periodic differs from Closed in that the parameter wraps around rather than just meeting
        /// at its ends.
        /// </summary>
        Periodic = 2
    }

}
