/*
 * Wraps a nominal edge and a face control point as occurrences seen through a transform instance.
 * Each wrapper keeps a Master and an Original, and most members either forward to one of them or
 * map the result into this occurrence's space: faces become face occurrences, and edges and points
 * are placed with TransformFromMaster. Monikers are always built by GetMoniker, either from the
 * occurrence's own Context or from a caller-supplied source context. CreateOccurrence lets an
 * occurrence be wrapped again by a further instance, so placements can nest.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio
{
    public class NominalEdgeOcc : DesignEdgeOcc, INominalEdgeOcc
    {
        /// <summary>
        /// Colour overrides are not kept per occurrence: every query and update goes to the master
        /// edge, so all occurrences of one master share its override.
        /// </summary>
        IHasColor IHasParentColorOverride.Parent => Parent;
        bool IHasParentColorOverride.CanOverrideColor => ((IHasParentColorOverride)Master).CanOverrideColor;
        Color? IHasParentColorOverride.GetOverrideColor(IHasVisualOverride hasVisualOverride) => ((IHasParentColorOverride)Master).GetOverrideColor(hasVisualOverride);
        void IHasParentColorOverride.UpdateOverrideColor(Color edgeColor, Color bodyColor, IHasVisualOverride hasVisualOverride)
        {
            ((IHasParentColorOverride)Master).UpdateOverrideColor(edgeColor, bodyColor, hasVisualOverride);
        }

        /// <summary>
        /// Reads the original edge's location and maps each of its six neighbouring faces into this
        /// occurrence's context, keeping the convexity unchanged. If the original has no location,
        /// null is returned rather than an empty location.
        /// </summary>
        public EdgeLocation GetLocation()
        {
            EdgeLocation edgeLocation = Original.GetLocation();
            if (edgeLocation == null)
                return null;
            return EdgeLocation.Create(
                   GetOccurrence<INominalFace>(edgeLocation.Left),
                   GetOccurrence<INominalFace>(edgeLocation.LeftNext),
                   GetOccurrence<INominalFace>(edgeLocation.LeftPrev),
                   GetOccurrence<INominalFace>(edgeLocation.Right),
                   GetOccurrence<INominalFace>(edgeLocation.RightNext),
                   GetOccurrence<INominalFace>(edgeLocation.RightPrev),
                   edgeLocation.Convexity);
        }
        /// <summary>
        /// The faces come from the original edge and are mapped to their occurrences in this
        /// context, not returned as the original faces.
        /// </summary>
        public ICollection<INominalFace> Faces => GetOccurrences<INominalFace>(Original.Faces);
        public void HandleReversed(EdgeLocation oldEdgeLocation)
        {
            throw Error.NotImplementedException(this);
        }
        public IEdge ModelerEdge
        {
            get
            {
                // A non-identity placement wraps the master's modeler edge in a TransformedEdge,
                // so callers get placed geometry; for example, an instance moved by a translation
                // gets a wrapper. An identity placement hands back the master's own edge with no
                // wrapper.
                if (TransformFromMaster != Matrix.Identity)
                {
                    var transformedEdge = (IEdge)new TransformedEdge(((IDesignEdge)Master).ModelerEdge, TransformFromMaster);
                    return transformedEdge;
                }
                else
                {
                    return ((IDesignEdge)Master).ModelerEdge;
                }
            }
        }
        public NominalEdgeOcc(ITransformInstance instance, INominalEdge original) : base(instance, original) { }
        public new INominalEdge Original => (INominalEdge)base.Original;
        public INominalEdge Master => (INominalEdge)base.Master;
        /// <summary>
        /// The master's edge: its modeler edge is the master body's own (ModelerEdge gives it placed).
        /// </summary>
        public IDesignEdge DesignEdge => Master;
        /// <summary>
        /// Unlike Moniker, this resolves against the caller's source context instead of the
        /// occurrence's own Context.
        /// </summary>
        public IMoniker<INominalEdge> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<INominalEdge>(sourceContext);
        public IMoniker<INominalEdge> Moniker => GetMoniker<INominalEdge>(Context);
        public new INominalEdgeDef Definition => (INominalEdgeDef)base.Definition;
        /// <summary>
        /// The parent is the body occurrence that holds this edge, and it can only be read:
        /// assigning it always throws.
        /// </summary>
        public new INominalBody Parent { get { return (INominalBody)base.Parent; } set { throw ErrorNotSupported; } }
        /// <summary>
        /// The new occurrence's original is this occurrence, which is how nested placements chain.
        /// The instance must be an ITransformInstance, or the cast throws InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new NominalEdgeOcc((ITransformInstance)instance, this);
        }
        /// <summary>
        /// The lookup is keyed by the datum together with this occurrence, so different occurrences
        /// of one master can have different active proxies.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            return DCMDataManagerBase.Instance.GetActiveCurveProxy(datum, this);
        }
        public IList<IGenericCurveProxy> CurveProxies
        {
            get
            {
                return DCMDataManagerBase.Instance.GetAllCurveProxies(this);
            }
        }
        /// <summary>
        /// Reading gives the base TrimmedCurve of this occurrence; assigning always throws.
        /// </summary>
        public ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                return TrimmedCurve;
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        /// <summary>
        /// The IHasCurveProxy monikers follow the same rule: the own Context is used unless a
        /// source context is passed.
        /// </summary>
        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker => GetMoniker<IHasCurveProxy>(Context);
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IHasCurveProxy>(sourceContext); }
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker => GetMoniker<IHasCurveProxy>(Context);
        IHasCurveProxy IOccurrence<IHasCurveProxy>.Original => Original;
        IHasCurveProxy IOccurrence<IHasCurveProxy>.Master => Master;
    }

    /// <summary>
    /// Occurrence of a control point on a face. It holds no data of its own: position and indices
    /// are derived from the master on each call.
    /// </summary>
    internal class FaceControlPointOcc : TransformOcc, IFaceControlPointOcc
    {
        public FaceControlPointOcc(ITransformInstance instance, IFaceControlPoint original) : base(instance, original) { }
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new FaceControlPointOcc((ITransformInstance)instance, this);
        }
        IFaceControlPoint IOccurrence<IFaceControlPoint>.Original => Original;
        IGeometric IGeometricOcc.Master => Master;
        IGeometric IGeometricOcc.Original => Original;
        IGeometric IOccurrence<IGeometric>.Master => Master;
        IGeometric IOccurrence<IGeometric>.Original => Original;
        public new IFaceControlPoint Master => (IFaceControlPoint)base.Master;
        public new IFaceControlPoint Original => (IFaceControlPoint)base.Original;
        IControlPoint IControlPointOcc.Master => Master;
        IControlPoint IControlPointOcc.Original => Original;
        IControlPoint IOccurrence<IControlPoint>.Master => Master;
        IControlPoint IOccurrence<IControlPoint>.Original => Original;
        IFaceControlPoint IOccurrence<IFaceControlPoint>.Master => Master;
        /// <summary>
        /// The master's point is placed by TransformFromMaster. For example, a translation by
        /// (1,0,0) maps the point (2,3,4) to (3,3,4).
        /// </summary>
        public Point3D Point => TransformFromMaster * ((IControlPoint)Master).Point;
        public IMoniker<IFaceControlPoint> Moniker { get { return GetMoniker<IFaceControlPoint>(Context); } }
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IGeometric>(sourceContext); }
        /// <summary>
        /// Occurrences of control points are never reported as reversed.
        /// </summary>
        public bool IsReversed { get { return false; } }
        /// <summary>
        /// This always succeeds, wrapping the already transformed point in a new PointGeometryCurve
        /// on each call.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = new PointGeometryCurve(Point);
            return true;
        }
        /// <summary>
        /// The as cast gives null when TGeometry is not compatible with the point geometry built
        /// above.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry temp;
            if (TryGetGeometry(out temp))
                return temp as TGeometry;
            return null;
        }
        /// <summary>
        /// This asks the master's geometry about the type, not the PointGeometryCurve that
        /// GetGeometry builds.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry => ((IGeometric)Master).IsGeometry<TGeometry>();
        IMoniker<IGeometric> IGeometric.Moniker => GetMoniker<IGeometric>(Context);
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IGeometric>(sourceContext); }
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => GetMoniker<IGeometric>(Context);
        public IMoniker<IFaceControlPoint> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IFaceControlPoint>(sourceContext); }
        /// <summary>
        /// The grid indices come straight from the master; the placement does not change them.
        /// </summary>
        public Pair<int, int> AbsoluteIndex { get { return Master.AbsoluteIndex; } }
        public Pair<int, int> RelativeIndex { get { return Master.RelativeIndex; } }
        public new INominalFace Parent { get { return (INominalFace)base.Parent; } }
        IMoniker<IControlPoint> IControlPoint.Moniker { get { return this.GetMoniker<IControlPoint>(Context); } }
        IMoniker<IFaceControlPoint> IHasMoniker<IFaceControlPoint>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetTargetMoniker(sourceContext); }
        IMoniker<IFaceControlPoint> IHasMoniker<IFaceControlPoint>.Moniker { get { return this.Moniker; } }
        IMoniker<IControlPoint> IControlPoint.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IControlPoint>(sourceContext); }
        IMoniker<IControlPoint> IHasMoniker<IControlPoint>.Moniker { get { return this.GetMoniker<IControlPoint>(Context); } }
        IMoniker<IControlPoint> IHasMoniker<IControlPoint>.GetTargetMoniker(IEvalContext sourceContext) { return this.GetMoniker<IControlPoint>(sourceContext); }
        public Pair<int, int> ImplicitEvalIndex { get { return Master.ImplicitEvalIndex; } }
        /// <summary>
        /// The pair is passed on boxed as IComparable, so the ordering is the one Pair itself
        /// implements.
        /// </summary>
        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => ImplicitEvalIndex;
    }
}
