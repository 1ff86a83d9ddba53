/*
 * Models a datum target whose geometry is a full circle around the axis of a cylindrical or
 * conical face. The circle is rebuilt on demand from the face surface, the stored UV parameter and
 * a rotation about the surface axis. Most geometric queries (bounds, extreme points, projection,
 * export, rendering, frame and plane) go through TryGetCircle or its trimmed-curve form, and each
 * result is kept in a private cache field. Cached reads call CheckUpdate first, and Update clears
 * every cache so later reads rebuild from the current definition. Three point handles, indexed 0
 * to 2, are exposed as implicit children and placed at points a third of the circle's parameter
 * range apart.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using OblaLio.Geometry;
using OblaLio.Modeler;

using CG = OblaLio.Geometry;


namespace OblaLio
{
    using OblaLio.Geometry;

    public class DatumTargetCircle : DatumTarget, IDatumTargetCircle, ISegment, IHasMoniker<ISegment>, IGeometric, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IHasExtremePoints, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasMoniker<IDatumTargetCircle>
    {
        #region Children
        /// <summary>
        /// Source of the curve points returned by GetCurvePoint and GetEndPoints; each lookup
        /// passes this object as the parent.
        /// </summary>
        DatumTargetCirclePoint.DatumTargetCirclePointCache DatumTargetCirclePoints;
        #endregion

        #region Geometric
        /// <summary>
        /// Scans every point from the point cache and returns the first whose Point compares equal
        /// to the argument under the Point3D equality operator. Returns null when none matches.
        /// </summary>
        public IDatumTargetCirclePoint GetCurvePoint(Point3D point)
        {
            foreach (IDatumTargetCirclePoint datumTargetCirclePoint in DatumTargetCirclePoints.GetAllPoints(this))
            {
                if (datumTargetCirclePoint.Point == point)
                {
                    return datumTargetCirclePoint;
                }
            }
            return null;
        }

        /// <summary>
        /// Lookup by curve evaluation is left to the point cache rather than scanned here.
        /// </summary>
        public IDatumTargetCirclePoint GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return DatumTargetCirclePoints.GetCurvePoint(this, curveEval);
        }

        /// <summary>
		/// Gets all the end points.
		/// </summary>
		public ICollection<IDatumTargetCirclePoint> GetEndPoints()
        {
            return DatumTargetCirclePoints.GetEndPoints(this);
        }

        /// <summary>
        /// Exposes the full-range trimmed circle as the segment's curve. On failure the out value
        /// stays null and the result is false.
        /// </summary>
        bool ISegment.TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve)
        {
            trimmedCurve = null;
            ITrimmedCurve circle;
            if (TryGetCircleAsTrimmedCurve(out circle))
            {
                trimmedCurve = circle;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every moniker member below resolves to GetMoniker with the interface type as its
        /// argument. The explicit members only select which interface the returned moniker is typed
        /// for; the context passed or used is the only other difference.
        /// </summary>
        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker
        {
            get
            {
                return GetMoniker<ISegment>(Context);
            }
        }

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> ISegment.Moniker
        {
            get
            {
                return GetMoniker<ISegment>(Context);
            }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get
            {
                return GetMoniker<IBoundedGeometric>(Context);
            }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get
            {
                return GetMoniker<IBoundedGeometric>(Context);
            }
        }

        /// <summary>
        /// Returns the cached trimmed circle as the bounded spatial, so bounds, projection and
        /// extreme-point queries all act on the full circle. The result is false when no circle can
        /// be built.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            boundedSpatial = null;

            ITrimmedCurve circle;
            if (!TryGetCircleAsTrimmedCurve(out circle))
            {
                return false;
            }
            boundedSpatial = circle;
            return boundedSpatial is object;
        }

        /// <summary>
        /// Delegates to BoundedSpatialHelper on the trimmed circle. When no circle exists,
        /// TryGetHelper.Failed fills the out point and supplies the failure result.
        /// </summary>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
        {
            if (!TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial))
            {
                return TryGetHelper.Failed(out extremePoint);
            }
            return BoundedSpatialHelper.TryGetExtremePoint(boundedSpatial, dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Same as the overload above, but passes a modeler behavior through to the helper.
        /// </summary>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, ModelerBehavior modelerBehavior, out OblaLio.Geometry.Point3D extremePoint)
        {
            if (!TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial))
            {
                return TryGetHelper.Failed(out extremePoint);
            }
            return BoundedSpatialHelper.TryGetExtremePoint(boundedSpatial, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Unlike ContainsPoint and the Try methods, this throws NotPossibleException when the
        /// circle cannot be built, so callers should confirm the geometry exists first.
        /// </summary>
        public OblaLio.Geometry.Point3D ProjectPoint(Point3D point)
        {
            if (!TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial))
            {
                throw new NotPossibleException();
            }
            return boundedSpatial.ProjectPoint(point);
        }

        /// <summary>
        /// Returns false when there is no circle, so "no geometry" and "point not on the circle"
        /// give the same answer.
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            if (!TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial))
            {
                return false;
            }
            return boundedSpatial.ContainsPoint(point);
        }

        /// <summary>
        /// Returns the underlying Curve of the trimmed circle, not the trimmed curve itself. The
        /// result is true only when that curve is non-null.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = null;
            ITrimmedCurve circle;
            if (TryGetCircleAsTrimmedCurve(out circle))
            {
                geometry = circle.Curve;
            }
            return geometry is object;
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return GetMoniker<IGeometric>(Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return GetMoniker<IGeometric>(Context);
            }
        }

        /// <summary>
        /// Tests the geometry type on the trimmed circle; false when no circle can be built.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            ITrimmedCurve circle;
            if (!TryGetCircleAsTrimmedCurve(out circle))
            {
                return false;
            }
            return circle.IsGeometry<TGeometry>();
        }

        /// <summary>
        /// The circle is always traversed in its own parameter direction, so the segment is never
        /// reported as reversed.
        /// </summary>
        public bool IsReversed
        {
            get
            {
                return false;
            }
        }

        ISegmentPoint ISegment.GetCurvePoint(Point3D point)
        {
            return GetCurvePoint(point);
        }

        ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval)
        {
            return GetCurvePoint(curveEval);
        }

        /// <summary>
        /// Wraps the typed end-point collection in a CollectionConverter so it can be returned as
        /// ISegmentPoint elements.
        /// </summary>
        ICollection<ISegmentPoint> ISegment.GetEndPoints()
        {
            return new Collections.CollectionConverter<IDatumTargetCirclePoint, ISegmentPoint>(GetEndPoints());
        }

        /// <summary>
        /// Returns the untrimmed circle curve, or null when the circle cannot be built; it matches
        /// what TryGetGeometry puts in its out value.
        /// </summary>
        public IGeometry Geometry
        {
            get
            {
                ITrimmedCurve circle;
                if (TryGetCircleAsTrimmedCurve(out circle))
                {
                    return circle.Curve;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns default, which is null for these reference types, when there is no circle.
        /// Otherwise it forwards to the trimmed circle.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            ITrimmedCurve circle;
            if (!TryGetCircleAsTrimmedCurve(out circle))
            {
                return default(TGeometry);
            }
            return circle.GetGeometry<TGeometry>();
        }
        #endregion

        #region IOccurrenceCreator Members

        /// <summary>
        /// The instance must be an ITransformInstance; any other kind makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumTargetCircleOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region IDatumTarget Members

        #region Static Functions

        /// <summary>
        /// Builds the definition in the root part of the face's master, refers to the master face
        /// by moniker, and evaluates it in that part's context. If the face passed in was an
        /// occurrence, the result is mapped to the equivalent occurrence so the caller gets an
        /// object in the same instance context as its face. Color is initialized on whichever
        /// object is returned.
        /// </summary>
        public static IDatumTargetCircle Create(INominalFace nomFace, ParamUV param, double rotation, DatumTargetCircleType type)
        {
            Argument.IsNotNull(nameof(nomFace), nomFace);
            var occurrence = nomFace as IOccurrence;
            INominalFace master = Occurrence.GetMaster<INominalFace>(nomFace);
            IPart part = Part.GetRootPartMaster(master);
            IDefinition def = part.Definition;
            IDatumTargetCircle datumTargetCircle = new DatumTargetCircleDef(def, master.Moniker, param, rotation, type).GetEvaluation(part.Context);
            if (occurrence != null)
            {
                datumTargetCircle = occurrence.GetEquivalentOccurrence(datumTargetCircle);
            }
            InitializeColor(datumTargetCircle);
            return datumTargetCircle;
        }

        #endregion

        #region Constructors
        /// <summary>
        /// The point-handle cache must exist before any child query, because GetChildren and
        /// CheckUpdateChildrenCache use it without a null check.
        /// </summary>
        protected internal DatumTargetCircle(IEvalContext context, IDatumTargetCircleDef def)
            : base(context, def)
        {
            pointHandlesCache = new PointHandlesCache(this);
        }
        #endregion

        #region IHasMoniker Members
        public IMoniker<IDatumTargetCircle> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumTargetCircle>(sourceContext);
        }

        public IMoniker<IDatumTargetCircle> Moniker
        {
            get
            {
                return GetMoniker<IDatumTargetCircle>(Context);
            }
        }
        #endregion

        #region Definition
        public new IDatumTargetCircleDef Definition
        {
            get
            {
                return (IDatumTargetCircleDef)base.Definition;
            }
        }
        #endregion

        #region Recording
        /// <summary>
        /// Adds the face's update state to the recorded state, so a change to the face counts as a
        /// change to this target. Without it, edits to the face would not invalidate the circle
        /// derived from it. No face means only the base state is recorded.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            INominalFace face = Face;
            if (face != null)
            {
                state.AddState(face.UpdateState);
            }
        }
        #endregion

        #region Caching

        /// <summary>
        /// Definition update state recorded when the point-handle cache was last reset; a mismatch
        /// means the handles are stale.
        /// </summary>
        private ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;

        /// <summary>
        /// Invalidates the point handles whenever the definition's update state differs from the
        /// one last recorded, then records the new state. Deleted targets are skipped.
        /// </summary>
        private void CheckUpdateChildrenCache()
        {
            if (!IsDeleted)
            {
                ObjectId updateState = this.Definition.UpdateState;
                if (updateState != updateStateAtLastCacheUpdate)
                {
                    pointHandlesCache.Invalidate();
                    updateStateAtLastCacheUpdate = updateState;
                }
            }
        }

        /// <summary>
        /// Implicit child cache keyed by an int index; each index becomes one
        /// DatumTargetCirclePointHandle.
        /// </summary>
        private class PointHandlesCache : ImplicitChildCache<IDatumTargetCircle, IDatumTargetCirclePointHandle, int>
        {
            public PointHandlesCache(IDatumTargetCircle parent)
                : base(parent)
            {
            }

            /// <summary>
            /// The cache calls this on its parent, letting the target drop stale handles when its
            /// definition has changed.
            /// </summary>
            protected override void CheckUpdateParent(IDatumTargetCircle parent)
            {
                ((DatumTargetCircle)parent).CheckUpdateChildrenCache();
            }

            /// <summary>
            /// Yields the indices 0, 1 and 2 for a non-null target and nothing for null. The
            /// indices map to the three points of TryGetPointByIndex, so adding an index needs a
            /// matching case there.
            /// </summary>
            protected override IEnumerable<int> GetChildData(IDatumTargetCircle datumTarget)
            {
                if (datumTarget == null)
                {
                    yield break;
                }
                yield return 0;
                yield return 1;
                yield return 2;
            }

            /// <summary>
            /// A cached handle is reused only when its ImplicitEvalIndex equals the requested
            /// index.
            /// </summary>
            protected override bool ChildDataEqual(IDatumTargetCirclePointHandle child, int data)
            {
                return child.ImplicitEvalIndex == data;
            }

            protected override IDatumTargetCirclePointHandle GetNewChild(IDatumTargetCircle datumTarget, int data)
            {
                return new DatumTargetCirclePointHandle(datumTarget, data);
            }
        }
        private readonly PointHandlesCache pointHandlesCache;
        #endregion

        #region Children
        /// <summary>
        /// Appends the point handles to the base children only when a point handle can be stored as
        /// TChild, for example when TChild is IDatumTargetCirclePointHandle or an interface it
        /// inherits. For other child types, or when the cache holds no handles, the base list is
        /// returned unchanged.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            IList<TChild> children = base.GetChildren<TChild>();
            int totalChildren = 0;
            bool hasPoints = typeof(TChild).IsAssignableFrom(typeof(IDatumTargetCirclePointHandle));
            if (hasPoints)
            {
                totalChildren += pointHandlesCache.Children.Length;
            }
            if (totalChildren == 0)
            {
                return children;
            }
            // Copies the handles into a TChild array, starting at index 0, and joins it after the
            // base children in a compound list.
            TChild[] items = new TChild[totalChildren];
            int start = 0;
            if (hasPoints)
            {
                pointHandlesCache.Children.CopyTo(items, start);
            }
            return Collections.CompoundList<TChild>.Create(children, items);
        }
        #endregion

        #region DWG Export (#33135)
        /// <summary>
        /// Gets the curves, used when exporting to DWG
        /// </summary>
        public override bool TryGetDWGExportCurves(
            double hatchScale,
            out ICollection<ITrimmedCurve> borderCurves,
            out ICollection<ITrimmedCurve> lineCurves,
            out ICollection<ITrimmedCurve> otherCurves)
        {

            // All three outputs start as the shared empty collection, so callers never receive
            // null even on failure.
            borderCurves = lineCurves = otherCurves = Collections.EmptyCollection<ITrimmedCurve>.Default;
            // Without a frame there is no circle to export, and the method reports it as not
            // handled.
            if (Frame is null) { return false; }

            if (!TryGetCircleAsTrimmedCurve(out ITrimmedCurve circle))
            {
                return false;
            }

            // The circle is the only exported curve and goes into the line curves; border and
            // other curves stay empty.
            lineCurves = new List<ITrimmedCurve>();
            lineCurves.Add(circle);
            return true; //Handled - we don't want the default export functionality
        }
        #endregion

        #region Properties
        /// <summary>
        /// A value stored on the definition takes precedence. Otherwise the detail setting
        /// DatumTargetShowLineEndPoints decides. Setting the property always stores an explicit
        /// value, so later changes to the setting no longer affect this target.
        /// </summary>
        public bool ShowPoints
        {
            get
            {
                if (Definition.ShowPoints.HasValue)
                {
                    return Definition.ShowPoints.Value;
                }
                return DetailSettingsHelper.GetSettings(this).DatumTargetShowLineEndPoints;
            }
            set
            {
                Definition.ShowPoints = value;
            }
        }
        #endregion

        /// <summary>
        /// Places a handle at the circle point matching its ImplicitEvalIndex. A null handle gives
        /// false and leaves location at the origin.
        /// </summary>
        public bool TryGetPointHandleLocation(IDatumTargetCirclePointHandle handle, out Point3D location)
        {
            location = Point3D.Origin;
            if (handle is null)
            {
                return false;
            }
            return TryGetPointByIndex(handle.ImplicitEvalIndex, out location);
        }

        /// <summary>
        /// Only Cylinders and Cones are supported
        /// </summary>
        public static bool TryGetNewParamsUVForAxisDatumTarget(CG.Matrix trans, IFrame frame, IPlane plane, ICircle circle, INominalFace face, out ParamUV paramUV)
        {
            // Computes the face UV at which the target should sit after the transform is applied.
            // Any null input or a deleted face gives false with a default paramUV.
            paramUV = default;
            if (trans == null || plane == null || frame == null || circle == null || face == null || face.IsDeleted)
            {
                return false;
            }
            var frame_trans = frame.CreateTransformedCopy(trans);
            var circle_trans = circle.CreateTransformedCopy(trans);
            var plane_trans = plane.CreateTransformedCopy(trans);
            // A transform that tilts the circle's normal away from its original direction cannot
            // be followed on the same axis, so it is rejected.
            if (!circle_trans.DirZ.IsParallelTo(circle.DirZ))
            {
                return false;
            }
            IFace modelerFace = face.ModelerFace;
            if (modelerFace == null)
            {
                return false;
            }
            ISurface modelerFaceSurface = modelerFace.Surface;
            if (modelerFaceSurface == null)
            {
                return false;
            }

            // Only cone and cylinder surfaces are intersected with the transformed plane. Any
            // other surface leaves the intersection null and makes the method return false.
            ICircle plane_circle_isect = null;
            if (modelerFaceSurface is ICone cone)
            {
                plane_circle_isect = cone.Intersect(plane_trans) as ICircle;
                if (plane_circle_isect == null || !plane_circle_isect.DirZ.IsParallelTo(circle.DirZ))
                {
                    return false;
                }
            }
            else if (modelerFaceSurface is ICylinder cylinder)
            {
                plane_circle_isect = cylinder.Intersect(plane_trans) as ICircle;
                if (plane_circle_isect == null || !plane_circle_isect.DirZ.IsParallelTo(circle.DirZ))
                {
                    return false;
                }
            }

            if (plane_circle_isect == null)
            {
                return false;
            }
            // The point at parameter 0 of the intersection circle is used as the reference. It
            // must lie on the bounded face, not just on its infinite surface.
            Point3D krefPnt = plane_circle_isect.Evaluate(0).Point;
            if (!modelerFace.ContainsPoint(krefPnt))
            {
                return false;
            }
            ISurfaceEvaluation evalIn = modelerFace.ProjectPointToSurface(krefPnt);
            if (evalIn == null)
            {
                return false;
            }
            // The transformed frame's X direction, with its component along the plane normal
            // removed, must not vanish. If the transformed X is parallel to the normal, the method
            // returns false.
            Direction dirOfInterest = frame_trans.DirX.RemoveComponent(plane.DirZ);
            if (dirOfInterest.IsZero)
            {
                return false;
            }
            paramUV = evalIn.Param;
            return true;
        }

        /// <summary>
        /// Only ParamUV is changed. If no circle exists or the new parameters cannot be found, the
        /// target stays where it is.
        /// </summary>
        public override void Transform(CG.Matrix trans)
        {
            if (!TryGetCircle(out CG.ICircle circle))
            {
                return;
            }
            if (TryGetNewParamsUVForAxisDatumTarget(trans, Frame, Plane, circle, Face, out ParamUV newParam))
            {
                ParamUV = newParam;
            }
        }

        /// <summary>
        /// Plane through the frame origin spanned by the frame's X and Y directions, so it contains
        /// the circle. When Frame is null, null is returned and nothing is cached, so a later call
        /// tries again.
        /// </summary>
        public override IPlane Plane
        {
            get
            {
                CheckUpdate();
                if (cachedPlane == null)
                {
                    IFrame frame = Frame;
                    if (frame == null)
                        return null;
                    cachedPlane = new CG.Plane(frame.Origin, frame.DirX, frame.DirY);
                }
                return cachedPlane;
            }
        }

        public override ParamUV ParamUV
        {
            get
            {
                return Definition.ParamUV;
            }
            set
            {
                Definition.ParamUV = value;
            }
        }

        public DatumTargetCircleType DatumTargetCircleType
        {
            get
            {
                return Definition.Type;
            }

            set
            {
                Definition.Type = value;
            }
        }

        /// <summary>
        /// Caches the box of the whole circle over its full parameter range; under a transform the
        /// box of the transformed circle is built directly. With no circle, Box.Empty is cached and
        /// kept until the next Update.
        /// </summary>
        public override OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf)
        {
            // Results for a non-identity transform are computed each time and never stored in
            // cachedBox.
            CheckUpdate();
            if (transf != null && !transf.IsIdentity)
                return TryGetCircle(out OblaLio.Geometry.ICircle tCircle) ? tCircle.CreateTransformedCopy(transf).GetBoundingBox(OblaLio.Geometry.Circle.CircleParameterization.Range) : OblaLio.Geometry.Box.Empty;
            if (!cachedBox.HasValue)
            {
                cachedBox = OblaLio.Geometry.Box.Empty;
                if (TryGetCircle(out OblaLio.Geometry.ICircle circle))
                {
                    cachedBox = circle.GetBoundingBox(OblaLio.Geometry.Circle.CircleParameterization.Range);
                }
            }
            return cachedBox.Value;
        }

        /// <summary>
        /// Resolves the definition's face moniker in this target's context. The two ref fields keep
        /// the last face and the moniker it was resolved from between calls.
        /// </summary>
        public override INominalFace Face
        {
            get
            {
                return EvaluationHelper.GetCachedEvaluation(Context, Definition.FaceMoniker, ref cachedNominalFace, ref lastNominalFaceMoniker);
            }
        }

        /// <summary>
        /// Get Face surface type.
        /// </summary>
        /// <param name="type">Face surface type or default value</param>
        /// <returns>True if capability to get surface type  otherwise false</returns>
        public bool TryGetFaceSurfaceType(out OblaLio.Geometry.SurfaceType type)
        {
            // A missing face or modeler face returns false and leaves the cache empty, so the next
            // call tries again.
            type = default;
            CheckUpdate();
            if (!cachedSurfaceType.HasValue)
            {
                INominalFace face = Face;
                if (face == null)
                {
                    return false;
                }
                IFace modelerFace = face.ModelerFace;
                if (modelerFace == null)
                {
                    return false;
                }
                cachedSurfaceType = modelerFace.SurfaceType;
            }
            if (cachedSurfaceType.HasValue)
            {
                type = cachedSurfaceType.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Caches the face point at ParamUV. This method returns true when the point is found and
        /// fills in origin.
        /// </summary>
        public override bool TryGetAttachmentPoint(out OblaLio.Geometry.Point3D origin)
        {
            // Shares cachedOrigin with TryGetCircle, which also stores the face point it
            // evaluates. Either method can therefore fill the value the other reads.
            origin = OblaLio.Geometry.Point3D.Origin;
            CheckUpdate();
            if (!cachedOrigin.HasValue)
            {
                if (DatumTargetLine.TryGetSurfaceMathEvaluation(ParamUV, Face, out Point3D p))
                {
                    cachedOrigin = p;
                }
                else
                {
                    return false;
                }
            }
            origin = cachedOrigin.Value;
            return true;
        }

        /// <summary>
        /// Takes three points on the circle: "center" at parameter 0, "right" at a third of the
        /// range span and "left" at two thirds. For a span S these are at 0, S/3 and 2S/3. They are
        /// cached in the order center, left, right, which sets index 0, 1 and 2 for the point
        /// handles. Once the cache is filled it is returned without looking at hasGeometry's circle
        /// again, so only a reset of the cache refreshes it.
        /// </summary>
        public static bool TryGetThreePoints(ref CG.Point3D[] cachedThreePoints, CG.Matrix transform, IDatumTargetCircle hasGeometry, out CG.Point3D center, out CG.Point3D left, out CG.Point3D right)
        {
            center = left = right = CG.Point3D.Origin;
            if (hasGeometry is null)
            {
                return false;
            }

            if (cachedThreePoints is null)
            {
                if (hasGeometry.TryGetCircle(out CG.ICircle circle))
                {
                    center = circle.Evaluate(0).Point;
                    right = circle.Evaluate(CG.Circle.CircleParameterization.Range.Span / 3).Point;
                    left = circle.Evaluate(2 * CG.Circle.CircleParameterization.Range.Span / 3).Point;
                    cachedThreePoints = new CG.Point3D[] { center, left, right };
                    return true;
                }
                else
                {
                    return false;
                }
            }
            center = cachedThreePoints[0];
            left = cachedThreePoints[1];
            right = cachedThreePoints[2];
            return true;
        }

        /// <summary>
        /// Maps index 0 to center, 1 to left and 2 to right. Any other index, or a circle that
        /// cannot be built, gives false with location at the origin.
        /// </summary>
        public static bool TryGetPointByIndex(IDatumTargetCircle geom, int index, out Point3D location)
        {
            location = Point3D.Origin;
            if (geom.TryGetThreePoints(out Point3D center, out Point3D left, out Point3D right))
            {
                switch (index)
                {
                    case 0:
                        location = center;
                        break;
                    case 1:
                        location = left;
                        break;
                    case 2:
                        location = right;
                        break;
                    default:
                        return false;
                }
                return true;
            }

            return false;
        }

        public bool TryGetPointByIndex(int index, out Point3D location)
        {
            return TryGetPointByIndex(this, index, out location);
        }

        /// <summary>
        /// Calls CheckUpdate before reading this target's cached points, then fills or reads them
        /// through the static overload.
        /// </summary>
        public bool TryGetThreePoints(out CG.Point3D center, out CG.Point3D left, out CG.Point3D right)
        {
            center = left = right = CG.Point3D.Origin;
            CheckUpdate();
            return TryGetThreePoints(ref cachedThreePoints, Matrix.Identity, this, out center, out left, out right);
        }

        public override double Rotation
        {
            get
            {
                return Definition.Rotation;
            }
            set
            {
                Definition.Rotation = value;
            }
        }

        /// <summary>
        /// Tessellates the full circle once at CAD accuracy and keeps the array. The same array is
        /// returned on every call until Update, so a caller that changes it also changes the cache.
        /// </summary>
        public bool TryGetCirclePolyline(out CG.Point3D[] polyline)
        {
            polyline = null;
            CheckUpdate();
            if (circleChains == null)
            {
                if (!TryGetCircle(out CG.ICircle circle))
                {
                    return false;
                }
                circleChains = circle.GetPolyline(CG.Circle.CircleParameterization.Range, PolylineAccuracy.Cad);
            }
            polyline = circleChains;
            return polyline != null;
        }
        
        public override bool TryGetRenderingPolyline(out CG.Point3D[] polyline)
        {
            polyline = null;
            return TryGetCirclePolyline(out polyline);
        }

        /// <summary>
        /// Builds the circle from the face: the face point at ParamUV is projected onto the
        /// cylinder or cone axis, the radius is the distance between them, and X points from the
        /// axis toward the face point. Example: a face point 5 units from the axis gives a radius-5
        /// circle centred on the foot of that projection. A non-positive radius, a surface other
        /// than a cylinder or cone, or a failed evaluation gives false. When the cache is already
        /// filled, it is returned without checking the face.
        /// </summary>
        public static bool TryGetCircle(IDatumTargetCircle geom, CG.Matrix trans, ref ICircle cachedCircle, ref Point3D? cachedOrigin, out ICircle circle)
        {
            circle = null;
            if (cachedCircle == null)
            {
                INominalFace face = geom.Face;
                if (!DatumTargetLine.TryGetSurfaceMathEvaluation(geom.ParamUV, face, out Point3D origin))
                {
                    return false;
                }
                cachedOrigin = origin;
                IFace modelerFace = face.ModelerFace;
                if (modelerFace is null)
                {
                    return false;
                }
                ISurface modelerSurface = modelerFace.Surface;
                if (modelerSurface is null)
                {
                    return false;
                }

                ILine axis = null;
                if (modelerSurface is ICylinder cylinder)
                {
                    axis = cylinder.Axis;
                }
                else
                {
                    if (modelerSurface is ICone cone)
                    {
                        axis = cone.Axis;
                    }
                }
                if (axis is null)
                {
                    return false;
                }
                // The origin is cached before the modeler-face checks, so it stays set even if
                // building the circle fails later.
                CG.Point3D pointOnAxis = axis.ProjectPoint(origin).Point;
                CG.Vector originToPointOnAxisVec = origin - pointOnAxis;
                double radius = originToPointOnAxisVec.Magnitude;
                if (!Accuracy.LengthIsPositive(radius))
                {
                    return false;
                }
                Direction dirX = originToPointOnAxisVec.Direction;
                if (dirX.IsZero)
                {
                    return false;
                }
                // The circle's second direction (its Y, not its normal) is the axis crossed with the
                // radial one, so the circle lies around the axis in a plane perpendicular to it.
                Direction dirZ = Direction.Cross(axis.Direction, dirX);
                if (dirZ.IsZero)
                {
                    return false;
                }
                cachedCircle = new CG.Circle(pointOnAxis, dirX, dirZ, radius);
                // A non-zero Rotation turns the circle about the surface axis. This moves its X
                // direction, and with it the three handle points, around the axis without changing
                // its centre or radius.
                double rotationAngle = geom.Rotation;
                if (rotationAngle != 0)
                {
                    CG.Matrix rotationMatrix = Matrix.CreateRotationAboutAxis(axis, rotationAngle);
                    if (!rotationMatrix.IsIdentity)
                    {
                        cachedCircle = cachedCircle.CreateTransformedCopy(rotationMatrix);
                    }
                }
            }
            circle = cachedCircle;
            return true;
        }

        public bool TryGetCircle(out ICircle circle)
        {
            circle = null;
            CheckUpdate();
            return TryGetCircle(this, Matrix.Identity, ref cachedCircle, ref cachedOrigin, out  circle);
        }

        /// <summary>
        /// Wraps the circle over its full parameter range as a trimmed curve and caches it; most
        /// segment and bounded-geometry members use this object.
        /// </summary>
        public bool TryGetCircleAsTrimmedCurve(out ITrimmedCurve circle)
        {
            circle = null;
            CheckUpdate();
            if (cachedTrimmedCircle == null)
            {
                if (!TryGetCircle(out CG.ICircle circlePrivate))
                {
                    return false;
                }
                cachedTrimmedCircle = CG.TrimmedCurve.Create(circlePrivate, CG.Circle.CircleParameterization.Range);
            }
            circle = cachedTrimmedCircle;
            return circle is object;
        }

        /// <summary>
        /// Frame at the circle's origin with its X and Y directions. Nothing is cached when the
        /// circle is missing, so later calls retry.
        /// </summary>
        public override CG.IFrame Frame
        {
            get
            {
                CheckUpdate();
                if (cachedFrame == null && TryGetCircle(out CG.ICircle circle))
                {
                    cachedFrame = new CG.Frame(circle.Origin, circle.DirX, circle.DirY);
                }
                return cachedFrame;
            }
        }

        /// <summary>
        /// Only the face counts as a dependency, and the check uses reference equality with the
        /// currently resolved face.
        /// </summary>
        public override bool IsDependentOn(IEvaluation eval)
        {
            return Face == eval;
        }
        #endregion

        #region IFramedEvaluation Members

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get
            {
                return base.GetMoniker<IFramedEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return base.GetMoniker<IFramedEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        #endregion

        #region IEvaluation Members

        /// <summary>
        /// Resets every derived cache after the base update and records the current definition
        /// state. Recording the state stops CheckUpdateChildrenCache from resetting the handles a
        /// second time for the same state. cachedNominalFace is not cleared here; the face lookup
        /// manages it through its moniker.
        /// </summary>
        public override void Update()
        {
            base.Update();
            pointHandlesCache.Invalidate();
            updateStateAtLastCacheUpdate = this.Definition.UpdateState;
            cachedSurfaceType = null;
            cachedPlane = null;
            cachedBox = null;
            cachedCircle = null;
            cachedFrame = null;
            cachedOrigin = null;
            cachedThreePoints = null;
            cachedTrimmedCircle = null;
            circleChains = null;
        }
        #endregion

        #region Caching

        /// <summary>
        /// Face resolved by the Face property, paired with the moniker it was resolved from.
        /// </summary>
        private INominalFace cachedNominalFace;
        private IMoniker<INominalFace> lastNominalFaceMoniker;
        /// <summary>
        /// Nullable caches: null means "not computed yet", so a failed lookup is tried again on the
        /// next call.
        /// </summary>
        private SurfaceType? cachedSurfaceType;
        private IPlane cachedPlane;
        private Box? cachedBox;
        private Point3D? cachedOrigin;
        /// <summary>
        /// Three handle points in the order center, left, right; null until first computed.
        /// </summary>
        private Point3D[] cachedThreePoints;
        /// <summary>
        /// Full-circle polyline at CAD accuracy, handed out by reference.
        /// </summary>
        private Point3D[] circleChains;
        private ICircle cachedCircle;
        private ITrimmedCurve cachedTrimmedCircle;
        private IFrame cachedFrame;

        #endregion
    }
}
