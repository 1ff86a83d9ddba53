/*
 * Wraps sketch curves as proxies that report their geometry in the constraint solver's plane. Each
 * query first checks for a shadow curve. That curve is held by the shared DCMDataManagerBase
 * instance. If none is set, the query uses the trimmed curve of the resolved sketch evaluation.
 * Results are then mapped through TransformToDCMPlane, which is built from the parent datum's
 * plane. Per-type subclasses add radii, axes and spline points. Each also has a static Create that
 * evaluates a new definition and swaps in the matching occurrence when the parent is a transform
 * occurrence, and a CreateOccurrence override that wraps the proxy for an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.DCMSketch;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Occurrence form of a point proxy. It reuses the spline occurrence behaviour and adds only
    /// its own occurrence creation.
    /// </summary>
    public class SketchPointProxyOcc : SketchSplineProxyOcc, ISketchPointProxy
    {
        protected internal SketchPointProxyOcc(ITransformInstance instance, ISketchCurveProxy original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Builds a further occurrence whose original is this occurrence, so occurrences can nest.
        /// The instance must be an ITransformInstance or the cast throws.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new
                SketchPointProxyOcc((ITransformInstance)instance, this);
        }
    }
    /// <summary>
    /// Base for the curve proxies. Geometry queries prefer the shadow curve and fall back to the
    /// evaluated curve. Points, origins and line or ellipse directions are mapped into the solver
    /// plane before they are returned.
    /// </summary>
    public abstract class SketchCurveProxy : Evaluation, ISketchCurveProxy
    {
        public IEvaluation SketchEval
        {
            get
            {               
                // Resolves the definition's moniker in this proxy's context on every read. A
                // result that is not an IHasCurveProxy yields null, which makes TrimmedCurve null
                // as well.
                IHasCurveProxy moniker = this.Definition.SketchEvalMoniker.Resolve(this.Context) as IHasCurveProxy;
                if (moniker != null)
                {
                    return moniker;
                }                
                else return null;
            }
        }

        public ISketchCurveProxyDef Definition => (ISketchCurveProxyDef)base.Definition;

        /// <summary>
        /// These explicit interface members let generic solver code reach the same definition, and
        /// a moniker typed as IGenericCurveProxy, without the sketch-specific types.
        /// </summary>
        IGenericDCMProxyDef IGenericSCProxy.Definition => (IGenericDCMProxyDef)base.Definition;

        IMoniker<IGenericCurveProxy> IGenericCurveProxy.Moniker => base.GetMoniker<IGenericCurveProxy>(this.Context);
        /// <summary>
        /// Kept in the shared DCMDataManagerBase instance keyed by this proxy rather than in a
        /// field. When non-null it takes precedence over TrimmedCurve in every geometry query
        /// below. It changes only through SetShadowCurve and ResetShadowCurve.
        /// </summary>
        public ITrimmedCurve ShadowCurve
        {
            get
            {
                return DCMDataManagerBase.Instance.GetShadowCurve((IGenericCurveProxy)this);
            }
            private set
            {
                DCMDataManagerBase.Instance.SetShadowCurve((IGenericCurveProxy)this, value);
            }
        }


        protected internal SketchCurveProxy(IEvalContext context, ISketchCurveProxyDef def)
            : base(context, (IDefinition)def)
        {

        }

        /// <summary>
        /// Curve of the sketch evaluation in sketch space, not mapped. It is null when SketchEval
        /// does not resolve to an IHasCurveProxy.
        /// </summary>
        public ITrimmedCurve TrimmedCurve
        {
            get
            {
                return (this.SketchEval as IHasCurveProxy)?.ProxyTrimmedCurve;
            }
        }

        public IList<ISketchConstraintProxy> ConstraintProxies
        {
            get
            {
                // Scans every constraint proxy under the same parent. It keeps those with at least
                // one selection whose curve moniker, obtained from GetCurveMoniker, equals this
                // proxy's SketchEvalMoniker. ToList builds a new list on each read, so adding to
                // or removing from it does not change the sketch.
                return ((IEvaluation)(IDatum)this.Parent).GetChildren<ISketchConstraintProxy>().Where<ISketchConstraintProxy>((Func<ISketchConstraintProxy, bool>)(p => p.Definition.SelectionObjects.Any<Pair<IMoniker<IEvaluation>, Point3D?>>((Func<Pair<IMoniker<IEvaluation>, Point3D?>, bool>)(q =>
                {
                    var curveMoniker = DCMSketchCurveProxyHelper.GetCurveMoniker(q.First);
                    return curveMoniker.Equals((object)this.Definition.SketchEvalMoniker);
                })))).ToList<ISketchConstraintProxy>();
            }
        }

        /// <summary>
        /// Does nothing by default. SketchLineProxy overrides it to flip dimension directions.
        /// </summary>
        public virtual void Invert()
        {
        }

        public bool IsReference => this.Definition.IsReference;

        public Point3D StartPoint
        {
            get
            {
                // The shadow curve's start is mapped into the solver plane. Otherwise the
                // evaluated curve's start is used, which needs SketchEval to be an IHasCurveProxy
                // or the cast throws.
                if (this.ShadowCurve != null)
                {
                    return this.TransformToDCMPlane * this.ShadowCurve.StartPoint;
                }
                else
                {
                    Matrix dcmPlane = this.TransformToDCMPlane;
                    return dcmPlane * ((IHasCurveProxy)this.SketchEval).ProxyTrimmedCurve.StartPoint;
                }
            }
        }

        public Point3D EndPoint
        {
            get
            {
                // Same choice as StartPoint, applied to the end point.
                if (this.ShadowCurve != null)
                {
                    return this.TransformToDCMPlane * this.ShadowCurve.EndPoint;
                }
                else
                {
                    Matrix dcmPlane = this.TransformToDCMPlane;
                    return dcmPlane * ((IHasCurveProxy)this.SketchEval).ProxyTrimmedCurve.EndPoint;
                }
            }
        }

        public ICurve Curve
        {
            get
            {
                // Returns the underlying curve transformed by TransformToDCMPlane. The shadow
                // curve is used when it is set, otherwise TrimmedCurve.
                if (this.ShadowCurve != null)
                {
                    return ((IHasCurve)(object)this.ShadowCurve).Curve.CreateTransformedCopy(this.TransformToDCMPlane);
                }
                else
                {
                    Matrix dcmPlane = this.TransformToDCMPlane;
                    return ((IHasCurve)(object)this.TrimmedCurve).Curve.CreateTransformedCopy(dcmPlane);
                }
            }
        }

        /// <summary>
        /// The solver-side helper is looked up from the shared manager on every call. The cast to
        /// IDCMSketchCurveProxy throws if the manager returns a helper of another kind.
        /// </summary>
        public IDCMSketchCurveProxy DCMHelper => (IDCMSketchCurveProxy)DCMDataManagerBase.Instance.GetDCMProxy((IGenericSCProxy)this);

        IGenericDCMProxy IGenericSCProxy.DCMHelper => DCMDataManagerBase.Instance.GetDCMProxy((IGenericSCProxy)this);

        /// <summary>
        /// Read from the evaluated curve, never from the shadow curve. The Origin, Direction,
        /// radius and axis switches below therefore dispatch on the evaluated curve's type, even
        /// when their geometry comes from the shadow curve.
        /// </summary>
        public CurveType GetCurveType => ((IHasCurveProxy)this.SketchEval).ProxyTrimmedCurve.GetCurveType();

        /// <summary>
        /// Recomputed on every access from the parent's plane, and the parent must be an
        /// IPlanarEvaluation. The matrix maps sketch-space geometry into the solver plane, and its
        /// inverse maps solver coordinates back.
        /// </summary>
        public Matrix TransformToDCMPlane => DCMSketchCurveProxyHelper.TransformToPlaneXY(((IPlanarEvaluation)(IDatum)this.Parent).Plane);

        /// <summary>
        /// Clearing it makes every query fall back to the evaluated curve.
        /// </summary>
        public void ResetShadowCurve()
        {
            this.ShadowCurve = (ITrimmedCurve)null;
        }

        public void SetShadowCurve(ITrimmedCurve curveToSet)
        {
            this.ShadowCurve = curveToSet;
        }

        public Point3D GetPointInDCMPlane(Point3D ptInScPlane)
        {
            return this.TransformToDCMPlane * ptInScPlane;
        }

        public Point3D Origin
        {
            get
            {
                Point3D origin;
                ITrimmedCurve trimmedCurve = this.TrimmedCurve;
                if (this.ShadowCurve != null)
                    trimmedCurve = this.ShadowCurve;

                CurveType curveType = this.GetCurveType;
                // Lines, circles and ellipses report their origin mapped into the solver plane. A
                // curve that is not the interface its type names returns Point3D.Origin unmapped.
                // Any other type, including Spline, throws NotImplementedException.
                switch (curveType)
                {
                    case CurveType.Line:
                        ILine line = ((IHasCurve)trimmedCurve).Curve as ILine;
                        origin = line != null ? this.TransformToDCMPlane * ((IHasOrigin)line).Origin : Point3D.Origin;
                        break;
                    case CurveType.Circle:
                        ICircle circle = ((IHasCurve)trimmedCurve).Curve as ICircle;
                        origin = circle != null ? this.TransformToDCMPlane * ((IHasOrigin)circle).Origin : Point3D.Origin;
                        break;
                    case CurveType.Ellipse:
                        IEllipse ellipse = ((IHasCurve)trimmedCurve).Curve as IEllipse;
                        origin = ellipse != null ? this.TransformToDCMPlane * ((IHasOrigin)ellipse).Origin : Point3D.Origin;
                        break;
                    default:
                        throw new System.NotImplementedException();
                }
                return origin;
            }
        }

        public Direction Direction
        {
            get
            {
                Direction direction;
                ITrimmedCurve trimmedCurve = this.TrimmedCurve;
                if (this.ShadowCurve != null)
                    trimmedCurve = this.ShadowCurve;

                CurveType curveType = this.GetCurveType;
                // Lines give their direction and ellipses their X axis, both mapped into the
                // solver plane. Circles and all other types return Direction.Zero, where Origin
                // would throw.
                switch (curveType)
                {
                    case CurveType.Line:
                        ILine line = ((IHasCurve)trimmedCurve).Curve as ILine;
                        direction = line != null ? this.TransformToDCMPlane * ((IHasDirection)line).Direction : Direction.Zero;
                        break;
                    case CurveType.Ellipse:
                        IEllipse ellipse = ((IHasCurve)trimmedCurve).Curve as IEllipse;
                        direction = ellipse != null ? this.TransformToDCMPlane * ((IHasFrame)ellipse).DirX : Direction.Zero;
                        break;
                    default:
                        direction = Direction.Zero;
                        break;
                }
                return direction;
            }
        }

        public double GetParameterFromPoint(double[] pos)
        {
            double param = 0.0;
            ITrimmedCurve trimmedCurve = this.TrimmedCurve;
            if (this.ShadowCurve != null)
                trimmedCurve = this.ShadowCurve;
            Matrix matrix = this.TransformToDCMPlane;
            // pos holds solver-plane X and Y, and only pos[0] and pos[1] are read. Z is set to 0,
            // and the inverse transform moves the point back into sketch space before projection.
            // For example, pos {3, 4} becomes (3, 4, 0) in the solver plane and is then carried
            // onto the sketch plane.
            Point3D point3D = matrix.Inverse * new Point3D(pos[0], pos[1], 0.0);
            // Only the four listed types are projected, and the result is the projection's curve
            // parameter. Any other type returns 0.0.
            switch (this.GetCurveType)
            {
                case CurveType.Line:
                case CurveType.Circle:
                case CurveType.Ellipse:
                case CurveType.Spline:
                    param = ((IHasCurve)((IHasCurve)trimmedCurve).Curve).ProjectPoint(point3D).Param;
                    break;
                default:
                    return param;
            }
            return param;
        }

        public double[] GetPointFromParameter(double param)
        {
            double[] coordinates = new double[2];
            ITrimmedCurve trimmedCurve = this.TrimmedCurve;
            if (this.ShadowCurve != null)
                trimmedCurve = this.ShadowCurve;
            // Lines, circles, ellipses and splines are evaluated. Every other type returns
            // the zero-filled array {0, 0}. An evaluated point is mapped into the solver plane and
            // its Z is dropped.
            switch (this.GetCurveType)
            {
                case CurveType.Line:
                case CurveType.Circle:
                case CurveType.Ellipse:
                case CurveType.Spline:
                    Point3D planePoint = this.TransformToDCMPlane * ((IHasCurve)((IHasCurve)trimmedCurve).Curve).Evaluate(param).Point;
                    coordinates[0] = planePoint.X;
                    coordinates[1] = planePoint.Y;
                    return coordinates;
                default:
                    return coordinates;
            }
        }
    }
    /// <summary>
    /// Axis proxy. It adds no geometry of its own beyond the base queries.
    /// </summary>
    public class SketchAxisProxy : SketchCurveProxy, ISketchAxisProxy
    {
        protected internal SketchAxisProxy(IEvalContext context, ISketchAxisProxyDef def)
            : base(context, def)
        {

        }

        /// <summary>
        /// Same master-then-occurrence pattern as SketchLineProxy.Create, except that the axis
        /// definition takes no isReference flag.
        /// </summary>
        public static ISketchCurveProxy Create(IEvalContext context, IDatum parentDatum, IEvaluation sketchEval)
        {
            IDatum master = Occurrence.GetMaster<IDatum>(parentDatum);
            ITransformOcc transformOcc = parentDatum as ITransformOcc;
            SketchAxisProxyDef def = new SketchAxisProxyDef(master.Definition, parentDatum, sketchEval);
            ISketchCurveProxy sketchCurveProxy = def.GetEvaluation(context) as ISketchCurveProxy;
            if (transformOcc != null)
                sketchCurveProxy = ((IOccurrence)transformOcc).GetEquivalentOccurrence<ISketchCurveProxy>(sketchCurveProxy);
            return sketchCurveProxy;
        }

        /// <summary>
        /// Wraps this proxy in its occurrence type for the given instance. The instance must be an
        /// ITransformInstance.
        /// </summary>
        public override
            IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchAxisProxyOcc((ITransformInstance)instance, this);
        }
    }
    public class SketchLineProxy : SketchCurveProxy, ISketchLineProxy
    {
        protected internal SketchLineProxy(IEvalContext context, ISketchLineProxyDef def)
            : base(context, def)
        {

        }

        /// <summary>
        /// The definition is built on the master datum's definition, with the parent and sketch
        /// evaluation passed alongside. The evaluation then comes from context. When parentDatum is
        /// a transform occurrence, the result is replaced by its equivalent occurrence under that
        /// occurrence.
        /// </summary>
        public static ISketchCurveProxy Create(IEvalContext context, IDatum parentDatum, IEvaluation sketchEval, bool isReference)
        {
            IDatum master = Occurrence.GetMaster<IDatum>(parentDatum);
            ITransformOcc transformOcc = parentDatum as ITransformOcc;
            SketchLineProxyDef def = new SketchLineProxyDef(master.Definition, parentDatum, sketchEval, isReference);
            ISketchCurveProxy sketchCurveProxy = def.GetEvaluation(context) as ISketchCurveProxy;
            if (transformOcc != null)
                sketchCurveProxy = ((IOccurrence)transformOcc).GetEquivalentOccurrence<ISketchCurveProxy>(sketchCurveProxy);
            return sketchCurveProxy;
        }

        /// <summary>
        /// Wraps this line proxy in a SketchLineProxyOcc for the instance. The instance must be an
        /// ITransformInstance.
        /// </summary>
        public override
            IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchLineProxyOcc((ITransformInstance)instance, this);
        }

        public override void Invert()
        {
            // Each invertible dimension that references this line toggles one flag.
            // StartDirInverted flips when the line is the dimension's first selection, otherwise
            // EndDirInverted flips when it is the second. A dimension with this line in both
            // selections has only its start flipped, because the checks are exclusive.
            foreach (IInvertableSketchDimensionProxy proxy in this.ConstraintProxies.Where<ISketchConstraintProxy>((Func<ISketchConstraintProxy, bool>)(p => p is IInvertableSketchDimensionProxy)))
            {
                if ((object)((ISketchConstraintProxy)proxy).DimensionSelections[0].SketchCurveProxy == (object)this)
                    proxy.StartDirInverted = !proxy.StartDirInverted;
                else if ((object)((ISketchConstraintProxy)proxy).DimensionSelections[1].SketchCurveProxy == (object)this)
                    proxy.EndDirInverted = !proxy.EndDirInverted;
            }
        }
    }
    public class SketchCircleProxy : SketchCurveProxy, ISketchCircleProxy
    {
        protected internal SketchCircleProxy(IEvalContext context, ISketchCircleProxyDef def)
            : base(context, def)
        {

        }
        /// <summary>
        /// Wraps this circle proxy in a SketchCircleProxyOcc. The instance must be an
        /// ITransformInstance.
        /// </summary>
        public override
            IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new SketchCircleProxyOcc((ITransformInstance)instance, this);
        }

        public static ISketchCurveProxy Create(
          IEvalContext context,
          IDatum parentDatum,
          IEvaluation sketchEval,
          bool isReference)
        {
            // Same master-then-occurrence pattern as SketchLineProxy.Create, using a circle
            // definition.
            IDatum master = Occurrence.GetMaster<IDatum>(parentDatum);
            ITransformOcc transformOcc = parentDatum as ITransformOcc;
            SketchCircleProxyDef def = new SketchCircleProxyDef(master.Definition, parentDatum, sketchEval, isReference);
            ISketchCurveProxy sketchCurveProxy = def.GetEvaluation(context) as ISketchCurveProxy;
            if (transformOcc != null)
                sketchCurveProxy = ((IOccurrence)transformOcc).GetEquivalentOccurrence<ISketchCurveProxy>(sketchCurveProxy);
            return sketchCurveProxy;
        }

        public double Radius
        {
            get
            {
                double radius = 0.0;
                ITrimmedCurve trimmedCurve = this.TrimmedCurve;
                if (this.ShadowCurve != null)
                    trimmedCurve = this.ShadowCurve;
                // Only the circle type is accepted, and any other type throws
                // NotImplementedException. A circle-typed curve that is not an ICircle gives 0.0.
                // The radius is returned as stored, without the solver-plane transform.
                if (this.GetCurveType == CurveType.Circle)
                {
                    if (((IHasCurve)trimmedCurve).Curve is ICircle curve)
                        radius = curve.Radius;
                }
                else
                    throw new System.NotImplementedException();

                return radius;
            }
        }
    }
    public class SketchEllipseProxy : SketchCurveProxy, ISketchEllipseProxy
    {
        protected internal SketchEllipseProxy(IEvalContext context, ISketchEllipseProxyDef def)
            : base(context, def)
        {

        }        
        /// <summary>
        /// Wraps this ellipse proxy in a SketchEllipseProxyOcc. The instance must be an
        /// ITransformInstance.
        /// </summary>
        public override
            IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new SketchEllipseProxyOcc((ITransformInstance)instance, this);
        }

        public static ISketchCurveProxy Create(
          IEvalContext context,
          IDatum parentDatum,
          IEvaluation sketchEval,
          bool isReference)
        {
            // Same master-then-occurrence pattern as SketchLineProxy.Create, using an ellipse
            // definition.
            IDatum master = Occurrence.GetMaster<IDatum>(parentDatum);
            ITransformOcc transformOcc = parentDatum as ITransformOcc;
            SketchEllipseProxyDef def = new SketchEllipseProxyDef(master.Definition, parentDatum, sketchEval, isReference);
            ISketchCurveProxy sketchCurveProxy = def.GetEvaluation(context) as ISketchCurveProxy;
            if (transformOcc != null)
                sketchCurveProxy = ((IOccurrence)transformOcc).GetEquivalentOccurrence<ISketchCurveProxy>(sketchCurveProxy);
            return sketchCurveProxy;
        }

        public double MajorRadius
        {
            get
            {
                double majorRadius;
                ITrimmedCurve trimmedCurve = this.TrimmedCurve;
                if (this.ShadowCurve != null)
                    trimmedCurve = this.ShadowCurve;
                // Only the ellipse type is accepted, and others throw. A curve that is not an
                // IEllipse yields 0.0.
                if (this.GetCurveType == CurveType.Ellipse)
                    majorRadius = (((IHasCurve)trimmedCurve).Curve as IEllipse)?.MajorRadius ?? 0.0;
                else
                    throw new System.NotImplementedException();
                return majorRadius;
            }
        }

        public double MinorRadius
        {
            get
            {
                double minorRadius;
                ITrimmedCurve trimmedCurve = this.TrimmedCurve;
                if (this.ShadowCurve != null)
                    trimmedCurve = this.ShadowCurve;
                // Circles are accepted as well as ellipses, but the value is read through
                // IEllipse. A curve that is not an IEllipse therefore yields 0.0.
                switch (this.GetCurveType)
                {
                    case CurveType.Circle:
                    case CurveType.Ellipse:
                        minorRadius = (((IHasCurve)trimmedCurve).Curve as IEllipse)?.MinorRadius ?? 0.0;
                        break;
                    default:
                        throw new System.NotImplementedException();
                }
                return minorRadius;
            }
        }

        public Direction DirX
        {
            get
            {
                Direction direction;
                ITrimmedCurve trimmedCurve = this.TrimmedCurve;
                if (this.ShadowCurve != null)
                    trimmedCurve = this.ShadowCurve;
                // Unlike the base Direction, this axis is returned in sketch space, not mapped
                // into the solver plane. A curve that is not an IEllipse yields Direction.Zero.
                switch (this.GetCurveType)
                {
                    case CurveType.Circle:
                    case CurveType.Ellipse:
                        direction = (((IHasCurve)trimmedCurve).Curve as IEllipse)?.DirX ?? Direction.Zero;
                        break;
                    default:
                        throw new System.NotImplementedException();
                }
                return direction;
            }
        }

        public Direction DirY
        {
            get
            {
                Direction direction;
                ITrimmedCurve trimmedCurve = this.TrimmedCurve;
                if (this.ShadowCurve != null)
                    trimmedCurve = this.ShadowCurve;
                // Same rules as DirX, applied to the Y axis.
                switch (this.GetCurveType)
                {
                    case CurveType.Circle:
                    case CurveType.Ellipse:
                        direction = (((IHasCurve)trimmedCurve).Curve as IEllipse)?.DirY ?? Direction.Zero;
                        break;
                    default:
                        throw new System.NotImplementedException();
                }
                return direction;
            }
        }

    }
    /// <summary>
    /// Spline proxy. The origin and point proxies below derive from it, so they inherit its
    /// control-point and fit-point queries.
    /// </summary>
    public class SketchSplineProxy : SketchCurveProxy, ISketchSplineProxy
    {
        public SketchSplineProxy(IEvalContext context, ISketchSplineProxyDef def) : base(context, def) { }

        /// <summary>
        /// Wraps this spline proxy in a SketchSplineProxyOcc. The instance must be an
        /// ITransformInstance.
        /// </summary>
        public override
           IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchSplineProxyOcc((ITransformInstance)instance, this);
        }

        public static ISketchCurveProxy Create(
            IEvalContext context,
            IDatum parentDatum,
            IEvaluation sketchEval,
            bool isReference)
        {
            // Same master-then-occurrence pattern as SketchLineProxy.Create, using a spline
            // definition.
            IDatum master = Occurrence.GetMaster<IDatum>(parentDatum);
            ITransformOcc transformOcc = parentDatum as ITransformOcc;
            SketchSplineProxyDef def = new SketchSplineProxyDef(master.Definition, parentDatum, sketchEval, isReference);
            ISketchCurveProxy sketchCurveProxy = def.GetEvaluation(context) as ISketchCurveProxy;
            if (transformOcc != null)
                sketchCurveProxy = ((IOccurrence)transformOcc).GetEquivalentOccurrence<ISketchCurveProxy>(sketchCurveProxy);
            return sketchCurveProxy;
        }

        public Point3D ControlPoint(int index)
        {
            Point3D origin = Point3D.Origin;
            ITrimmedCurve trimmedCurve = this.TrimmedCurve;
            if (this.ShadowCurve != null)
                trimmedCurve = this.ShadowCurve;
            // Control point positions come from the spline's NURBS data, and the chosen one is
            // mapped into the solver plane. A curve that is not a spline, or an index outside 0 to
            // Count-1, returns Point3D.Origin unmapped. For example, index 4 on a spline with four
            // control points gives Point3D.Origin.
            if (((IHasCurve)trimmedCurve).Curve is ISpline curve)
            {
                NurbsData nurbsData;
                IList<ControlPoint> controlPoints;
                curve.GetBSplineData().GetNurbsData(out nurbsData, out controlPoints);
                if (index >= 0 && index < controlPoints.Count)
                    origin = this.TransformToDCMPlane * controlPoints[index].Position;
            }
            return origin;
        }

        public Point3D FitPoint(int index)
        {
            Point3D origin = Point3D.Origin;
            ITrimmedCurve trimmedCurve = this.TrimmedCurve;
            if (this.ShadowCurve != null)
                trimmedCurve = this.ShadowCurve;
            // Follows the same bounds and fallback rules as ControlPoint, but indexes the list
            // returned by the spline's GetPoints.
            if (((IHasCurve)trimmedCurve).Curve is ISpline curve)
            {
                IList<Point3D> pointArray = curve.GetPoints();
                if (index >= 0 && index < pointArray.Count)
                    origin = this.TransformToDCMPlane * pointArray[index];
            }
            return origin;
        }

        /// <summary>
        /// Forwarded to the solver helper. It does nothing when the helper is not an
        /// IDCMSplineProxy.
        /// </summary>
        public void ReplaceDefinition(ITrimmedCurve replacementSpline)
        {
            (this.DCMHelper as IDCMSplineProxy)?.ReplaceDefinition(replacementSpline);
        }

        public int GetNumControlPoints()
        {
            // The count comes from the solver helper, not from the curve. It is 0 when the helper
            // is not an IDCMSplineProxy.
            return (this.DCMHelper as IDCMSplineProxy)?.GetNumControlPoints() ?? 0;
        }
    }
    /// <summary>
    /// Origin proxy built on the spline proxy.
    /// </summary>
    public class SketchOriginProxy : SketchSplineProxy, ISketchOriginProxy
    {
        public SketchOriginProxy(IEvalContext context, ISketchOriginProxyDef def) : base(context, def) { }

        public override
           IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchOriginProxyOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Delegates to the three-argument overload below. isReference goes unused there, because
        /// the origin definition is built without such a flag.
        /// </summary>
        public static ISketchCurveProxy Create(
            IEvalContext context,
            IDatum parentDatum,
            IEvaluation sketchEval,
            bool isReference)
        {
            return Create(context, parentDatum, sketchEval);
        }

        public static ISketchCurveProxy Create(
        IEvalContext context,
        IDatum parentDatum,
        IEvaluation sketchEval)
        {
            // Same master-then-occurrence pattern as SketchLineProxy.Create, using an origin
            // definition.
            IDatum master = Occurrence.GetMaster<IDatum>(parentDatum);
            ITransformOcc transformOcc = parentDatum as ITransformOcc;
            SketchOriginProxyDef def = new SketchOriginProxyDef(master.Definition, parentDatum, sketchEval);
            ISketchCurveProxy sketchCurveProxy = def.GetEvaluation(context) as ISketchCurveProxy;
            if (transformOcc != null)
                sketchCurveProxy = ((IOccurrence)transformOcc).GetEquivalentOccurrence<ISketchCurveProxy>(sketchCurveProxy);
            return sketchCurveProxy;
        }
    }
    /// <summary>
    /// Point proxy built on the spline proxy. Its occurrences are SketchPointProxyOcc.
    /// </summary>
    public class SketchPointProxy : SketchSplineProxy, ISketchPointProxy
    {
        public SketchPointProxy(IEvalContext context, ISketchPointProxyDef def) : base(context, def) { }

        public override
            IOccurrence CreateOccurrence(IInstance instance)
        {
            // Wraps this point proxy in a SketchPointProxyOcc. The instance must be an
            // ITransformInstance.
            return new SketchPointProxyOcc((ITransformInstance)instance, this);
        }

        public static ISketchCurveProxy Create(
          IEvalContext context,
          IDatum parentDatum,
          IEvaluation sketchEval,
          bool isReference)
        {
            // Same master-then-occurrence pattern as SketchLineProxy.Create, using a point
            // definition that carries the isReference flag.
            IDatum master = Occurrence.GetMaster<IDatum>(parentDatum);
            ITransformOcc transformOcc = parentDatum as ITransformOcc;
            SketchPointProxyDef def = new SketchPointProxyDef(master.Definition, parentDatum, sketchEval, isReference);
            ISketchCurveProxy sketchCurveProxy = def.GetEvaluation(context) as ISketchCurveProxy;
            if (transformOcc != null)
                sketchCurveProxy = ((IOccurrence)transformOcc).GetEquivalentOccurrence<ISketchCurveProxy>(sketchCurveProxy);
            return sketchCurveProxy;
        }
    }
}
