namespace OblaLio
{
    using Geometry;

    /// <summary>
    /// Defines the <see cref="T:OblaLio.DatumTargetCirclePoint" /> type.
    /// </summary>
    public class DatumTargetCirclePointOcc : TransformOcc, IDatumTargetCirclePointOcc, IDatumTargetCirclePoint, ISegmentPoint, IBoundedGeometric, ISegmentPointOcc, IBoundedGeometricOcc
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:OblaLio.DatumTargetCirclePoint" /> class.
        /// </summary>
        public DatumTargetCirclePointOcc(ITransformInstance instance, IDatumTargetCirclePoint eval)
          : base(instance, eval)
        {
        }

        /// <summary>
        /// Creates the occurrence.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>
        /// The new occurrence
        /// </returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this occurrence as the evaluation, so placing it again chains one transform
            // onto another. The instance must be an ITransformInstance or the cast throws.
            return new DatumTargetCirclePointOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Gets the Original.
        /// </summary>
        /// <value>
        /// The Original.
        /// </value>
        public new IDatumTargetCirclePoint Original => (IDatumTargetCirclePoint)base.Original;

        /// <summary>
        /// Gets the Master.
        /// </summary>
        /// <value>
        /// The Master.
        /// </value>
        public new IDatumTargetCirclePoint Master => (IDatumTargetCirclePoint)base.Master;

        /// <summary>
        /// Each interface view gets a moniker keyed by its own interface type, built from this
        /// occurrence's current Context.
        /// </summary>
        IMoniker<ISegmentPoint> ISegmentPoint.Moniker => GetMoniker<ISegmentPoint>(Context);

        IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            // Uses the caller's context in place of Context, so the moniker is resolved relative
            // to the source.
            return GetMoniker<ISegmentPoint>(sourceContext);
        }

        /// <summary>
        /// Gets or sets the Parent.
        /// </summary>
        /// <value>
        /// The Parent.
        /// </value>
        ISegment ISegmentPoint.Parent
        {
            // Returns the same parent object as the public Parent, viewed as a segment; the cast
            // throws if it is not one.
            get => (ISegment)Parent;
            // Any assignment throws; the parent of an occurrence cannot be changed through it.
            set => throw ErrorNotSupported;
        }

        /// <summary>
        /// Determines whether object is of a type.
        /// </summary>
        /// <typeparam name="TTrimmedCurveEvaluation">The type of the requested type</typeparam>
        /// <returns>
        /// True if the object is of the type specified by the specified type
        /// </returns>
        public bool IsType<TTrimmedCurveEvaluation>() where TTrimmedCurveEvaluation : ITrimmedCurveEvaluation
        {
            // The type query is answered by Master as is; this occurrence's transform plays no
            // part in it.
            return ((ISegmentPoint)Master).IsType<TTrimmedCurveEvaluation>();
        }

        /// <summary>
        /// Gets the Whether the point is on the curve.
        /// </summary>
        /// <value>
        /// The Whether the point is on the curve.
        /// </value>
        public bool IsOnCurve => ((ISegmentPoint)Master).IsOnCurve;

        /// <summary>
        /// Gets the Whether the point is on the trim curve.
        /// </summary>
        /// <value>
        /// The Whether the point is on the trim curve.
        /// </value>
        public PointOnTrimCurveState IsOnTrimCurve => ((ISegmentPoint)Master).IsOnTrimCurve;

        /// <summary>
        /// Mirrors the ISegmentPoint view so that both interface paths yield the same moniker.
        /// </summary>
        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker => GetMoniker<ISegmentPoint>(Context);

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegmentPoint>(sourceContext);
        }

        /// <summary>
        /// Gets the Moniker.
        /// </summary>
        /// <value>
        /// The Moniker.
        /// </value>
        public IMoniker<IDatumTargetCirclePoint> Moniker => GetMoniker<IDatumTargetCirclePoint>(Context);

        /// <summary>
        /// Gets the Target moniker.
        /// </summary>
        /// <param name="sourceContext">The source context.</param>
        /// <returns>
        /// The Moniker.
        /// </returns>
        public IMoniker<IDatumTargetCirclePoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumTargetCirclePoint>(sourceContext);
        }

        /// <summary>
        /// Gets or sets the Parent.
        /// </summary>
        /// <value>
        /// The Parent.
        /// </value>
        public IDatumTargetCircle Parent
        {
            get => (IDatumTargetCircle)base.Parent;
            // Any assignment throws, matching the ISegmentPoint view of Parent.
            set => throw ErrorNotSupported;
        }

        /// <summary>
        /// Gets the Evaluation.
        /// </summary>
        /// <value>
        /// The Evaluation.
        /// </value>
        public ITrimmedCurveEvaluation Evaluation
        {
            get
            {
                // The parent must also be an ISegment or this cast throws. When the segment yields
                // no trimmed curve, Evaluation is null.
                if (((ISegment)Parent).TryGetTrimmedCurve(out ITrimmedCurve tc))
                {
                    // Binds a clone of the master's evaluation to this occurrence's trimmed curve.
                    // Param, derivatives and curvature are then read from the placed curve, not
                    // from the master's.
                    return ((ISegmentPoint)Master).Evaluation.Clone(tc);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Curve.
        /// </summary>
        /// <value>
        /// The Curve.
        /// </value>
        public ICurve Curve
        {
            get
            {
                // Curve, Param, Derivative, Derivative2 and Curvature all read through Evaluation,
                // so they rely on the parent yielding a trimmed curve.
                return Evaluation.Curve;
            }
        }

        /// <summary>
        /// Gets the Point.
        /// </summary>
        /// <value>
        /// The Point.
        /// </value>
        public Point3D Point => TransformFromMaster * ((ICurveEvaluation)Master).Point;

        /// <summary>
        /// Gets the Tangent.
        /// </summary>
        /// <value>
        /// The Tangent.
        /// </value>
        public Direction Tangent => TransformFromMaster * ((ICurveEvaluation)Master).Tangent;

        /// <summary>
        /// Gets the Param.
        /// </summary>
        /// <value>
        /// The Param.
        /// </value>
        public double Param => Evaluation.Param;

        /// <summary>
        /// Gets the Derivative.
        /// </summary>
        /// <value>
        /// The Derivative.
        /// </value>
        public Vector Derivative => Evaluation.Derivative;

        /// <summary>
        /// Gets the Derivative 2.
        /// </summary>
        /// <value>
        /// The Derivative 2.
        /// </value>
        public Vector Derivative2 => Evaluation.Derivative2;

        /// <summary>
        /// Gets the Curvature.
        /// </summary>
        /// <value>
        /// The Curvature.
        /// </value>
        public double Curvature => Evaluation.Curvature;

        /// <summary>
        /// Clone.
        /// </summary>
        /// <param name="newParam">The new param.</param>
        /// <returns>
        /// The Cloned instance.
        /// </returns>
        public ICurveEvaluation Clone(double newParam)
        {
            return null; // curve transform doesn't need to provide GetClone override with a parameter
        }

        /// <summary>
        /// Keyed by IBoundedGeometric, so it stays distinct from the segment-point and geometric
        /// monikers of the same object.
        /// </summary>
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => GetMoniker<IBoundedGeometric>(Context);

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => GetMoniker<IBoundedGeometric>(Context);

        /// <summary>
        /// Tries to get the bounding geometry.
        /// </summary>
        /// <param name="boundedSpatial">The bounded spatial.</param>
        /// <returns>
        /// Whether the bounding geometry could be retrieved
        /// </returns>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            // The bounds are built from the transformed Point, so they are in this occurrence's
            // coordinates, not the master's.
            boundedSpatial = new PointGeometryCurve(Point);
            return true;
        }

        /// <summary>
        /// Tries to get an extreme point.
        /// </summary>
        /// <param name="dir1">The direction in which to maximize the point.</param>
        /// <param name="dir2">If dir2 is set, the maximization is in the dir1 direction until extreme points are reached.If those extreme points are not unique,the maximization is continued in the dir2 plane. If those extreme points are not unique as well,the maximization is continued in the dir3 direction.</param>
        /// <param name="dir3">If dir2 is set, the maximization is in the dir1 direction until extreme points are reached.If those extreme points are not unique,the maximization is continued in the dir2 plane. If those extreme points are not unique as well,the maximization is continued in the dir3 direction.</param>
        /// <param name="extremePoint">The extreme point.</param>
        /// <returns>
        /// Whether the extreme point could be retrieved
        /// </returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // A single point is its own extreme in every direction, so the direction arguments
            // cannot change the result and retrieval always succeeds.
            extremePoint = Point;
            return true;
        }

        /// <summary>
        /// Tries to get an extreme point.
        /// </summary>
        /// <param name="dir1">The direction in which to maximize the point.</param>
        /// <param name="dir2">If dir2 is set, the maximization is in the dir1 direction until extreme points are reached.If those extreme points are not unique,the maximization is continued in the dir2 plane. If those extreme points are not unique as well,the maximization is continued in the dir3 direction.</param>
        /// <param name="dir3">If dir2 is set, the maximization is in the dir1 direction until extreme points are reached.If those extreme points are not unique,the maximization is continued in the dir2 plane. If those extreme points are not unique as well,the maximization is continued in the dir3 direction.</param>
        /// <param name="modelerBehavior">Describes the modeler behavior.</param>
        /// <param name="extremePoint">The extreme point.</param>
        /// <returns>
        /// Whether the extreme point could be retrieved
        /// </returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            // Same as the overload above; modelerBehavior has no effect on a single point.
            extremePoint = Point;
            return true;
        }

        /// <summary>
        /// Projects the point.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>
        /// The new point after the projection.
        /// </returns>
        public Point3D ProjectPoint(Point3D point)
        {
            // Maps the query into the master's frame, projects there, then maps the result back.
            // Both transforms are needed. Leaving out the outer one would return a master-frame
            // point, and leaving out the inner one would project a point from the wrong frame.
            return TransformFromMaster * ((ISpatial)Master).ProjectPoint(TransformToMaster * point);
        }

        /// <summary>
        /// Contains the point.
        /// </summary>
        /// <param name="point">The point to check containment for.</param>
        /// <returns>
        /// The Whether the body contains the point.
        /// </returns>
        public bool ContainsPoint(Point3D point)
        {
            // Only the query point needs mapping into the master's frame, because the answer is a
            // bool with no coordinates to map back.
            return ((ISpatial)Master).ContainsPoint(TransformToMaster * point);
        }

        /// <summary>
        /// Keyed by IGeometric; the pattern matches the other views.
        /// </summary>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => GetMoniker<IGeometric>(Context);

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker => GetMoniker<IGeometric>(Context);

        /// <summary>
        /// Tries to get the geometry.
        /// </summary>
        /// <param name="geometry">The geometry.</param>
        /// <returns>
        /// Whether the geometry could be retrieved
        /// </returns>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            // Always succeeds and always yields point geometry at the transformed position.
            geometry = new PointGeometryCurve(Point);
            return true;
        }

        /// <summary>
        /// Gets the geometry.
        /// </summary>
        /// <typeparam name="TGeometry">The type of the geometry.</typeparam>
        /// <returns>
        /// The geometry
        /// </returns>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            if (TryGetGeometry(out IGeometry geometry))
            {
                // Gives null when the requested type does not match the point geometry, because
                // "as" does not throw.
                return geometry as TGeometry;
            }

            return default;
        }

        /// <summary>
        /// Determines whether the geometry is of a specific geometry type.
        /// </summary>
        /// <typeparam name="TGeometry">The type of geometry.</typeparam>
        /// <returns>
        /// True if the geometry is of the same type as the specified type
        /// </returns>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return ((IGeometric)Master).IsGeometry<TGeometry>();
        }

        /// <summary>
        /// Gets a value indicating whether the normal of the object is reversed within the context of another object.
        /// </summary>
        public bool IsReversed => ((IGeometric)Parent).IsReversed;

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <param name="trans">The transform to apply.</param>
        /// <returns>
        /// The bounding box
        /// </returns>
        public Box GetBoundingBox(Matrix trans)
        {
            return new Box(trans * Point);
        }

        /// <summary>
        /// Every typed Original and Master below returns the same object, only seen through a
        /// different interface.
        /// </summary>
        IBoundedGeometric IBoundedGeometricOcc.Original => Original;

        IBoundedGeometric IBoundedGeometricOcc.Master => Master;

        IGeometric IGeometricOcc.Original => Original;

        IGeometric IGeometricOcc.Master => Master;

        ISegmentPoint ISegmentPointOcc.Original => Original;

        ISegmentPoint ISegmentPointOcc.Master => Master;

        ISegmentPoint IOccurrence<ISegmentPoint>.Original => Original;

        ISegmentPoint IOccurrence<ISegmentPoint>.Master => Master;

        IBoundedGeometric IOccurrence<IBoundedGeometric>.Original => Original;

        IBoundedGeometric IOccurrence<IBoundedGeometric>.Master => Master;

        IGeometric IOccurrence<IGeometric>.Original => Original;

        IGeometric IOccurrence<IGeometric>.Master => Master;

        /// <summary>
        /// Takes the original's colour determinant and resolves its occurrence for this placement.
        /// Colour lookups therefore reach the placed copy of the determinant, not the original one.
        /// The casts throw if the original does not implement IHasLinkedColor or the determinant is
        /// not an IEvaluation.
        /// </summary>
        IHasColor IHasLinkedColor.ColorDeterminant => (IHasColor)GetOccurrence<IEvaluation>((IEvaluation)((IHasLinkedColor)Original).ColorDeterminant);

        /// <summary>
        /// The flag is read from Master as is; placement does not change it.
        /// </summary>
        bool IHasLinkedColor.SetColorOnDeterminant => ((IHasLinkedColor)Master).SetColorOnDeterminant;
    }
}
