/*
 * Presents a sketch curve proxy as seen through a transform instance, reading its data from the
 * master proxy. Positions and directions from the master are mapped by TransformToMaster. Radii,
 * the curve type, the reference flag, the DCM helper and the shadow curve are returned unchanged.
 * Writes such as SetShadowCurve and Invert go straight to the master. Related objects, such as the
 * sketch evaluation and the constraint proxies, are mapped to their equivalent occurrences. Each
 * subclass adds shape data and overrides CreateOccurrence so that nested occurrences keep their
 * concrete type.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.DCMSketch;

namespace OblaLio.Sketch
{
    public partial class SketchCurveProxyOcc : TransformOcc, IOccurrence<ISketchCurveProxy>, IOccurrence<IGenericCurveProxy>, ISketchCurveProxy, IGenericCurveProxy
    {
        protected internal SketchCurveProxyOcc(ITransformInstance instance, ISketchCurveProxy original) : base(instance, original) { }

        public IEvaluation SketchEval
        {
            get
            {
                // Maps the master's sketch evaluation into this occurrence's context, so callers
                // get the evaluation as seen through the same instance.
                return this.GetEquivalentOccurrence<IEvaluation>(((ISketchCurveProxy)this.Master).SketchEval);
            }
        }

        public ITrimmedCurve ShadowCurve
        {
            get
            {
                // Returned from the master with no TransformToMaster applied, unlike StartPoint.
                return ((ISketchCurveProxy)this.Master).ShadowCurve;
            }
        }

        /// <summary>
        /// The change is made on the master, not on this occurrence.
        /// </summary>
        public void SetShadowCurve(ITrimmedCurve curveToSet)
        {
            ((ISketchCurveProxy)this.Master).SetShadowCurve(curveToSet);
        }

        IMoniker<IGenericCurveProxy> IGenericCurveProxy.Moniker
        {
            get
            {
                // The moniker is built for this occurrence's context rather than taken from the
                // master.
                return GetMoniker<IGenericCurveProxy>(Context);
            }
        }

        public IDCMSketchCurveProxy DCMHelper
        {
            get
            {
                // The master's DCM helper is returned as is.
                return ((ISCSketchCurveProxy)Master).DCMHelper;
            }
        }

        public IList<ISketchConstraintProxy> ConstraintProxies
        {
            get
            {
                // Each constraint proxy of the master is mapped to its equivalent occurrence along
                // PathToMaster; ToList builds a new list on every call, so edits to it do not
                // reach the master.
                return ((ISketchCurveProxy)Master).ConstraintProxies.Select(p => Occurrence.GetEquivalentOccurrence<ISketchConstraintProxy, IInstance>(PathToMaster, p)).ToList();
            }
        }

        public Matrix TransformToDCMPlane
        {
            get
            {
                // Built from the plane of Parent, which must be an IPlanarEvaluation or the cast
                // throws; GetPointInDCMPlane applies this matrix.
                return DCMSketchCurveProxyHelper.TransformToPlaneXY(((IPlanarEvaluation)Parent).Plane);
            }
        }

        public Point3D StartPoint
        {
            get
            {
                // The master's start point is carried into this occurrence's space by
                // TransformToMaster.
                return TransformToMaster * ((ISCSketchCurveProxy)Master).StartPoint;
            }
        }

        public Point3D EndPoint
        {
            get
            {
                return TransformToMaster * ((ISCSketchCurveProxy)Master).EndPoint;
            }
        }

        public Point3D Origin
        {
            get
            {
                return TransformToMaster * ((ISCSketchCurveProxy)Master).Origin;
            }
        }

        public ITrimmedCurve TrimmedCurve
        {
            get
            {
                // Yields null when SketchEval is null or does not implement IHasCurveProxy.
                return SketchEval as IHasCurveProxy is IHasCurveProxy eval_proxy ? eval_proxy.ProxyTrimmedCurve : null;
            }
        }

        ISketchCurveProxy IOccurrence<ISketchCurveProxy>.Original
        {
            get
            {
                return (ISketchCurveProxy)Original;
            }
        }

        ISketchCurveProxy IOccurrence<ISketchCurveProxy>.Master
        {
            get
            {
                return (ISketchCurveProxy)Master;
            }
        }

        ISketchCurveProxyDef ISketchCurveProxy.Definition
        {
            get
            {
                // Always null through this interface, whatever the master's definition is.
                return null;
            }
        }

        IGenericDCMProxyDef IGenericSCProxy.Definition
        {
            get
            {
                // Also null; the generic interface gets no definition from an occurrence either.
                return null;
            }
        }

        IGenericDCMProxy IGenericSCProxy.DCMHelper
        {
            get
            {
                // Same helper as the public DCMHelper, read from the master through
                // ISketchCurveProxy.
                return ((ISketchCurveProxy)Master).DCMHelper;
            }
        }

        IGenericCurveProxy IOccurrence<IGenericCurveProxy>.Original
        {
            get { return (IGenericCurveProxy)Original; }
        }

        IGenericCurveProxy IOccurrence<IGenericCurveProxy>.Master
        {
            get { return (IGenericCurveProxy)Master; }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passes this as the original, so the new occurrence wraps this one rather than the
            // master directly.
            return new SketchCurveProxyOcc((ITransformInstance)instance, this);
        }

        public Point3D GetPointInDCMPlane(Point3D ptInScPlane)
        {
            // Applies only TransformToDCMPlane; the point is expected in sketch-plane coordinates
            // and is not mapped by TransformToMaster first.
            return TransformToDCMPlane * ptInScPlane;
        }

        // The members below are read from the master as StartPoint, EndPoint and Origin are:
        // positions and directions through TransformToMaster, the rest unchanged.

        public bool IsReference
        {
            get
            {
                return ((ISCSketchCurveProxy)Master).IsReference;
            }
        }

        /// <summary>
        /// Inverts the master, so every occurrence of that master sees the new parameterization.
        /// </summary>
        public void Invert()
        {
            ((ISCSketchCurveProxy)Master).Invert();
        }

        public CurveType GetCurveType
        {
            get
            {
                return ((ISCSketchCurveProxy)Master).GetCurveType;
            }
        }

        public Direction Direction
        {
            get
            {
                return TransformToMaster * ((ISCSketchCurveProxy)Master).Direction;
            }
        }

        public ICurve Curve
        {
            get
            {
                ICurve curve = ((ISCSketchCurveProxy)Master).Curve;
                // A null master curve yields null instead of a call on null; otherwise the curve
                // is transformed by TransformToMaster.
                return curve == null ? null : curve.CreateTransformedCopy(TransformToMaster);
            }
        }

        public double GetParameterFromPoint(double[] pos)
        {
            // pos goes to the master untransformed, so it is read in the master's coordinates and
            // the parameter returned is the master's.
            return ((ISCSketchCurveProxy)Master).GetParameterFromPoint(pos);
        }

        public double[] GetPointFromParameter(double param)
        {
            // The returned point is in master coordinates; unlike StartPoint, it is not mapped by
            // TransformToMaster.
            return ((ISCSketchCurveProxy)Master).GetPointFromParameter(param);
        }
    }
    /// <summary>
    /// Axis occurrence; it adds nothing beyond keeping its own type when nested.
    /// </summary>
    public class SketchAxisProxyOcc : SketchCurveProxyOcc
    {
        protected internal SketchAxisProxyOcc(ITransformInstance instance, ISketchCurveProxy original) : base(instance, original) { }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchAxisProxyOcc((ITransformInstance)instance, this);
        }
    }

    public partial class SketchCircleProxyOcc : SketchCurveProxyOcc, ISketchCircleProxy
    {
        /// <summary>
        /// Circle occurrence; the radius is read from the master without any transform.
        /// </summary>
        protected internal SketchCircleProxyOcc(ITransformInstance instance, ISketchCurveProxy original) : base(instance, original) { }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchCircleProxyOcc((ITransformInstance)instance, this);
       }

        public double Radius
        {
            get
            {
                return ((ISketchCircleProxy)Master).Radius;
            }
        }
    }

    public partial class SketchEllipseProxyOcc : SketchCurveProxyOcc, ISketchEllipseProxy
    {
        protected internal SketchEllipseProxyOcc(ITransformInstance instance, ISketchCurveProxy original) : base(instance, original) { }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchEllipseProxyOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Both radii are read unchanged, while DirX and DirY below are mapped by
        /// TransformToMaster.
        /// </summary>
        public double MajorRadius
        {
            get
            {
                return ((ISketchEllipseProxy)Master).MajorRadius;
            }
        }

        public double MinorRadius
        {
            get
            {
                return ((ISketchEllipseProxy)Master).MinorRadius;
            }
        }

        public Direction DirX
        {
            get
            {
                return TransformToMaster * ((ISketchEllipseProxy)Master).DirX;
            }
        }

        public Direction DirY
        {
            get
            {
                return TransformToMaster * ((ISketchEllipseProxy)Master).DirY;
            }
        }
    }

    /// <summary>
    /// Line occurrence; like the axis, it only keeps its own type when nested.
    /// </summary>
    public class SketchLineProxyOcc : SketchCurveProxyOcc, ISketchLineProxy
    {
        protected internal SketchLineProxyOcc(ITransformInstance instance, ISketchCurveProxy original) : base(instance, original) { }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchLineProxyOcc((ITransformInstance)instance, this);
        }
    }

    public partial class SketchSplineProxyOcc : SketchCurveProxyOcc, ISketchSplineProxy
    {
        protected internal SketchSplineProxyOcc(ITransformInstance instance, ISketchCurveProxy original) : base(instance, original) { }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchSplineProxyOcc((ITransformInstance)instance, this);
        }

        public Point3D ControlPoint(int index)
        {
            // Control and fit points are mapped by TransformToMaster; index is passed through
            // unchecked, so its valid range is the master's.
            return TransformToMaster * ((ISketchSplineProxy)Master).ControlPoint(index);
        }

        public Point3D FitPoint(int index)
        {
            return TransformToMaster * ((ISketchSplineProxy)Master).FitPoint(index);
        }

        public void ReplaceDefinition(ITrimmedCurve replacementSpline)
        {
            // Finds the equivalent occurrence of the master in this context and takes its DCM
            // helper as a spline proxy; any other helper type, or none, gives null.
            var spProxy =  (GetEquivalentOccurrence<ISketchCurveProxy>((ISketchCurveProxy)Master).DCMHelper as IDCMSplineProxy);
            // The replacement is skipped without error when no spline helper was found.
            spProxy?.ReplaceDefinition(replacementSpline);
        }
    }
    /// <summary>
    /// The origin occurrence derives from the spline occurrence, so it also offers ControlPoint,
    /// FitPoint and ReplaceDefinition, matching the origin definition's Spline curve type.
    /// </summary>
    public class SketchOriginProxyOcc : SketchSplineProxyOcc, ISketchOriginProxy
    {
        protected internal SketchOriginProxyOcc(ITransformInstance instance, ISketchCurveProxy original) : base(instance, original) { }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchOriginProxyOcc((ITransformInstance)instance, this);
        }
    }

}
