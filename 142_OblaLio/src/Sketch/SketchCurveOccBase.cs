/*
 * Presents a sketch curve as seen through a transform instance, holding no fields of its own and
 * reading and writing the master curve. Geometry read from Master is mapped into this occurrence's
 * space with TransformFromMaster, and values written back are mapped with its inverse so Master
 * keeps them in its own space. Points, control points and sub-curves are looked up on Original and
 * then wrapped with GetOccurrence, so callers get objects belonging to this occurrence rather than
 * to the master. The many explicit interface members send each interface's Moniker and
 * GetTargetMoniker to GetMoniker with the matching type argument. Curve proxies are fetched from
 * the DCMDataManagerBase singleton, keyed on this occurrence.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Abstract base for sketch curve occurrences; concrete subclasses inherit the master
    /// delegation and space mapping defined here.
    /// </summary>
    public abstract class SketchCurveOccBase : SketchCurveAppearanceBaseOcc,
        ISketchCurveOcc
    {
        #region Constructors

        /// <summary>
        /// Hands the owning instance and the original curve to the base occurrence, which supplies
        /// Master, Original, Context and TransformFromMaster.
        /// </summary>
        protected SketchCurveOccBase(ITransformInstance instance, ISketchCurve original)
            : base(instance, original)
        {
        }

        #endregion

        #region IEvaluationBaseOcc

        /// <summary>
        /// Returns the master's collection itself, so the occurrence has no visibility determinants
        /// of its own.
        /// </summary>
        public ICollection<IEvaluation> AdditionalVisibilityDeterminants
        {
            get
            {
                return Master.AdditionalVisibilityDeterminants;
            }
        }
        #endregion

        #region ISketchCurveOcc Member

        /// <summary>
        /// Hides the base property with the sketch curve type; the cast throws InvalidCastException
        /// if the base original is not an ISketchCurve.
        /// </summary>
        public new ISketchCurve Original
        {
            get
            {
                return (ISketchCurve)base.Original;
            }
        }

        /// <summary>
        /// Same narrowing as Original, applied to the master curve.
        /// </summary>
        public new ISketchCurve Master
        {
            get
            {
                return (ISketchCurve)base.Master;
            }
        }

        /// <summary>
        /// The explicit layer-occurrence members return the same objects as the typed Master and
        /// Original properties.
        /// </summary>
        IHasLayer IOccurrence<IHasLayer>.Master
        {
            get
            {
                return this.Master;
            }
        }

        IHasLayer IOccurrence<IHasLayer>.Original
        {
            get
            {
                return this.Original;
            }
        }

        /// <summary>
        /// Builds the moniker relative to the given context, whereas Moniker below always uses this
        /// occurrence's own Context.
        /// </summary>
        public IMoniker<ISketchCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISketchCurve>(sourceContext);
        }

        public IMoniker<ISketchCurve> Moniker
        {
            get { return this.GetMoniker<ISketchCurve>(this.Context); }
        }

        public ISketchCurveDef Definition
        {
            get { return (ISketchCurveDef)base.Definition; }
        }

        /// <summary>
        /// For an occurrence that is also an ISubSketchCurve, the container is two levels up, so
        /// the getter skips the immediate parent; other curves return the immediate parent.
        /// </summary>
        public ISketchCurveContainer Parent
        {
            get
            {
                if (this is ISubSketchCurve)
                    return (ISketchCurveContainer)base.Parent.Parent;
                return (ISketchCurveContainer)base.Parent;
            }
            // The setter always assigns the immediate parent and casts the container to
            // IEvaluation, with no separate case for sub-curves.
            set { base.Parent = (IEvaluation)value; }
        }

        #endregion

        #region IHasCurveProxyOcc Member

        /// <summary>
        /// Asks the data manager for the proxy that is active for this occurrence on the given
        /// datum.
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
        /// Reading gives the same transformed curve as TrimmedCurve; writing throws
        /// NotSupportedException, so changes have to go through the TrimmedCurve setter.
        /// </summary>
        public ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                return this.TrimmedCurve;
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        #endregion

        #region IHasCurveProxy Members

        /// <summary>
        /// Each interface's moniker members differ only in the type argument passed to GetMoniker,
        /// keeping the typed monikers consistent across interfaces.
        /// </summary>
        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get { return this.GetMoniker<IHasCurveProxy>(this.Context); }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IHasCurveProxy>(sourceContext);
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get { return this.GetMoniker<IHasCurveProxy>(this.Context); }
        }

        #endregion

        #region ICurveControlPoint Member

        /// <summary>
        /// The control point comes from Original and is then wrapped as an occurrence of this
        /// instance.
        /// </summary>
        public ICurveControlPoint GetControlPoint(int index)
        {
            return GetOccurrence<ICurveControlPoint>(Original.GetControlPoint(index));
        }

        #endregion

        #region ISegment Members

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> ISegment.Moniker
        {
            get { return this.GetMoniker<ISegment>(this.Context); }
        }

        #endregion

        #region IGeometric Members

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return this.GetMoniker<IGeometric>(this.Context); }
        }

        #endregion

        #region IBounded Members

        /// <summary>
        /// The caller's matrix is applied after TransformFromMaster, so the master box is first
        /// moved into occurrence space and then by trans. With TransformFromMaster translating by
        /// (10,0,0) and trans the identity, a master box spanning x 0..1 comes back spanning x
        /// 10..11.
        /// </summary>
        Box OblaLio.Geometry.IBounded.GetBoundingBox(OblaLio.Geometry.Matrix trans)
        {
            return ((OblaLio.Geometry.IBounded)Master).GetBoundingBox(trans * TransformFromMaster);
        }

        #endregion

        #region IHasMoniker<IGeometric> Members

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return this.GetMoniker<IGeometric>(this.Context); }
        }
        #endregion

        #region IHasMoniker<ISegment> Members

        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker
        {
            get { return this.GetMoniker<ISegment>(this.Context); }
        }

        #endregion

        #region IOccurrence<ISegment> Members

        ISegment IOccurrence<ISegment>.Original
        {
            get { return Original; }
        }

        ISegment IOccurrence<ISegment>.Master
        {
            get { return Master; }
        }

        #endregion

        #region IOccurrence<IGeometric> Members

        IGeometric IOccurrence<IGeometric>.Original
        {
            get { return Original; }
        }

        IGeometric IOccurrence<IGeometric>.Master
        {
            get { return Master; }
        }

        #endregion

        #region IHasMoniker<IBoundedGeometric> Members

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(this.Context); }
        }

        #endregion

        #region IBoundedGeometric Members

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(this.Context); }
        }

        /// <summary>
        /// Uses the transformed TrimmedCurve and reports false when it is null.
        /// </summary>
        bool IBoundedGeometric.TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = this.TrimmedCurve;
            return boundedGeometry != null;
        }

        /// <summary>
        /// Both extreme-point overloads, as well as ProjectPoint and ContainsPoint, defer to
        /// BoundedGeometricHelper with this occurrence, so they work on occurrence-space geometry.
        /// </summary>
        bool OblaLio.Geometry.IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, out extremePoint);
        }

        bool OblaLio.Geometry.IHasExtremePoints.TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            return BoundedGeometricHelper.TryGetExtremePoint(this, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        public Point3D ProjectPoint(Point3D point)
        {
            return BoundedGeometricHelper.ProjectPoint(this, point);
        }

        public bool ContainsPoint(Point3D point)
        {
            return BoundedGeometricHelper.ContainsPoint(this, point);
        }

        #endregion

        #region IOccurrence<IBoundedGeometric> Members

        IBoundedGeometric IOccurrence<IBoundedGeometric>.Original
        {
            get { return Original; }
        }

        IBoundedGeometric IOccurrence<IBoundedGeometric>.Master
        {
            get { return Master; }
        }

        #endregion

        #region IOccurrence<IHasCurveProxy> Members

        IHasCurveProxy IOccurrence<IHasCurveProxy>.Original
        {
            get { return Original; }
        }

        IHasCurveProxy IOccurrence<IHasCurveProxy>.Master
        {
            get { return Master; }
        }

        #endregion

        /// <summary>
        /// The getter maps the master's curve into occurrence space; the setter maps the given
        /// curve back with the inverse, so a value set and then read comes out in the same space it
        /// went in.
        /// </summary>
        public ITrimmedCurve TrimmedCurve
        {
            get { return OblaLio.Geometry.TrimmedCurve.Create(Master.TrimmedCurve, TransformFromMaster); }
            set { Master.TrimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(value, TransformFromMaster.Inverse); }
        }

        // Summary:
        //      Modifies trimCurve to be the trimmed curve if this is a curve
        //      - Returns true if this is a curve and false otherwise
        //      For non-curve sketch objects, this function always returns false
        //      and sets trimCurve to null
        public bool TryGetTrimmedCurve(out ITrimmedCurve trimCurve)
        {
            // Null from TrimmedCurve is turned into a false result.
            trimCurve = this.TrimmedCurve;
            return trimCurve != null;
        }

        public ITrimmedCurve OriginalTrimmedCurve
        {
            get 
            {
                // Returns null when the master has no original trimmed curve, and only transforms
                // one that exists.
                if (Master.OriginalTrimmedCurve != null)
                    return OblaLio.Geometry.TrimmedCurve.Create(Master.OriginalTrimmedCurve, TransformFromMaster);
                return null;
            }
            set { Master.OriginalTrimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(value, TransformFromMaster.Inverse); }
        }

        /// <summary>
        /// Writes go straight to Master, so any other occurrence reading the same master sees the
        /// change.
        /// </summary>
        public bool IsConstruction
        {
            get { return Master.IsConstruction; }

            set 
            { 
                  Master.IsConstruction = value; 
            }
        }

        public bool IsInfinite
        {
            get { return Master.IsInfinite; }

            set 
            { 
                Master.IsInfinite = value; 
            }
        }

        public bool IsPeriodic
        {
            get { return Master.IsPeriodic; }
        }

        /// <summary>
        /// Start and end points are master points carried into occurrence space by
        /// TransformFromMaster.
        /// </summary>
        public Point3D StartPoint
        {
            get { return TransformFromMaster * Master.StartPoint; }
        }

        public Point3D EndPoint
        {
            get { return TransformFromMaster * Master.EndPoint; }
        }

        /// <summary>
        /// The query point is mapped with the inverse of RootInstance.Transform before asking
        /// Original; a null result is returned as null instead of being wrapped.
        /// </summary>
        public ICurvePoint GetCurvePoint(Point3D point)
        {
            ICurvePoint cp = Original.GetCurvePoint(RootInstance.Transform.Inverse * point);
            if (cp == null)
                return null;
            return GetOccurrence<ICurvePoint>(cp);
        }

        /// <summary>
        /// Passes Original's result to GetOccurrence with no null check.
        /// </summary>
        public ICurvePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return GetOccurrence<ICurvePoint>(Original.GetCurvePoint(curveEval));
        }

        public ICollection<ICurvePoint> GetEndPoints()
        {
            // Converts each end point of Original into an occurrence of this instance.
            return Collections.CollectionHelper.ConvertAll<ICurvePoint, ICurvePoint>(Original.GetEndPoints(), delegate(ICurvePoint point) { return this.GetOccurrence<ICurvePoint>(point); });
        }

        public ISubSketchCurve GetSubSketchCurve(SubSketchCurveIndex index)
        {
            return GetOccurrence<ISubSketchCurve>(Original.GetSubSketchCurve(index));
        }

        #region ISegment Members

        /// <summary>
        /// The ISegment members forward to the public curve-point methods, since every ICurvePoint
        /// is handed back as an ISegmentPoint.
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
            // Wraps the end points in a CollectionConverter to expose them with the segment point
            // type.
            return new CollectionConverter<ICurvePoint, ISegmentPoint>(GetEndPoints());
        }

        #endregion

        #region IGeometric Members

        /// <summary>
        /// Copies the master geometry into occurrence space; returns false when the master has no
        /// geometry or the transformed copy is null.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            if (((IGeometric)Master).TryGetGeometry(out geometry))
            {
                geometry = geometry.CreateTransformedCopy(this.TransformFromMaster);
                return geometry != null;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns null when the master has no geometry of the requested type; otherwise a
        /// transformed copy cast back to that type.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            TGeometry localGeometry = ((IGeometric)Master).GetGeometry<TGeometry>();
            if (localGeometry != null)
                return (TGeometry)localGeometry.CreateTransformedCopy(this.TransformFromMaster);
            else
                return null;
        }

        /// <summary>
        /// Type checks and IsReversed need no transform, so the master is asked directly.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return ((IGeometric)Master).IsGeometry<TGeometry>();
        }

        public bool IsReversed
        {
            get { return ((IGeometric)Master).IsReversed; }
        }

        #endregion

        #region ITransformable Members

        /// <summary>
        /// The matrix is given in occurrence space and is converted to master space as inverse(T) *
        /// trans * T. If T translates by (10,0,0), a rotation about the occurrence origin becomes a
        /// rotation about (-10,0,0) in master space. Because the master is changed, every
        /// occurrence of it moves.
        /// </summary>
        public void Transform(Matrix trans)
        {
            Matrix localTrans = TransformFromMaster.Inverse * trans * TransformFromMaster;
            ((ITransformable)Master).Transform(localTrans);
        }

        #endregion

        bool ISketchCurve.IsGeneratedCurve
        {
            get { return this.Master.IsGeneratedCurve; }
        }

        #region IHasSuppressState Members

        public bool CanSuppress
        {
            get { return ((IHasSuppressState)Master).CanSuppress; }
        }

        #endregion

        #region IIntersectingSiblings members

        /// <summary>
        /// Builds a new table from the container's sketch curves on each read.
        /// </summary>
        public IIntersectionTable IntersectionTable
        {
            get { return new CurveRelationshipTable(Parent.SketchCurves); }
        }
        #endregion
    }
}
