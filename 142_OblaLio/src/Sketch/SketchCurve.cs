/*
 * Builds and wraps a sketch curve, an evaluation whose geometry always comes from the trimmed
 * curve held by its SketchCurveDef. Creation goes from CreateComplete through Create: when the
 * parent is an occurrence, TransformToMaster maps the parent and the curve into master space, the
 * definition is evaluated there, and the result is swapped back for the occurrence equivalent.
 * Three child caches produce curve points, sub-curves and control points from the current curve.
 * All three consult the one shared cachedDataState through CheckUpdateParent; Update invalidates
 * them and ClearCache resets that state, while GetChildren merges their arrays with the base
 * children. The many explicit moniker members all route to GetMoniker<T>, either in the curve's
 * own Context or in a caller-supplied context.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Collections;
using OblaLio.Geometry;
using SC = OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Represents a curve in the context of a 3D model.
    /// </summary>
    public class SketchCurve : SketchCurveAppearanceBase, ISketchCurve, IDeleteStateProvider
        , IHasCurveProxy, ISegment, IBoundedGeometric, SC.ITransformable, IHasIntersectingSiblings, IHasCachedData
    {
        /// <summary>
        /// state for cached data
        /// </summary>
        private CachedDataState cachedDataState;

        /// <summary>
        /// curve point child cache
        /// </summary>
        private readonly CurvePointChildCache curvePointCache;
        /// <summary>
        /// sub curve child cache
        /// </summary>
        private readonly SubCurveChildCache subCurveChildCache;
        /// <summary>
        /// control point child cache
        /// </summary>
        private readonly ControlPointChildCacheExplicit controlPointChildCache;

        /// <summary>
        /// Returns the curve proxy at the datum.  Note that all implementations of IHasCurveProxy must have a curve proxy
        /// at every datum (possibly an identity curve proxy).
        /// </summary>
        /// <param name="datum">the datum</param>
        /// <returns>the Curve proxy</returns>
        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            // The curve does not store its proxies; each call asks the shared DCM data manager
            // singleton for the active proxy of this curve at the given datum.
            return DCMDataManagerBase.Instance.GetActiveCurveProxy(datum, this);
        }
        /// <summary>
        /// Computed by the manager on every access, so the list is not held or cached by this
        /// curve.
        /// </summary>
        public System.Collections.Generic.IList<IGenericCurveProxy> CurveProxies
        {
            get { return DCMDataManagerBase.Instance.GetAllCurveProxies(this); }
        }

        /// <summary>
        /// The IHasCurveProxy moniker is resolved in the curve's own Context, while
        /// GetTargetMoniker below resolves against the caller's sourceContext.
        /// </summary>
        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IHasCurveProxy>(sourceContext);
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get { return GetMoniker<IHasCurveProxy>(Context); }
        }

        #region static methods
        /// <summary>
        /// Exposes this as ISketchCurve so the class can reach explicitly implemented members such
        /// as ISketchCurve.Definition and IsPeriodic without a cast at each use.
        /// </summary>
        protected ISketchCurve ISketchCurve { get { return this; } }

        /// <summary>
        /// Creates a sketch curve
        /// </summary>
        /// <param name="creationInfo">Defines the info needed to create the sketch curve.</param>
        /// <param name="curve">Underlying geometry for the sketch curve.</param>
        /// <returns>the sketch curve</returns>
        public static ISketchCurve CreateComplete(SketchCurveCreationInfo creationInfo, ITrimmedCurve curve)
        {
            // Passes a null post-process action, so the only difference from the three-argument
            // overload is that no callback runs.
            return CreateComplete(creationInfo, curve, null);
        }

        /// <summary>
        /// Creates a sketch curve
        /// </summary>
        /// <param name="creationInfo">Defines the info needed to create the sketch curve.</param>
        /// <param name="curve">Underlying geometry for the sketch curve.</param>
        /// <param name="postProcessAction">Delegate that is called with the created curve immediately after creation</param>
        /// <returns>the sketch curve</returns>
        public static ISketchCurve CreateComplete(SketchCurveCreationInfo creationInfo, ITrimmedCurve curve, Action<ISketchCurve> postProcessAction)
        {
            // A null creation info returns null rather than throwing, but a null curve still
            // reaches the argument check in Create and throws there.
            if (creationInfo == null)
                return null;

            // Create sets only the core properties. Layer, line style and line weight are applied
            // afterwards and only when given, so a null layer or style or LineWeight.None leaves
            // the curve's defaults in place.
            OblaLio.Sketch.ISketchCurve rtnVal = Create(creationInfo.Parent, creationInfo.OverrideColor, creationInfo.DefaultVisibility, curve, creationInfo.IsConstruction, creationInfo.IsInfinite);
            if (creationInfo.Layer != null)
                rtnVal.Layer = creationInfo.Layer;
            if (creationInfo.OverrideLineStyle != null)
                rtnVal.OverrideLineStyle = creationInfo.OverrideLineStyle;
            if (creationInfo.OverrideLineWeight != LineWeight.None)
                rtnVal.OverrideLineWeight = creationInfo.OverrideLineWeight;

            // The callback runs before the deletion check, which lets it cancel creation by
            // deleting the curve; in that case null is returned.
            if (postProcessAction != null)
                postProcessAction(rtnVal);

            // caller can cancel the creation (for instance, by committing with local target, or by throwing an exception).
            if (rtnVal.IsDeleted)
                return null;

            // The name is set last and only on a surviving curve; a null or empty name leaves
            // naming to SketchCurveDefaultName.
            if (!string.IsNullOrEmpty(creationInfo.Name))
                CaptionHelper.SetName(rtnVal, creationInfo.Name, false, true);

            return rtnVal;
        }

        private static ISketchCurve Create(ISketchCurveContainer parent, Color? color, bool? defaultVisibility, ITrimmedCurve trimmedCurve, bool isConstruction, bool isInfinite)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("trimmedCurve", trimmedCurve);

            ISketchCurveContainerOcc parentOcc;
            // After this call, parent and trimmedCurve may refer to the master container and a
            // master-space copy of the curve, so the definition is always built in master
            // coordinates.
            TransformToMaster(ref parent, ref trimmedCurve, out parentOcc);
            // The new definition is evaluated in the context of the parent, which is now the
            // master whenever the original parent was an occurrence.
            ISketchCurve rtnVal = ((ISketchCurveDef)new SketchCurveDef(parent, color, defaultVisibility, trimmedCurve, isConstruction, isInfinite)).GetEvaluation(parent.Context);
            // When the caller passed an occurrence, both the returned curve and the parent are
            // switched back to the occurrence, so the caller gets an object in the coordinates it
            // supplied.
            if (parentOcc != null)
            {
                rtnVal = parentOcc.GetEquivalentOccurrence(rtnVal);
                parent = parentOcc;
            }

            // DCM geometry is set up only for DCubed sketches. The sketch container's own parent
            // is passed as the datum; the as-cast gives null if that parent is not an IDatum.
            if (parent != null && parent.IsDCubedSketch)
                DCMSketchCurveProxyHelper.InitializeDCMGeometry(parent.Parent as IDatum, rtnVal, false);

            return rtnVal;
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method, including evaluation of
        /// their arguments, are removed from builds without DEBUG.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugOnSketchCurve(ISketchCurve sketchCurve)
        {
            if (sketchCurve == null)
                return;

            // Any exception raised while reading the curve's geometry is caught and ignored, so
            // this diagnostic can never break creation.
            try
            {
                if (DebugKeys.ContainsKey(SketchCurveDebugKey))
                {
                    var sb = new StringBuilder();
                    var trimCurve = sketchCurve.TrimmedCurve;
                    sb.AppendFormat("SketchCurve {0}: curve = {1}, length = {2}", sketchCurve, sketchCurve.TrimmedCurve, sketchCurve.TrimmedCurve.Length);
                    sb.AppendFormat(", StartParam={0}, EndParam={1}", trimCurve.Interval.Start, trimCurve.Interval.End);
                    sb.AppendFormat(", Start=({0}), End=({1})", StringHelper.ConvertToInvariantString(trimCurve.StartPoint), StringHelper.ConvertToInvariantString(trimCurve.EndPoint));
                    // The origin is appended only for underlying curves that implement IHasOrigin.
                    var orig = trimCurve.Curve as IHasOrigin;
                    if (orig != null)
                        sb.AppendFormat(", Origin=({0})", StringHelper.ConvertToInvariantString(orig.Origin));
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// TransformFromMaster maps master space into the occurrence, so its inverse maps the given
        /// curve back into master space. For example, if the occurrence sits 10 units along x from
        /// its master, a curve point at x = 12 becomes x = 2. A non-occurrence parent passes
        /// through unchanged and parentOcc is set to null.
        /// </summary>
        internal static void TransformToMaster(ref ISketchCurveContainer parent, ref ITrimmedCurve trimmedCurve, out ISketchCurveContainerOcc parentOcc)
        {
            parentOcc = parent as ISketchCurveContainerOcc;
            if (parentOcc != null)
            {
                parent = parentOcc.Master;
                Matrix toMaster = parentOcc.TransformFromMaster.Inverse;
                trimmedCurve = SC.TrimmedCurve.Create(trimmedCurve, toMaster);
            }
        }
        #endregion static methods

        /// <summary>
        /// Each cache is given this curve so that it can read the current TrimmedCurve and reach
        /// the shared cachedDataState through CheckUpdateParent.
        /// </summary>
        protected internal SketchCurve(IEvalContext context, SketchCurveDef def)
            : base(context, def)
        {
            this.curvePointCache = new CurvePointChildCacheExplicit(this);
            this.subCurveChildCache = new SubCurveChildCache(this);
            this.controlPointChildCache = new ControlPointChildCacheExplicit(this);
        }

        public IMoniker<ISketchCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISketchCurve>(sourceContext);
        }

        public IMoniker<ISketchCurve> Moniker
        {
            get { return GetMoniker<ISketchCurve>(Context); }
        }

        ISketchCurveDef ISketchCurve.Definition
        {
            get { return (ISketchCurveDef)Definition; }
        }

        /// <summary>
        /// Narrows the base parent to ISketchCurveContainer. The cast throws InvalidCastException
        /// if the base parent is of another type, and the setter accepts only containers.
        /// </summary>
        public ISketchCurveContainer Parent
        {
            get { return (ISketchCurveContainer)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// IHasMoniker&lt;ISegment&gt; and ISegment each declare their own moniker members, so both
        /// pairs are implemented separately and all of them route to GetMoniker&lt;ISegment&gt;.
        /// </summary>
        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker
        {
            get { return GetMoniker<ISegment>(Context); }
        }

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> ISegment.Moniker
        {
            get { return GetMoniker<ISegment>(Context); }
        }

        /// <summary>
        /// The bounding box is that of the trimmed curve under the given transform; no cached box
        /// is kept here.
        /// </summary>
        Box IBounded.GetBoundingBox(Matrix trans)
        {
            return ISketchCurve.TrimmedCurve.GetBoundingBox(trans);
        }

        /// <summary>
        /// The same duplicated pattern applies to IGeometric and IBoundedGeometric: the IHasMoniker
        /// and direct interface members resolve to the same GetMoniker call.
        /// </summary>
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
        /// The bounded geometry is the trimmed curve itself, so this reports false only when the
        /// definition holds no curve.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            boundedGeometry = TrimmedCurve;
            return boundedGeometry != null;
        }

        /// <summary>
        /// When no geometry exists, TryGetHelper.Failed supplies the failure result and the out
        /// value; otherwise the modeler's bounded-spatial helper does the search.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeom;
            if (!TryGetBoundedGeometry(out boundedGeom))
                return TryGetHelper.Failed(out extremePoint);
            return OblaLio.Modeler.BoundedSpatialHelper.TryGetExtremePoint(boundedGeom, dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Same as the overload above, but the given modeler behavior is passed through to the
        /// helper.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            IBoundedSpatialWithExtremePointsAndSpan boundedGeom;
            if (!TryGetBoundedGeometry(out boundedGeom))
                return TryGetHelper.Failed(out extremePoint);
            return OblaLio.Modeler.BoundedSpatialHelper.TryGetExtremePoint(boundedGeom, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Projection and containment are both delegated to BoundedGeometricHelper, which is given
        /// this curve rather than its raw geometry.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return BoundedGeometricHelper.ProjectPoint(this, point);
        }

        public bool ContainsPoint(Point3D point)
        {
            return BoundedGeometricHelper.ContainsPoint(this, point);
        }

        /// <summary>
        /// The instance is cast to ITransformInstance, so any other kind of instance throws
        /// InvalidCastException.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchCurveOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Extends the base format with the curve's text, but only for curves that are not deleted.
        /// An exception raised while reading the curve is caught, and its message is added to the
        /// format instead.
        /// </summary>
        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat format = base.StringFormat;
                try
                {
                    if (!IsDeleted)
                    {
                        ITrimmedCurve tc = TrimmedCurve;
                        if (tc != null)
                            format.AddStatement(tc.ToString());
                    }
                }
                catch (Exception ex)
                {
                    format.AddStatement(ex.Message);
                }

                return format;
            }
        }

        /// <summary>
        /// Marks all three child caches invalid so that their children are no longer treated as
        /// current. The shared cachedDataState is not touched; ClearCache resets that.
        /// </summary>
        public void Update()
        {
            this.curvePointCache.Invalidate();
            this.subCurveChildCache.Invalidate();
            this.controlPointChildCache.Invalidate();
        }

        /// <summary>
        /// A child cache is included only when TChild is its child type or a base of it. An exact
        /// match returns that cache's array directly and skips the base children. A broader TChild
        /// collects every matching cache, in the order curve points, sub-curves, control points,
        /// then appends the base children and wraps all of them in a CompoundList. For example, a
        /// TChild shared by ICurvePoint and ICurveControlPoint but not by ISubSketchCurve yields
        /// curve points, then control points, then base children.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            // A deleted curve throws here, before any cache is read.
            EvalArgument.IsNotDeleted("this", this);

            Type childType = typeof(TChild);
            Type curvePointType = typeof(ICurvePoint);
            Type subCurveType = typeof(ISubSketchCurve);
            Type controlPointType = typeof(ICurveControlPoint);

            TChild[][] lists = new TChild[0][];
            if (childType.IsAssignableFrom(curvePointType))
            {
                if (childType == curvePointType)
                    return (TChild[])(object)this.curvePointCache.Children;

                // The (TChild[])(object) cast relies on reference-array covariance: a cache array
                // whose element type converts to TChild can be viewed as TChild[].
                lists = ArrayHelper.AppendOrCreate(lists, (TChild[])(object)this.curvePointCache.Children);
            }

            if (childType.IsAssignableFrom(subCurveType))
            {
                if (childType == subCurveType)
                    return (TChild[])(object)this.subCurveChildCache.Children;

                lists = ArrayHelper.AppendOrCreate(lists, (TChild[])(object)this.subCurveChildCache.Children);
            }

            if (childType.IsAssignableFrom(controlPointType))
            {
                if (childType == controlPointType)
                    return (TChild[])(object)this.controlPointChildCache.Children;

                lists = ArrayHelper.AppendOrCreate(lists, (TChild[])(object)this.controlPointChildCache.Children);
            }

            // No cache type matched, so the request is left entirely to the base class.
            if (lists.Length == 0)
                return base.GetChildren<TChild>();

            // The base children are copied into an array because lists holds arrays, not lists.
            IList<TChild> baseChildren = base.GetChildren<TChild>();
            TChild[] baseArray = new TChild[baseChildren.Count];
            baseChildren.CopyTo(baseArray, 0);
            lists = ArrayHelper.AppendOrCreate(lists, baseArray);
            // Arrays implement IList<T>, so the array of arrays can be passed as lists of children
            // without copying.
            IList<TChild>[] listsOfChildren = lists;
            return CompoundList<TChild>.Create(listsOfChildren);
        }

        /// <summary>
        /// Replaces the state object that all three caches check through CheckUpdateParent.
        /// </summary>
        public void ClearCache()
        {
            this.cachedDataState = new CachedDataState();
        }

        /// <summary>
        /// Runs once per application domain before the type is first used, so the default-name
        /// extension is registered before any sketch curve can be named.
        /// </summary>
        static SketchCurve()
        {
            CaptionHelper.Manager.AddExtension(new SketchCurveDefaultName());
        }

        /// <summary>
        /// Each nested cache routes CheckUpdateParent to the owning curve's shared cachedDataState.
        /// The cast to SketchCurve means these caches work only with parents of this class.
        /// </summary>
        class CurvePointChildCacheExplicit : CurvePointChildCache
        {
            public CurvePointChildCacheExplicit(SketchCurve parent)
                : base(parent)
            { }

            protected override void CheckUpdateParent(ISketchCurve parent)
            {
                ((SketchCurve)parent).cachedDataState.CheckUpdate((IEvaluation)parent);
            }
        }

        class SubCurveChildCache : ImplicitChildCache<ISketchCurve, ISubSketchCurve, SubSketchCurveIndex>
        {
            public SubCurveChildCache(ISketchCurve parent)
                : base(parent)
            { }

            /// <summary>
            /// Sub-curves exist only for composite curves. Each sub-curve is placed in the bucket
            /// of every segment it coincides with, and one index is yielded per bucket entry. The
            /// second index part stays -1 when a segment has a single match and becomes the
            /// position within the bucket when it has several. For example, with segments A and B,
            /// where s1 matches A and s2 and s3 match B, the indices are (0,-1), (1,0) and (1,1).
            /// </summary>
            protected override IEnumerable<SubSketchCurveIndex> GetChildData(ISketchCurve parent)
            {
                // A curve that is not composite yields no sub-curve indices at all.
                var compCurve = parent.TrimmedCurve.GetGeometry<ICompositeCurve>();
                if (compCurve == null)
                    yield break;
                IList<ITrimmedCurve> segments = compCurve.Segments;

                IList<SC.ITrimmedCurve> subCurves = parent.TrimmedCurve.SubCurves;
                // One bucket is created per segment, in segment order, so a bucket's position
                // equals its segment's index.
                List<List<SC.ITrimmedCurve>> sortedBySegment = new List<List<SC.ITrimmedCurve>>();
                foreach (SC.ITrimmedCurve segment in segments)
                {
                    sortedBySegment.Add(new List<SC.ITrimmedCurve>());
                }

                // Buckets keep the order of SubCurves. A sub-curve that coincides with two
                // segments is added to both buckets and so produces two indices.
                foreach (SC.ITrimmedCurve subcurve in subCurves)
                {
                    for (int i = 0; i < segments.Count; i++)
                    {
                        if (GeometryComparisonHelper.CoincidentForms(segments[i], subcurve))
                        {
                            sortedBySegment[i].Add(subcurve);
                        }
                    }
                }

                for (int i = 0; i < sortedBySegment.Count; i++)
                {
                    for (int j = 0; j < sortedBySegment[i].Count; j++)
                    {
                        // The index starts with segment i and -1 as the second argument;
                        // FragmentIndex replaces that with j only when the segment has more than
                        // one sub-curve.
                        var toyield = new SubSketchCurveIndex(i, -1);
                        if (sortedBySegment[i].Count > 1)
                        {
                            toyield.FragmentIndex = j;
                        }
                        yield return toyield;
                    }
                }
            }

            /// <summary>
            /// An existing child matches the data when its CurveIndex equals the yielded index by
            /// Equals.
            /// </summary>
            protected override bool ChildDataEqual(ISubSketchCurve child, SubSketchCurveIndex data)
            {
                return child.CurveIndex.Equals(data);
            }

            /// <summary>
            /// Each new sub-curve is built from the parent and its index alone; its geometry is not
            /// passed in here.
            /// </summary>
            protected override ISubSketchCurve GetNewChild(ISketchCurve parent, SubSketchCurveIndex data)
            {
                return new SubSketchCurve(parent, data);
            }

            protected override void CheckUpdateParent(ISketchCurve parent)
            {
                ((SketchCurve)parent).cachedDataState.CheckUpdate((IEvaluation)parent);
            }
        }

        class ControlPointChildCacheExplicit : ControlPointChildCache
        {
            public ControlPointChildCacheExplicit(ISketchCurve parent)
                : base(parent)
            { }

            protected override void CheckUpdateParent(ISketchCurve parent)
            {
                ((SketchCurve)parent).cachedDataState.CheckUpdate((IEvaluation)parent);
            }
        }

        /// <summary>
        /// The key name is derived from this type; DebugOnSketchCurve emits output only when
        /// DebugKeys contains it.
        /// </summary>
        public static readonly string SketchCurveDebugKey = DebugKeys.GetDebugKeyName(typeof(SketchCurve));

        [OblaLio.Extension(typeof(SketchCurve))]
        public class SketchCurveDefaultName : IDefaultName
        {
            /// <summary>
            /// Any evaluation that is not a sketch curve yields false with empty name and
            /// description. For a sketch curve the description is always empty.
            /// </summary>
            public bool TryGetDefaultName(IEvaluation eval, out string name, out string description)
            {
                ISketchCurve sketchCurve = eval as ISketchCurve;
                if (sketchCurve == null)
                {
                    name = string.Empty;
                    description = string.Empty;
                    return false;
                }

                description = string.Empty;
                UserInterface.MeasureObjectType measureObjectType = UserInterface.MeasureHelper.GetCurveType(eval);
                // A known measure type takes precedence. Its mapped object name is used when one
                // exists; otherwise the measure type's own string is used.
                if (measureObjectType != UserInterface.MeasureObjectType.Unknown)
                {
                    ObjectNameType? objName = UserInterface.MeasureHelper.MeasureObjectTypeToObjectName(measureObjectType);
                    if (objName != null)
                        name = ObjectNameFactory.Instance.GetName((ObjectNameType)objName);
                    else
                        name = UserInterface.MeasureHelper.MeasureObjectTypeToString(measureObjectType);
                    return true;
                }

                // Otherwise the name follows the kind of underlying curve: any ellipse gets the
                // Circle name, and every kind not listed gets the Line name.
                ICurve curve = sketchCurve.TrimmedCurve.Curve;
                if (curve is IPointCurve)
                    name = ObjectNameFactory.Instance.GetName(ObjectNameType.Point);
                else if (curve is IEllipse)
                    name = ObjectNameFactory.Instance.GetName(ObjectNameType.Circle);
                else if (curve is IPolygon)
                    name = ObjectNameFactory.Instance.GetName(ObjectNameType.Polygon);
                else if (curve is IHelix)
                    name = ObjectNameFactory.Instance.GetName(ObjectNameType.Helix);
                else
                    name = ObjectNameFactory.Instance.GetName(ObjectNameType.Line);

                return true;
            }
        }

        #region ISketchCurve
        /// <summary>
        /// Only curves whose underlying geometry is a point curve can be suppressed.
        /// </summary>
        public bool CanSuppress
        {
            get
            {
                return this.TrimmedCurve.Curve is IPointCurve;
            }
        }

        // when calculating visibility based on 3D relationships, we don't consider the visibility of other sketch curves,
        // since visibility is already determined by the parent sketch container, in terms of it's plane masters.
        public System.Collections.Generic.ICollection<IEvaluation> AdditionalVisibilityDeterminants
        {
            get { return EmptyCollection<IEvaluation>.Default; }
        }

        /// <summary>
        /// The curve is read-only unless its parent is a drafting sketch; a null Parent throws
        /// NullReferenceException here.
        /// </summary>
        public override bool IsReadOnly { get { return !Parent.IsDraftingSketch; } }

        /// <summary>
        /// The curve holds no geometry of its own: reads and writes go straight to the definition.
        /// </summary>
        public ITrimmedCurve TrimmedCurve
        {
            get
            {
                return this.ISketchCurve.Definition.TrimmedCurve;
            }
            set
            {
                this.ISketchCurve.Definition.TrimmedCurve = value;
            }
        }

        /// <summary>
        /// Uses exactly the same storage as TrimmedCurve, so setting either property changes both.
        /// </summary>
        public ITrimmedCurve ProxyTrimmedCurve
        {
            get { return this.ISketchCurve.Definition.TrimmedCurve; }
            set { this.ISketchCurve.Definition.TrimmedCurve = value; }
        }

        public bool TryGetTrimmedCurve(out ITrimmedCurve trimCurve)
        {
            trimCurve = this.TrimmedCurve;
            return trimCurve != null;
        }

        /// <summary>
        /// Original curve, construction flag and infinite flag are likewise forwarded to the
        /// definition, while IsPeriodic below is computed from the current curve on each read.
        /// </summary>
        ITrimmedCurve ISketchCurve.OriginalTrimmedCurve
        {
            get { return this.ISketchCurve.Definition.OriginalTrimmedCurve; }
            set { this.ISketchCurve.Definition.OriginalTrimmedCurve = value; }
        }

        bool ISketchCurve.IsConstruction
        {
            get { return this.ISketchCurve.Definition.IsConstruction; }
            set { this.ISketchCurve.Definition.IsConstruction = value; }
        }

        bool ISketchCurve.IsInfinite
        {
            get { return this.ISketchCurve.Definition.IsInfinite; }
            set { this.ISketchCurve.Definition.IsInfinite = value; }
        }

        bool ISketchCurve.IsPeriodic
        {
            get { return SC.TrimmedCurve.IsPeriodic(this.TrimmedCurve); }
        }

        /// <summary>
        /// Start and end points are read from the definition's current curve each time, so they
        /// follow any change to TrimmedCurve.
        /// </summary>
        SC.Point3D ISketchCurve.StartPoint
        {
            get { return this.ISketchCurve.Definition.TrimmedCurve.StartPoint; }
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return this.ISketchCurve.Definition.TrimmedCurve.GetGeometry<TGeometry>();
        }

        SC.Point3D ISketchCurve.EndPoint
        {
            get { return this.ISketchCurve.Definition.TrimmedCurve.EndPoint; }
        }

        bool ISketchCurve.IsGeneratedCurve
        {
            get { return false; }
        }

        /// <summary>
        /// Linear search over the curve-point children, using Point3D's == operator; the first
        /// match is returned, or null when none matches.
        /// </summary>
        ICurvePoint ISketchCurve.GetCurvePoint(Point3D point)
        {
            foreach (ICurvePoint child in GetChildren<ICurvePoint>())
            {
                if (child.Point == point)
                    return child;
            }
            return null;
        }

        ICurvePoint ISketchCurve.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            if (curveEval == null)
                return null;
            // The two redirects are mutually exclusive because they test opposite periodicity, so
            // each recursive call goes through at most one of them.
            if (this.ISketchCurve.IsPeriodic && curveEval is EndPoint && this.ISketchCurve.TrimmedCurve.IsGeometry<ISpline>())
                return this.ISketchCurve.GetCurvePoint(new SC.SplinePoint(this.ISketchCurve.TrimmedCurve, 0)); // periodic splines house their points in their nurbs.
            // On a non-periodic curve, spline point 0 is redirected to an EndPoint constructed
            // with true.
            if (!this.ISketchCurve.IsPeriodic && curveEval is SC.SplinePoint && ((SC.SplinePoint)curveEval).Index == 0)
                return this.ISketchCurve.GetCurvePoint(new SC.EndPoint(this.ISketchCurve.TrimmedCurve, true));

            // Evaluations that do not belong to the current curve, or that are not fixed, never
            // map to a child.
            if (!curveEval.IsValidFor(this.ISketchCurve.TrimmedCurve) || !curveEval.IsFixed)
                return null;

            foreach (ICurvePoint child in GetChildren<ICurvePoint>())
            {
                if (child.Evaluation.EqualPosition(curveEval))
                    return child;
            }
            return null;
        }

        /// <summary>
        /// Reads the curve-point cache directly, so base children are skipped and no deleted check
        /// is made. The cast throws if a child is not an ISegmentPoint.
        /// </summary>
        public System.Collections.Generic.ICollection<ICurvePoint> GetEndPoints()
        {
            int index = 0;
            ICurvePoint[] endPoints = new ICurvePoint[2];

            // go through the ordered list, we don't want the endpoints of the subcurves
            foreach (ICurvePoint curvePoint in this.curvePointCache.Children)
            {
                EndPoint endPoint = ((ISegmentPoint)curvePoint).Evaluation as EndPoint;
                if (endPoint != null)
                {
                    // Only the first two EndPoint children are collected. If fewer than two are
                    // found, the empty collection is returned, never a single end point.
                    endPoints[index++] = curvePoint;
                    if (index == 2)
                        return endPoints;
                }
            }
            return EmptyCollection<ICurvePoint>.Default;
        }

        /// <summary>
        /// Searches PossibleChildren rather than Children and returns null when no index matches;
        /// GetControlPoint below does the same by control-point Index.
        /// </summary>
        public ISubSketchCurve GetSubSketchCurve(SubSketchCurveIndex index)
        {
            foreach (ISubSketchCurve subCurve in this.subCurveChildCache.PossibleChildren)
            {
                if (subCurve.CurveIndex.Equals(index))
                    return subCurve;
            }
            return null;
        }

        public ICurveControlPoint GetControlPoint(int index)
        {
            foreach (var child in this.controlPointChildCache.PossibleChildren)
            {
                if (child.Index == index)
                    return child;
            }
            return null;
        }

        ITrimmedCurve ISketchCurve.TrimmedCurve
        {
            get { return TrimmedCurve; }
            set { TrimmedCurve = value; }
        }

        ISegmentPoint ISegment.GetCurvePoint(Point3D point)
        {
            return this.ISketchCurve.GetCurvePoint(point);
        }

        ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return this.ISketchCurve.GetCurvePoint(curveEval);
        }

        ICollection<ISegmentPoint> ISegment.GetEndPoints()
        {
            // Wraps the ICurvePoint collection in a CollectionConverter so that it can be returned
            // as a collection of ISegmentPoint.
            return new CollectionConverter<ICurvePoint, ISegmentPoint>(this.ISketchCurve.GetEndPoints());
        }

        public bool TryGetGeometry(out SC.IGeometry geometry)
        {
            // Returns the underlying Curve, not the trimmed curve, so the trim interval is not
            // part of this geometry.
            geometry = this.ISketchCurve.TrimmedCurve.Curve;
            return geometry != null;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, SC.IGeometry
        {
            return this.ISketchCurve.TrimmedCurve.IsGeometry<TGeometry>();
        }

        /// <summary>
        /// A sketch curve is always reported in its own direction.
        /// </summary>
        public bool IsReversed
        {
            get { return false; }
        }

        void SC.ITransformable.Transform(Matrix trans)
        {
            // The identity transform is skipped, so the definition's curve is not replaced. Any
            // other matrix stores a transformed copy in the definition.
            if (trans.IsIdentity) return;
            this.ISketchCurve.Definition.TrimmedCurve = SC.TrimmedCurve.Create(this.ISketchCurve.Definition.TrimmedCurve, trans);
        }
        #endregion ISketchCurve

        #region IIntersectionCache
        public IIntersectionTable IntersectionTable
        {
            get
            {
                // A new relationship table over all sketch curves of the parent is built on every
                // access; nothing is cached.
                return new CurveRelationshipTable(this.Parent.SketchCurves);
            }
        }
        #endregion IIntersectionCache
    }
}
