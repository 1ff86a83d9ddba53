/*
 * Exposes one fragment of a parent sketch curve as a read-only sketch curve evaluation, picked out
 * by a SubSketchCurveIndex. Its geometry is computed on each access from the parent's trimmed
 * composite curve, so it holds no geometry of its own and counts as deleted once that lookup
 * yields null. Appearance, layer, construction, suppression and colour forward to the parent, and
 * the setters throw Error.ReadOnly. Every moniker accessor goes through GetMoniker, which wraps
 * this object in a SubSketchCurveMoniker whatever interface type is asked for. Solver curve
 * proxies come from the DCM data manager singleton.
 */
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    internal class SubSketchCurve : ImplicitEvaluation<ISubSketchCurve>, ISubSketchCurve, ISketchCurve, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISketchCurve>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, ISketchCurveAppearanceBase, IHasLayer, IHasVisibility, IHasColor, IHasLineStyle, IHasLineWeight, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasMasterVisibility, IHasLinkedVisibility, IClip, IHasSuppressState, ISegment, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<ISegment>, ITransformable, IHasIntersectingSiblings, IHasLinkedColor, IHasImplicitEvalIndex<SubSketchCurveIndex>, IHasImplicitEvalIndex
    {
        /// <summary>
        /// Set only in the constructor and returned both as CurveIndex and as ImplicitEvalIndex;
        /// the latter is also exposed as an IComparable.
        /// </summary>
        private SubSketchCurveIndex curveIndex;

        public SubSketchCurve(ISketchCurve parent, SubSketchCurveIndex curveIndex)
            : base(parent)
        {
            this.curveIndex = curveIndex;
        }

        public void ReplaceDefinition(IEvaluation oldDef)
        {
        }

        /// <summary>
        /// The source context is not used, because the moniker is built from this sub-curve alone,
        /// so every interface view and context yields the same kind of moniker.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new SubSketchCurveMoniker<TEvaluation>(this);
        }

        public bool IsDeleted
        {
            // A deleted parent short-circuits, so TrimmedCurve is only computed when the parent is
            // live; on a live parent, a null result from the fragment lookup makes this sub-curve
            // count as deleted.
            get
            {
                if (!((IDeleteStateProvider)Parent).IsDeleted)
                    return TrimmedCurve == null;
                return true;
            }
        }

        /// <summary>
        /// There is no update state of its own, so this updates together with the parent.
        /// </summary>
        public IUpdateState UpdateState => ((IEvaluation)Parent).UpdateState;

        public sealed override IOccurrence CreateOccurrence(IInstance instance) => (IOccurrence)new SubSketchCurveOcc((ITransformInstance)instance, this);

        public SubSketchCurveIndex CurveIndex => curveIndex;

        /// <summary>
        /// The public moniker uses the parent evaluation's context, as do the ISketchCurve,
        /// ISegment and IGeometric views, while the IHasCurveProxy, IHasMoniker and
        /// IBoundedGeometric views use this evaluation's own context.
        /// </summary>
        public IMoniker<ISubSketchCurve> Moniker => GetMoniker<ISubSketchCurve>(((IEvaluation)Parent).Context);

        IMoniker<ISubSketchCurve> ISubSketchCurve.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<ISubSketchCurve>(sourceContext);

        public ISketchCurve Parent => (ISketchCurve)base.Parent;

        public ITrimmedCurve TrimmedCurve
        {
            // Re-evaluated on every call: the parent's trimmed curve is read as an ICompositeCurve
            // and asked for the segment at UntrimmedSegmentIndex and fragment FragmentIndex inside
            // the parent's interval. Because the parent's curve is read each time, edits to the
            // parent show up here without any update step.
            get
            {
                return Parent.TrimmedCurve.GetCurve<ICompositeCurve>().GetTrimmedSegment(Parent.TrimmedCurve.Interval, curveIndex.UntrimmedSegmentIndex, curveIndex.FragmentIndex);
            }
            set => throw Error.ReadOnly;
        }

        public ITrimmedCurve OriginalTrimmedCurve
        {
            // Reading this throws NotSupportedException for this object.
            get => throw Error.NotSupportedException((object)this);
            set => throw Error.ReadOnly;
        }

        public bool IsConstruction
        {
            get => Parent.IsConstruction;
            set => throw Error.ReadOnly;
        }

        public bool IsInfinite
        {
            // Always reports false, whatever the parent's setting.
            get => false;
            set => throw Error.ReadOnly;
        }

        public bool IsPeriodic => TrimmedCurve.IsPeriodic();

        /// <summary>
        /// StartPoint and EndPoint dereference TrimmedCurve directly, so they require a sub-curve
        /// that is not deleted; TryGetTrimmedCurve and TryGetGeometry are the forms that handle
        /// null.
        /// </summary>
        public Point3D StartPoint => TrimmedCurve.StartPoint;

        public Point3D EndPoint => TrimmedCurve.EndPoint;

        public ICurvePoint GetCurvePoint(Point3D point) => (ICurvePoint)null;

        public ICurvePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval) => (ICurvePoint)null;

        public ICollection<ICurvePoint> GetEndPoints() => (ICollection<ICurvePoint>)EmptyCollection<ICurvePoint>.Default;

        /// <summary>
        /// A fragment is not split further, so asking a sub-curve for its own sub-curves gives
        /// null.
        /// </summary>
        public ISubSketchCurve GetSubSketchCurve(SubSketchCurveIndex index) => (ISubSketchCurve)null;

        public ICurveControlPoint GetControlPoint(int index) => (ICurveControlPoint)null;

        public bool IsGeneratedCurve => Parent.IsGeneratedCurve;

        IMoniker<ISketchCurve> ISketchCurve.Moniker => GetMoniker<ISketchCurve>(((IEvaluation)Parent).Context);

        IMoniker<ISketchCurve> ISketchCurve.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<ISketchCurve>(sourceContext);

        ISketchCurveDef ISketchCurve.Definition => (ISketchCurveDef)base.Definition;

        ISketchCurveContainer ISketchCurve.Parent
        {
            get => Parent.Parent;
            // Like the other setters, this one does not move the parent to another container.
            set => throw Error.ReadOnly;
        }

        /// <summary>
        /// Proxies are looked up in the DCM data manager keyed on this sub-curve rather than on the
        /// parent.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum) => DCMDataManagerBase.Instance.GetActiveCurveProxy(datum, (IHasCurveProxy)this);

        public IList<IGenericCurveProxy> CurveProxies => DCMDataManagerBase.Instance.GetAllCurveProxies((IHasCurveProxy)this);

        /// <summary>
        /// Setting goes through the TrimmedCurve setter, so it throws Error.ReadOnly like the other
        /// setters here.
        /// </summary>
        public ITrimmedCurve ProxyTrimmedCurve
        {
            get => TrimmedCurve;
            set => TrimmedCurve = value;
        }

        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker => GetMoniker<IHasCurveProxy>(((IEvaluation) this).Context);

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IHasCurveProxy>(sourceContext);

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker => GetMoniker<IHasCurveProxy>(((IEvaluation)this).Context);

        IMoniker<ISegment> ISegment.Moniker => GetMoniker<ISegment>(((IEvaluation)Parent).Context);

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<ISegment>(sourceContext);

        ISegmentPoint ISegment.GetCurvePoint(Point3D point) => GetCurvePoint(point);

        ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval) => GetCurvePoint(curveEval);

        /// <summary>
        /// Unlike the public GetEndPoints, which returns an empty collection, this ISegment view
        /// throws.
        /// </summary>
        ICollection<ISegmentPoint> ISegment.GetEndPoints() => throw ErrorNotSupported;

        ITrimmedCurve ISketchCurve.TrimmedCurve
        {
            get => TrimmedCurve;
            set => TrimmedCurve = value;
        }

        /// <summary>
        /// Returns false when the fragment lookup gives null, which is the same test IsDeleted
        /// makes for a live parent.
        /// </summary>
        public bool TryGetTrimmedCurve(out ITrimmedCurve trimCurve)
        {
            trimCurve = TrimmedCurve;
            return trimCurve != null;
        }

        IMoniker<IGeometric> IGeometric.Moniker => GetMoniker<IGeometric>(((IEvaluation)Parent).Context);

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IGeometric>(sourceContext);

        public bool IsReversed => false;

        public bool TryGetGeometry(out IGeometry geometry)
        {
            // Returns false on a deleted sub-curve, where TrimmedCurve is null.
            geometry = TrimmedCurve?.Curve;
            return geometry != null;
        }

        /// <summary>
        /// Both casts assume TrimmedCurve is not null and implements IHasGeometry.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry => ((IHasGeometry)TrimmedCurve).GetGeometry<TGeometry>();

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry => ((IHasGeometry)TrimmedCurve).IsGeometry<TGeometry>();

        public Box GetBoundingBox(Matrix transf) => TrimmedCurve.GetBoundingBox(transf);

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IBoundedGeometric>(sourceContext);

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => GetMoniker<IBoundedGeometric>(((IEvaluation)this).Context);

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IBoundedGeometric>(sourceContext);

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => GetMoniker<IBoundedGeometric>(((IEvaluation)this).Context);

        /// <summary>
        /// This is a direct cast: a null TrimmedCurve gives false, but a non-null curve that lacks
        /// the interface throws InvalidCastException instead of returning false.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = (IBoundedSpatialWithExtremePointsAndSpan)TrimmedCurve;
            return boundedGeometry != null;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            // When no bounded geometry is available, the failure path through TryGetHelper.Failed
            // sets the out point, so a deleted sub-curve reports no extreme point instead of
            // throwing.
            return this.TryGetBoundedGeometry(out boundedGeometry) ? BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)boundedGeometry, dir1, dir2, dir3, out extremePoint) : TryGetHelper.Failed<Point3D>(out extremePoint);
        }

        public bool TryGetExtremePoint(
          Direction dir1,
          Direction dir2,
          Direction dir3,
          ModelerBehavior modelerBehavior,
          out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            return this.TryGetBoundedGeometry(out boundedGeometry) ? BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)boundedGeometry, dir1, dir2, dir3, modelerBehavior, out extremePoint) : TryGetHelper.Failed<Point3D>(out extremePoint);
        }

        /// <summary>
        /// Both pass this sub-curve, not the parent, to BoundedGeometricHelper.
        /// </summary>
        public Point3D ProjectPoint(Point3D point) => BoundedGeometricHelper.ProjectPoint((IBoundedGeometric)this, point);

        public bool ContainsPoint(Point3D point) => BoundedGeometricHelper.ContainsPoint((IBoundedGeometric)this, point);

        /// <summary>
        /// Throws, because the geometry is derived from the parent and there is nothing of its own
        /// to transform.
        /// </summary>
        public void Transform(Matrix transform) => throw ErrorNotSupported;

        /// <summary>
        /// These members read the parent's values. Layer, IsLocked, LineStyle and LineWeight are
        /// taken through IHasLayer, while the override and effective values come through
        /// IHasLineStyle and IHasLineWeight.
        /// </summary>
        public bool IsLayerReadOnly => ((IHasLayer)Parent).IsLayerReadOnly;

        public ILayer Layer
        {
            get => ((IHasLayer)Parent).Layer;
            set => throw Error.ReadOnly;
        }

        public bool IsLocked
        {
            get => ((IHasLayer)Parent).IsLocked;
            set => throw Error.ReadOnly;
        }

        public ILineStyle LineStyle
        {
            get => ((IHasLayer)Parent).LineStyle;
            set => throw Error.ReadOnly;
        }

        public LineWeight LineWeight
        {
            get => ((IHasLayer)Parent).LineWeight;
            set => throw Error.ReadOnly;
        }

        public ILineStyle OverrideLineStyle
        {
            get => ((IHasLineStyle)Parent).OverrideLineStyle;
            set => throw Error.ReadOnly;
        }

        public ILineStyle EffectiveLineStyle => ((IHasLineStyle)Parent).EffectiveLineStyle;

        bool IHasLineStyle.IsReadOnly => ((IHasLineStyle)Parent).IsReadOnly;

        public LineWeight OverrideLineWeight
        {
            get => ((IHasLineWeight)Parent).OverrideLineWeight;
            set => throw Error.ReadOnly;
        }

        public LineWeight EffectiveLineWeight => ((IHasLineWeight)Parent).EffectiveLineWeight;

        bool IHasLineWeight.IsReadOnly => ((IHasLineWeight)Parent).IsReadOnly;

        IMoniker<ISketchCurve> IHasMoniker<ISketchCurve>.Moniker => GetMoniker<ISketchCurve>(((IEvaluation)this).Context);

        IMoniker<ISketchCurve> IHasMoniker<ISketchCurve>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<ISketchCurve>(sourceContext);

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => GetMoniker<IGeometric>(((IEvaluation)this).Context);

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IGeometric>(sourceContext);

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker => GetMoniker<ISegment>(((IEvaluation)this).Context);

        public SubSketchCurveIndex ImplicitEvalIndex => curveIndex;

        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<ISegment>(sourceContext);

        public ICollection<IEvaluation> AdditionalVisibilityDeterminants => (ICollection<IEvaluation>)EmptyCollection<IEvaluation>.Default;

        /// <summary>
        /// No master override is kept: the getter always yields null and assignments are dropped.
        /// </summary>
        public bool? MasterOverrideVisibility
        {
            get => new bool?();
            set
            {
            }
        }

        public VisibilityLinkageType LinkedVisibilityType => VisibilityLinkageType.VisibleIsAndOfChange;

        public bool HasSpecialVisibilityParent => false;

        public IHasVisibility SpecialVisibilityParent => (IHasVisibility)null;

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => (IComparable)ImplicitEvalIndex;

        /// <summary>
        /// Colour is determined by the parent sketch curve.
        /// </summary>
        public IHasColor ColorDeterminant => (IHasColor)Parent;

        public bool SetColorOnDeterminant => false;

        /// <summary>
        /// A new table is built on every access from the parent evaluation's ISketchCurve children,
        /// and nothing is cached between calls.
        /// </summary>
        public IIntersectionTable IntersectionTable => (IIntersectionTable)new CurveRelationshipTable(((IEvaluation)Parent).GetChildren<ISketchCurve>());

        public bool CanSuppress => ((IHasSuppressState)Parent).CanSuppress;
    }
}
