/*
 * Represents an edge point seen through a transformed instance and answers geometric queries by
 * asking the master point and mapping the results through the instance transform. Position and
 * tangent are multiplied by TransformFromMaster. Queries that take a world point are first mapped
 * into master space with TransformToMaster. Adjacent faces, adjacent edges and the colour
 * determinant are read from the original and turned into occurrences in this instance.
 * Curve-parameter data comes from the master's evaluation, cloned onto the parent edge's trimmed
 * curve.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using System.Security.Permissions;

namespace OblaLio
{
    /// <summary>
    /// Master, Original, Context, Parent and both transforms are not declared here and come from
    /// the TransformOcc base.
    /// </summary>
    public class EdgePointOcc : TransformOcc, IEdgePointOcc
    {
        public EdgePointOcc(ITransformInstance instance, IEdgePoint eval) :
            base(instance, eval) { }
        /// <summary>
        /// Passes this occurrence as the evaluation, so occurrences can nest. The cast throws
        /// InvalidCastException if the instance is not an ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        { return new EdgePointOcc((ITransformInstance)instance, this); }
        /// <summary>
        /// Hides the base property with the edge-point type; the cast throws if the base holds
        /// anything else.
        /// </summary>
        public new IEdgePoint Original { get { return (IEdgePoint)base.Original; } }
        public new IEdgePoint Master { get { return (IEdgePoint)base.Master; } }
        /// <summary>
        /// Moniker is built for this occurrence's own Context, while GetTargetMoniker builds it for
        /// the caller's context.
        /// </summary>
        IMoniker<ISegmentPoint> ISegmentPoint.Moniker
        {
            get { return GetMoniker<ISegmentPoint>(Context); }
        }
        IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegmentPoint>(sourceContext);
        }
        /// <summary>
        /// Read-only through this view: the setter always throws ErrorNotSupported.
        /// </summary>
        ISegment ISegmentPoint.Parent
        {
            get { return (ISegment)base.Parent; }
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// The type test goes to the master unchanged, since the transform does not alter the
        /// evaluation's kind.
        /// </summary>
        public bool IsType<TTrimmedCurveEvaluation>()
            where TTrimmedCurveEvaluation : OblaLio.Geometry.ITrimmedCurveEvaluation
        {
            return ((ISegmentPoint)Master).IsType<TTrimmedCurveEvaluation>();
        }
        public bool IsOnCurve
        {
            get
            {
                return ((ISegmentPoint)Master).IsOnCurve;
            }
        }
        public OblaLio.Geometry.PointOnTrimCurveState IsOnTrimCurve
        {
            get
            {
                return ((ISegmentPoint)Master).IsOnTrimCurve;
            }
        }
        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker
        {
            get { return GetMoniker<ISegmentPoint>(Context); }
        }
        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegmentPoint>(sourceContext);
        }
        public IMoniker<IEdgePoint> Moniker
        {
            get { return GetMoniker<IEdgePoint>(Context); }
        }
        public IMoniker<IEdgePoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEdgePoint>(sourceContext);
        }
        /// <summary>
        /// Evaluation depends on this parent exposing TrimmedCurve.
        /// </summary>
        public IDesignEdge Parent
        {
            get { return (IDesignEdge)base.Parent; }
            set { throw ErrorNotSupported; }
        }
        /// <summary>
        /// Each get makes a new clone, so Param, Derivative, Derivative2 and Curvature each clone
        /// again on every read.
        /// </summary>
        public OblaLio.Geometry.ITrimmedCurveEvaluation Evaluation
        {
            get { return ((ISegmentPoint)Master).Evaluation.Clone(Parent.TrimmedCurve); }
        }
        /// <summary>
        /// Starts from the original, not the master, and maps each face to its occurrence in this
        /// instance.
        /// </summary>
        public ICollection<IDesignFace> AdjacentFaces
        {
            get { return GetOccurrences<IDesignFace>(Original.AdjacentFaces); }
        }
        public ICollection<IDesignEdge> AdjacentEdges
        {
            get { return GetOccurrences<IDesignEdge>(Original.AdjacentEdges); }
        }
        public OblaLio.Geometry.ICurve Curve
        {
            get { return Evaluation.Curve; }
        }
        /// <summary>
        /// The master point is in master coordinates. For example, if TransformFromMaster is a
        /// translation by (10,0,0), a master point at (1,2,3) is reported as (11,2,3).
        /// </summary>
        public OblaLio.Geometry.Point3D Point
        {
            get { return TransformFromMaster * ((OblaLio.Geometry.ICurveEvaluation)Master).Point; }
        }
        public OblaLio.Geometry.Direction Tangent
        {
            get { return TransformFromMaster * ((OblaLio.Geometry.ICurveEvaluation)Master).Tangent; }
        }
        /// <summary>
        /// Read from the cloned evaluation without any transform, unlike Point and Tangent.
        /// </summary>
        public double Param
        {
            get { return ((OblaLio.Geometry.ICurveEvaluation)Evaluation).Param; }
        }
        /// <summary>
        /// These vectors come from the clone with no TransformFromMaster applied.
        /// </summary>
        public OblaLio.Geometry.Vector Derivative
        {
            get { return ((OblaLio.Geometry.ICurveEvaluation)Evaluation).Derivative; }
        }
        public OblaLio.Geometry.Vector Derivative2
        {
            get { return ((OblaLio.Geometry.ICurveEvaluation)Evaluation).Derivative2; }
        }
        public double Curvature
        {
            get { return ((OblaLio.Geometry.ICurveEvaluation)Evaluation).Curvature; }
        }
        public OblaLio.Geometry.ICurveEvaluation Clone(double newParam)
        { return null; }
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }
        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }
        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }
        /// <summary>
        /// A point is its own bounds, so this builds point geometry from the transformed Point and
        /// always succeeds.
        /// </summary>
        public bool TryGetBoundedGeometry(out OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            boundedSpatial = new OblaLio.Geometry.PointGeometryCurve(Point);
            return true;
        }
        /// <summary>
        /// A single point is the extreme in every direction, so the three directions are ignored
        /// and the result is always true.
        /// </summary>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
        {
            extremePoint = Point;
            return true;
        }
        /// <summary>
        /// As above; modelerBehavior is ignored as well.
        /// </summary>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, OblaLio.Geometry.ModelerBehavior modelerBehavior, out OblaLio.Geometry.Point3D extremePoint)
        {
            extremePoint = Point;
            return true;
        }
        /// <summary>
        /// Maps the query into master space, projects there, then maps the result back. With a
        /// (10,0,0) translation, a query at (15,0,0) is projected as (5,0,0) and the answer is
        /// shifted by +10 in x.
        /// </summary>
        public OblaLio.Geometry.Point3D ProjectPoint(OblaLio.Geometry.Point3D point)
        { return TransformFromMaster * ((OblaLio.Geometry.ISpatial)Master).ProjectPoint(TransformToMaster * point); }
        /// <summary>
        /// Only the input needs mapping, because the result is a bool.
        /// </summary>
        public bool ContainsPoint(OblaLio.Geometry.Point3D point)
        { return ((OblaLio.Geometry.ISpatial)Master).ContainsPoint(TransformToMaster * point); }
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }
        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }
        /// <summary>
        /// Builds new point geometry from the transformed Point on every call.
        /// </summary>
        public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
        {
            geometry = new OblaLio.Geometry.PointGeometryCurve(Point);
            return true;
        }
        /// <summary>
        /// The as-cast yields null when the point geometry is not a TGeometry, and the fallback is
        /// null too because TGeometry is a class.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>()
            where TGeometry : class, OblaLio.Geometry.IGeometry
        {
            if (TryGetGeometry(out OblaLio.Geometry.IGeometry tmp))
                return tmp as TGeometry;
            return default(TGeometry);
        }
        public bool IsGeometry<TGeometry>()
            where TGeometry : class, OblaLio.Geometry.IGeometry
        { return ((IGeometric)Master).IsGeometry<TGeometry>(); }
        /// <summary>
        /// Taken from the parent edge, cast to IGeometric.
        /// </summary>
        public bool IsReversed
        {
            get { return ((IGeometric)Parent).IsReversed; }
        }
        /// <summary>
        /// The box collapses to one point: trans is applied on top of the TransformFromMaster
        /// already inside Point.
        /// </summary>
        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix trans)
        {
            return new OblaLio.Geometry.Box(trans * Point);
        }
        /// <summary>
        /// Every typed view returns the same Original and Master objects, only retyped for each
        /// interface.
        /// </summary>
        IBoundedGeometric IBoundedGeometricOcc.Original { get { return Original; } }
        IBoundedGeometric IBoundedGeometricOcc.Master { get { return Master; } }
        IGeometric IGeometricOcc.Original { get { return Original; } }
        IGeometric IGeometricOcc.Master { get { return Master; } }
        ISegmentPoint ISegmentPointOcc.Original { get { return Original; } }
        ISegmentPoint ISegmentPointOcc.Master { get { return Master; } }
        ISegmentPoint IOccurrence<ISegmentPoint>.Original { get { return Original; } }
        ISegmentPoint IOccurrence<ISegmentPoint>.Master { get { return Master; } }
        IBoundedGeometric IOccurrence<IBoundedGeometric>.Original { get { return Original; } }
        IBoundedGeometric IOccurrence<IBoundedGeometric>.Master { get { return Master; } }
        IGeometric IOccurrence<IGeometric>.Original { get { return Original; } }
        IGeometric IOccurrence<IGeometric>.Master { get { return Master; } }
        /// <summary>
        /// Reads the determinant from the original and maps it into this instance, so the colour
        /// comes from its counterpart occurrence. The casts throw if it is not an IEvaluation or
        /// the result is not an IHasColor.
        /// </summary>
        IHasColor IHasLinkedColor.ColorDeterminant
        {
            get
            {
                return (IHasColor)GetOccurrence<IEvaluation>((IEvaluation)((IHasLinkedColor)Original).ColorDeterminant);
            }
        }
        /// <summary>
        /// Read from the master with no mapping.
        /// </summary>
        bool IHasLinkedColor.SetColorOnDeterminant
        {
            get { return ((IHasLinkedColor)Master).SetColorOnDeterminant; }
        }
    }
}
