/*
 * Serves as the base for sketch curves that have no ISketchCurveDef and take their geometry from
 * the abstract TrimmedCurve. The geometric queries (end points, bounds, extreme points, geometry
 * casts) go through that curve. Two child caches hold the curve points and control points;
 * GetChildren joins them by requested type, and subclasses call InvalidateChildCache when the
 * curve changes. The many explicit moniker members all go to GetMoniker<T>, with Context or the
 * given sourceContext. Layer questions go to the nearest IHasLayer parent, and most style,
 * visibility and editing members are fixed values or setters that do nothing.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Sketch
{
    public abstract class ImplicitSketchCurveBase : ImplicitEvaluation<ISketchCurve>, ISketchCurve
    {
        /// <summary>
        /// Holds the ICurvePoint children that the curve-point queries scan; it is built from this
        /// curve.
        /// </summary>
        private readonly CurvePointChildCacheImplicit curvePointCache;
        /// <summary>
        /// Holds the ICurveControlPoint children; GetControlPoint scans its PossibleChildren, not
        /// its Children.
        /// </summary>
        private readonly ControlPointChildCacheImplicit controlPointChildCache;
        protected ImplicitSketchCurveBase(IEvaluation parent)
            : base(parent)
        {
            curvePointCache = new CurvePointChildCacheImplicit(this);
            controlPointChildCache = new ControlPointChildCacheImplicit(this);
        }
        /// <summary>
        /// Both caches are cleared together so that point and control-point children never disagree
        /// about which curve they belong to. SectionCurve calls this when a new curve has a
        /// different interval or geometry.
        /// </summary>
        protected void InvalidateChildCache()
        {
            curvePointCache.Invalidate();
            controlPointChildCache.Invalidate();
        }
        #region ISketchCurve Members

        public abstract ITrimmedCurve TrimmedCurve { get; set; }

        public abstract bool IsGeneratedCurve { get; }

        #endregion

        #region ISketchCurve Members

        /// <summary>
        /// The old definition is ignored, because an implicit curve has no definition to replace.
        /// </summary>
        public void ReplaceDefinition(IEvaluation oldDef)
        {
        }

        #endregion

        /// <summary>
        /// Builds a list over the cached child arrays whose element type fits TChild. TChild =
        /// ICurvePoint adds the curve-point array; TChild = object passes both tests and adds both
        /// arrays. A type that neither child type converts to adds nothing and gives an empty
        /// compound list. The (TChild[])(object) casts depend on array covariance from the cached
        /// array types.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            TChild[][] childLists = new TChild[0][];
            if (typeof(TChild).IsAssignableFrom(typeof(ICurvePoint)))
                childLists = ArrayHelper.AppendOrCreate<TChild[]>(childLists, new TChild[][] { (TChild[])(object)curvePointCache.Children });
            if (typeof(TChild).IsAssignableFrom(typeof(ICurveControlPoint)))
                childLists = ArrayHelper.AppendOrCreate<TChild[]>(childLists, new TChild[][] { (TChild[])(object)controlPointChildCache.Children });
            IList<TChild>[] lists = childLists;
            return CompoundList<TChild>.Create(lists);
        }

        #region ISketchCurve Members

        /// <summary>
        /// This is the null-checked way to read TrimmedCurve; StartPoint, EndPoint and the bounding
        /// box dereference it directly.
        /// </summary>
        public bool TryGetTrimmedCurve(out ITrimmedCurve trimCurve)
        {
            trimCurve = TrimmedCurve;
            return trimCurve != null;
        }

        /// <summary>
        /// The getter always returns null and the setter throws.
        /// </summary>
        public ITrimmedCurve OriginalTrimmedCurve
        {
            get { return null; }
            set { throw Error.NotImplementedException(this); }
        }

        /// <summary>
        /// The setters here and on IsInfinite discard the value, so both properties always read
        /// false.
        /// </summary>
        public bool IsConstruction
        {
            get { return false; }
            set { }
        }
        public bool IsInfinite
        {
            get { return false; }
            set { }
        }

        public bool IsPeriodic
        {
            get { return OblaLio.Geometry.TrimmedCurve.IsPeriodic(TrimmedCurve); }
        }

        /// <summary>
        /// StartPoint and EndPoint need a non-null TrimmedCurve, because both dereference it.
        /// </summary>
        public Point3D StartPoint
        {
            get { return TrimmedCurve.StartPoint; }
        }

        public Point3D EndPoint
        {
            get { return TrimmedCurve.EndPoint; }
        }

        /// <summary>
        /// Scans the cached curve points in order and returns the first one whose Point equals the
        /// argument with Point3D ==. It returns null when no child matches.
        /// </summary>
        public ICurvePoint GetCurvePoint(Point3D point)
        {
            foreach (ICurvePoint child in GetChildren<ICurvePoint>())
            {
                if (child.Point == point)
                    return child;
            }

            return null;
        }

        /// <summary>
        /// Returns null unless the evaluation is valid for the current TrimmedCurve and is fixed.
        /// It then returns the first cached curve point whose evaluation has the same position as
        /// the evaluation's data.
        /// </summary>
        public ICurvePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            if (!curveEval.IsValidFor(TrimmedCurve))
                return null;

            if (!curveEval.IsFixed)
                return null;

            ITrimmedCurveEvaluationData curveData = curveEval.GetEvaluationData();
            foreach (ICurvePoint child in GetChildren<ICurvePoint>())
            {
                if (child.Evaluation.EqualPosition(curveData))
                    return child;
            }
            return null;
        }

        /// <summary>
        /// A periodic curve has no ends, so it gets an empty collection. Otherwise the array always
        /// has two slots: slot 0 comes from EndPoint(curve, true) and slot 1 from EndPoint(curve,
        /// false). A slot is null when no cached curve point matches that end.
        /// </summary>
        public ICollection<ICurvePoint> GetEndPoints()
        {
            if (IsPeriodic)
                return EmptyCollection<ICurvePoint>.Default;

            ICurvePoint[] endPoints = new ICurvePoint[2];
            endPoints[0] = GetCurvePoint(new EndPoint(TrimmedCurve, true));
            endPoints[1] = GetCurvePoint(new EndPoint(TrimmedCurve, false));
            return endPoints;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public ISubSketchCurve GetSubSketchCurve(SubSketchCurveIndex index)
        {
            return null;
        }

        /// <summary>
        /// Searches the control-point cache's PossibleChildren for a matching Index and returns
        /// null if none matches.
        /// </summary>
        public ICurveControlPoint GetControlPoint(int index)
        {
            foreach (ICurveControlPoint child in controlPointChildCache.PossibleChildren)
            {
                if (child.Index == index)
                    return child;
            }

            return null;
        }

        public IMoniker<ISketchCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISketchCurve>(sourceContext);
        }

        public IMoniker<ISketchCurve> Moniker
        {
            get { return GetMoniker<ISketchCurve>(Context); }
        }

        public ISketchCurveDef Definition
        {
            get { return null; }
        }

        /// <summary>
        /// This hides the base Parent and casts it to ISketchCurveContainer, so the parent must
        /// implement that interface. The setter does nothing.
        /// </summary>
        public new ISketchCurveContainer Parent
        {
            get { return (ISketchCurveContainer)base.Parent; }
            set { }
        }

        /// <summary>
        /// DCMDataManagerBase.Instance resolves both the proxy for one datum and the list of all
        /// proxies for this curve.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            return DCMDataManagerBase.Instance.GetActiveCurveProxy(datum, this);
        }

        public IList<IGenericCurveProxy> CurveProxies
        {
            get { return DCMDataManagerBase.Instance.GetAllCurveProxies(this); }
        }

        /// <summary>
        /// This forwards to TrimmedCurve in both directions, so a subclass whose TrimmedCurve
        /// setter throws also throws here unless it overrides this property.
        /// </summary>
        public virtual ITrimmedCurve ProxyTrimmedCurve
        {
            get { return TrimmedCurve; }
            set { TrimmedCurve = value; }
        }

        #endregion

        #region IHasCurveProxy Members

        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(
            IEvalContext sourceContext)
        {
            return GetMoniker<IHasCurveProxy>(sourceContext);
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }
        #endregion

        #region INestedCurveGeometry Members

        /// <summary>
        /// Each of the three ISegment members goes to the matching public method. End points are
        /// wrapped in a CollectionConverter rather than copied.
        /// </summary>
        ISegmentPoint ISegment.GetCurvePoint(Point3D point)
        {
            return GetCurvePoint(point);
        }

        ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return GetCurvePoint(curveEval);
        }

        ICollection<ISegmentPoint> ISegment.GetEndPoints()
        {
            return new CollectionConverter<ICurvePoint, ISegmentPoint>(GetEndPoints());
        }

        #endregion

        #region ITransformable Members

        public void Transform(Matrix trans)
        {
            throw Error.NotImplementedException(this);
        }

        #endregion

        #region INestedCurveGeometry Members
        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker
        {
            get { return base.GetMoniker<ISegment>(Context); }
        }

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> ISegment.Moniker
        {
            get { return base.GetMoniker<ISegment>(Context); }
        }

        #endregion

        #region IBounded Members

        /// <summary>
        /// The box comes straight from TrimmedCurve under the given matrix.
        /// </summary>
        Box IBounded.GetBoundingBox(Matrix trans)
        {
            return TrimmedCurve.GetBoundingBox(trans);
        }

        #endregion

        #region IGeometry Members

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return base.GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return base.GetMoniker<IGeometric>(Context); }
        }

        /// <summary>
        /// The geometry is the Curve of the current TrimmedCurve; it succeeds only when that curve
        /// is non-null.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = TrimmedCurve.Curve;
            return geometry != null;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return TrimmedCurve.GetGeometry<TGeometry>();
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return TrimmedCurve.IsGeometry<TGeometry>();
        }

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool IsReversed
        {
            get { return false; }
        }

        #endregion

        #region IBoundedGeometric Members

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(
            IEvalContext sourceContext)
        {
            return base.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return base.GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return base.GetMoniker<IBoundedGeometric>(Context); }
        }

        /// <summary>
        /// The trimmed curve itself serves as the bounded geometry, so the result is false only
        /// when TrimmedCurve is null.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = TrimmedCurve;
            return boundedGeometry != null;
        }

        /// <summary>
        /// When there is no bounded geometry, TryGetHelper.Failed sets the output and returns the
        /// failure. Otherwise BoundedSpatialHelper does the search; the overload below differs only
        /// by passing modelerBehavior.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            if (!TryGetBoundedGeometry(out boundedGeometry))
                return TryGetHelper.Failed<Point3D>(out extremePoint);

            return BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, dir1, dir2, dir3,
                out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3,
            ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            if (!TryGetBoundedGeometry(out boundedGeometry))
                return TryGetHelper.Failed<Point3D>(out extremePoint);

            return BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, dir1, dir2, dir3,
                modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// ProjectPoint and ContainsPoint hand this whole curve to BoundedGeometricHelper.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return BoundedGeometricHelper.ProjectPoint(this, point);
        }

        public bool ContainsPoint(Point3D point)
        {
            return BoundedGeometricHelper.ContainsPoint(this, point);
        }

        #endregion

        #region IHasMasterVisibility Members

        /// <summary>
        /// No other evaluation affects visibility, and MasterOverrideVisibility is always null; its
        /// setter does nothing.
        /// </summary>
        public ICollection<IEvaluation> AdditionalVisibilityDeterminants
        {
            get { return EmptyCollection<IEvaluation>.Default; }
        }

        public bool? MasterOverrideVisibility
        {
            get { return null; }
            set { }
        }

        #endregion

        #region IHasLinkedVisibility Members

        /// <summary>
        /// Visibility is always linked to the parent's appearance, and there is never a special
        /// visibility parent.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get { return VisibilityLinkageType.ParentAppearance; }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return false; }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get { return null; }
        }

        #endregion

        #region IHasLayer Members
        /// <summary>
        /// This is read-only only when the nearest IHasLayer ancestor says so; with no such
        /// ancestor it is false.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                IHasLayer parent = GetParent<IHasLayer>();
                if (parent == null)
                    return false;
                return parent.IsLayerReadOnly;
            }
        }

        /// <summary>
        /// The curve has no layer of its own. Reads and writes go to the nearest IHasLayer
        /// ancestor; with no ancestor a read gives null and a write does nothing.
        /// </summary>
        ILayer IHasLayer.Layer
        {
            get
            {
                IHasLayer parent = GetParent<IHasLayer>();
                if (parent == null)
                    return null;
                return parent.Layer;
            }
            set
            {
                IHasLayer parent = GetParent<IHasLayer>();
                if (parent != null)
                    parent.Layer = value;
            }
        }

        /// <summary>
        /// Locking, line style and line weight on IHasLayer are fixed values, and their setters do
        /// nothing.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get { return false; }
            set { }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set { }
        }

        LineWeight IHasLayer.LineWeight
        {
            get { return LineWeight.None; }
            set { }
        }

        #endregion

        #region IHasLineStyle Members

        /// <summary>
        /// The IHasLineStyle and IHasLineWeight members report read-only, with null style and
        /// LineWeight.None, and their setters do nothing.
        /// </summary>
        ILineStyle IHasLineStyle.OverrideLineStyle
        {
            get { return null; }
            set { }
        }

        ILineStyle IHasLineStyle.EffectiveLineStyle
        {
            get { return null; }
        }

        bool IHasLineStyle.IsReadOnly
        {
            get { return true; }
        }

        #endregion

        #region IHasLineWeight Members

        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get { return LineWeight.None; }
            set { }
        }

        LineWeight IHasLineWeight.EffectiveLineWeight
        {
            get { return LineWeight.None; }
        }

        bool IHasLineWeight.IsReadOnly
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// These subclasses of the child caches are bound to this curve.
        /// </summary>
        private class CurvePointChildCacheImplicit : CurvePointChildCache
        {
            public CurvePointChildCacheImplicit(ISketchCurve parent)
                : base(parent)
            {
            }

            /// <summary>
            /// Reading parent.TrimmedCurve runs the curve's getter before the cache checks its
            /// parent. In SectionCurve that getter refreshes the stored curve and may invalidate
            /// both caches.
            /// </summary>
            protected override void CheckUpdateParent(ISketchCurve parent)
            {
                ITrimmedCurve exTrimmedCurve = parent.TrimmedCurve;
            }
        }

        private class ControlPointChildCacheImplicit : ControlPointChildCache
        {
            public ControlPointChildCacheImplicit(ISketchCurve parent)
                : base(parent)
            {
            }

            /// <summary>
            /// This is the same getter read as in the curve-point cache, for the control-point
            /// cache.
            /// </summary>
            protected override void CheckUpdateParent(ISketchCurve parent)
            {
                ITrimmedCurve exTrimmedCurve = parent.TrimmedCurve;
            }
        }

        #region IHasSuppressState Members

        /// <summary>
        /// Always reports false.
        /// </summary>
        public bool CanSuppress
        {
            get { return false; }
        }

        #endregion

        #region IDeletable Members

        /// <summary>
        /// Deleting does nothing; SectionCurve gets its deleted state from the face and the parent
        /// sketch instead.
        /// </summary>
        public override void Delete()
        { }

        #endregion

        #region IIntersectionProvider Members

        /// <summary>
        /// A new CurveRelationshipTable is built from all of the parent's SketchCurves on every
        /// read, so callers should keep the result rather than read the property again.
        /// </summary>
        public IIntersectionTable IntersectionTable
        {
            get { return new CurveRelationshipTable(Parent.SketchCurves); }
        }

        #endregion
    }


}
