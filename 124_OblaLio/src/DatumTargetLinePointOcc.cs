/*
 * Presents a datum-target-line point as an occurrence under a transform instance, so the point can
 * be queried in the occurrence's own coordinates. Positional values call Master and then map the
 * result with TransformFromMaster, and ProjectPoint and ContainsPoint first map their input back
 * with TransformToMaster. Curve values such as Param, derivatives and curvature come from Master's
 * evaluation, cloned onto the parent's trimmed curve. Geometry queries treat the occurrence as a
 * single point. The explicit interface members send every moniker request and every
 * Original/Master view to the typed members, using either Context or the caller's source context.
 */
using System.Linq;

using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a DatumTargetLinePointOcc object.
    /// Contents are the same as DatumTargetLinePoint object, but used to identify an Occurrence from within an API.
    /// </summary>
    public class DatumTargetLinePointOcc : TransformOcc, IDatumTargetLinePointOcc
    {
        public DatumTargetLinePointOcc(ITransformInstance instance, IDatumTargetLinePoint eval) : base(instance, eval)
        {
        }

        #region Generic
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumTargetLinePointOcc((ITransformInstance)instance, this);
        }
        public new IDatumTargetLinePoint Original
        {
            get { return (IDatumTargetLinePoint)base.Original; }
        }
        public new IDatumTargetLinePoint Master
        {
            get { return (IDatumTargetLinePoint)base.Master; }
        }
        #endregion


        #region ISegmentPoint
        /// <summary>
        /// Built in this occurrence's own Context; the GetTargetMoniker variants differ only in
        /// using the caller's sourceContext instead.
        /// </summary>
        IMoniker<ISegmentPoint> ISegmentPoint.Moniker
        {
            get { return this.GetMoniker<ISegmentPoint>(Context); }
        }

        IMoniker<ISegmentPoint> ISegmentPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegmentPoint>(sourceContext);
        }

        ISegment ISegmentPoint.Parent
        {
            // The parent datum-target line must also implement ISegment, or the cast throws
            // InvalidCastException.
            get { return (ISegment)Parent; }
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// The type test is answered entirely by Master.
        /// </summary>
        public bool IsType<TTrimmedCurveEvaluation>() where TTrimmedCurveEvaluation : ITrimmedCurveEvaluation
        {
            return ((ISegmentPoint)Master).IsType<TTrimmedCurveEvaluation>();
        }

        public bool IsOnCurve
        {
            get { return ((ISegmentPoint)Master).IsOnCurve; }
        }

        public PointOnTrimCurveState IsOnTrimCurve
        {
            get { return ((ISegmentPoint)Master).IsOnTrimCurve; }
        }

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.Moniker
        {
            get { return this.GetMoniker<ISegmentPoint>(Context); }
        }

        IMoniker<ISegmentPoint> IHasMoniker<ISegmentPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegmentPoint>(sourceContext);
        }
        #endregion


        #region IDatumTargetLinePointOcc
        public IMoniker<IDatumTargetLinePoint> Moniker
        {
            get { return this.GetMoniker<IDatumTargetLinePoint>(Context); }
        }
        
        public IMoniker<IDatumTargetLinePoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumTargetLinePoint>(sourceContext);
        }
        #endregion


        #region IDatumTargetLinePoint
        public IDatumTargetLine Parent
        {
            get { return (IDatumTargetLine)base.Parent; }
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// Rebuilt on every get. The parent's trimmed curve is fetched and Master's evaluation is
        /// cloned onto it. The result is null when the parent has no trimmed curve. Curve, Param,
        /// Derivative, Derivative2 and Curvature read it without a check, so they need that curve
        /// to exist.
        /// </summary>
        public ITrimmedCurveEvaluation Evaluation
        {
            get
            {
                ITrimmedCurve trimmedCurve;

                if (((ISegment)Parent).TryGetTrimmedCurve(out trimmedCurve))
                {
                    return ((ISegmentPoint)Master).Evaluation.Clone(trimmedCurve);
                }

                return null;
            }
        }

        public ICurve Curve
        {
            get { return Evaluation.Curve; }
        }

        /// <summary>
        /// Master's point is in master space, and multiplying by TransformFromMaster moves it into
        /// this occurrence's space. For example, with a pure translation by (10,0,0), a master
        /// point (1,2,3) becomes (11,2,3).
        /// </summary>
        public Point3D Point
        {
            get { return TransformFromMaster * ((ICurveEvaluation)Master).Point; }
        }

        public Direction Tangent
        {
            // Uses the same matrix as Point, so the position and the tangent stay in one
            // coordinate space.
            get { return TransformFromMaster * ((ICurveEvaluation)Master).Tangent; }
        }

        public double Param
        {
            get { return Evaluation.Param; }
        }

        public Vector Derivative
        {
            get { return Evaluation.Derivative; }
        }

        public Vector Derivative2
        {
            get { return Evaluation.Derivative2; }
        }

        public double Curvature
        {
            get { return Evaluation.Curvature; }
        }


        public ICurveEvaluation Clone(double newParam)
        {
            return null;
        }
        #endregion


        #region IBoundedGeometric
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(Context); }
        }

        /// <summary>
        /// Always succeeds and wraps the already transformed Point in a PointGeometryCurve.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            boundedSpatial = new PointGeometryCurve(Point);
            return true;
        }

        /// <summary>
        /// A single point is its own extreme in every direction, so the three directions are not
        /// used and the result is always true.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            extremePoint = Point;
            return true;
        }

        /// <summary>
        /// Same as the overload above; modelerBehavior does not change the result.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = Point;
            return true;
        }

        /// <summary>
        /// Round trip: the input is mapped into master space, Master projects it there, and the
        /// result is mapped back. With a translation by (10,0,0), input (11,0,0) goes to Master as
        /// (1,0,0).
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return TransformFromMaster * ((ISpatial)Master).ProjectPoint(TransformToMaster * point);
        }

        public bool ContainsPoint(Point3D point)
        {
            // Only the input needs mapping, since the answer is a bool.
            return ((ISpatial)Master).ContainsPoint(TransformToMaster * point);
        }

        #endregion


        #region IGeometric
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return this.GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return this.GetMoniker<IGeometric>(Context); }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = new PointGeometryCurve(Point);
            return true;
        }

        /// <summary>
        /// TryGetGeometry always returns true, so the result is the PointGeometryCurve cast with
        /// as. That gives null when TGeometry does not match, and the class constraint makes
        /// default(TGeometry) null as well.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry geometry;

            if (TryGetGeometry(out geometry))
            {
                return geometry as TGeometry;
            }

            return default(TGeometry);
        }

        /// <summary>
        /// Answered from Master's geometry, not from the point geometry built by TryGetGeometry.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return ((IGeometric)Master).IsGeometry<TGeometry>();
        }

        public bool IsReversed
        {
            // The orientation is taken from the parent line, which must implement IGeometric.
            get { return ((IGeometric)Parent).IsReversed; }
        }

        /// <summary>
        /// Point is already in occurrence space, so trans is applied on top of TransformFromMaster.
        /// The box contains only that one point.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            return new Box(trans * Point);
        }
        #endregion


        #region Occurrence
        /// <summary>
        /// Every interface view returns the same typed Original and Master, so each interface sees
        /// identical objects.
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

        #endregion


        #region IHasLinkedColor

        IHasColor IHasLinkedColor.ColorDeterminant
        {
            // Takes Original's color determinant and uses GetOccurrence to get the matching
            // occurrence, so the color is read in occurrence context rather than from the master.
            // Each cast throws if the objects do not implement the expected interfaces.
            get { return (IHasColor)GetOccurrence<IEvaluation>((IEvaluation)((IHasLinkedColor)Original).ColorDeterminant); }
        }

        bool IHasLinkedColor.SetColorOnDeterminant
        {
            // The flag is taken unchanged from Master.
            get { return ((IHasLinkedColor)Master).SetColorOnDeterminant; }
        }

        #endregion
    }
}
