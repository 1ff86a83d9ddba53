/*
 * Evaluates a datum target that is a straight line segment lying on a face. The definition stores
 * a face moniker, a UV point, a rotation and start and end parameters, and this class turns them
 * into a frame, a segment and the geometry derived from it. The frame is taken from the surface at
 * the UV point and rotated about its normal by the rotation; the segment runs along the frame's X
 * direction between the two parameters. Frame, plane, origin, box and segment are cached lazily
 * and all cleared in Update. The two point handles, indices 0 and 1, are rebuilt when the
 * definition's update state changes.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Implements ISegment, IBoundedGeometric and IGeometric by delegating to one lazily built line
    /// segment, so every geometric query fails or returns null while no frame can be found.
    /// </summary>
    public class DatumTargetLine : DatumTarget, IDatumTargetLine
    {
        /// <summary>
        /// Occurrences are built with an ITransformInstance, so the cast throws if the instance is
        /// of another kind.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumTargetLineOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Create a new datum target line evaluation on the specified face.
        /// </summary>
        /// <param name="nomFace">The face the datum target is to be placed on.</param>
        /// <param name="param">The point where the datum target is to be placed.</param>
        /// <param name="rotation">The rotation (in radians) of the line about the surface normal.</param>
        public static IDatumTargetLine Create(INominalFace nomFace, ParamUV param, double rotation)
        {
            // A null face throws here; the face may also be an occurrence, in which case the
            // definition is stored on the master and mapped back to the occurrence below.
            Argument.IsNotNull("nomFace", nomFace);
            IOccurrence occ = nomFace as IOccurrence;
            INominalFace targetFace = Occurrence.GetMaster(nomFace);
            IPart targetPart = Part.GetRootPartMaster(targetFace);

            // When the face has no usable extent along the rotated direction, for example when
            // both extremes project to the same point, no datum target is created and null is
            // returned.
            if (!TryGetInitialFaceExtents(param, targetFace, rotation, out var start, out var end))
                return null;

            // The definition is parented to the root part's definition and keyed by the master
            // face's moniker, so the stored UV is in the master face's parameter space.
            IDatumTargetLine def = new DatumTargetLineDef(targetPart.Definition, targetFace.Moniker, param, rotation, start, end).GetEvaluation(targetPart.Context);
            // For an occurrence face the equivalent evaluation in the occurrence's context is
            // returned instead of the master's evaluation.
            if (occ != null)
                def = occ.GetEquivalentOccurrence<IDatumTargetLine>(def);
            InitializeColor(def);
            return def;
        }

        /// <summary>
        /// Definition update state seen the last time the handle cache was checked; a different
        /// value means the handles must be rebuilt.
        /// </summary>
        private ObjectId updateStateAtLastCacheUpdate = ObjectId.Empty;
        private readonly PointHandlesCache pointHandlesCache;

        /// <summary>
        /// Supplies the implicit point-handle children, one per index yielded by GetChildData, and
        /// matches existing children by their ImplicitEvalIndex so unchanged handles are reused.
        /// </summary>
        private class PointHandlesCache : ImplicitChildCache<IDatumTargetLine, IDatumTargetLinePointHandle, int>
        {
            public PointHandlesCache(IDatumTargetLine parent) : base(parent)
            {
            }

            /// <summary>
            /// Before the base cache reads its children, it lets the owning line invalidate them if
            /// its definition changed.
            /// </summary>
            protected override void CheckUpdateParent(IDatumTargetLine parent)
            {
                ((DatumTargetLine)parent).CheckUpdateChildrenCache();
            }

            /// <summary>
            /// Exactly two handles exist: index 0 is read as the start point and index 1 as the end
            /// point by TryGetPointHandleLocation. A null parent yields none.
            /// </summary>
            protected override IEnumerable<int> GetChildData(IDatumTargetLine datumTarget)
            {
                if (datumTarget == null)
                    yield break;
                yield return 0;
                yield return 1;
            }

            protected override bool ChildDataEqual(IDatumTargetLinePointHandle child, int data)
            {
                return child.ImplicitEvalIndex == data;
            }

            protected override IDatumTargetLinePointHandle GetNewChild(IDatumTargetLine datumTarget, int data)
            {
                return new DatumTargetLinePointHandle(datumTarget, data);
            }
        }

        DatumTargetLinePoint.DatumTargetLinePointCache DatumTargetLinePoints;

        protected internal DatumTargetLine(IEvalContext context, IDatumTargetLineDef def) : base(context, def)
        {
            pointHandlesCache = new PointHandlesCache(this);
        }

        public IMoniker<IDatumTargetLine> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IDatumTargetLine>(sourceContext);
        }

        public IMoniker<IDatumTargetLine> Moniker
        {
            get { return base.GetMoniker<IDatumTargetLine>(this.Context); }
        }

        public new IDatumTargetLineDef Definition
        {
            get { return (IDatumTargetLineDef)base.Definition; }
        }

        /// <summary>
        /// Adds the face's update state, so a change to the underlying face also marks this datum
        /// target as out of date.
        /// </summary>
        public override void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            INominalFace nomFace = this.Face;
            if (nomFace != null)
                state.AddState(nomFace.UpdateState);
        }

        /// <summary>
        /// Runs lazily from the handle cache. A deleted target is skipped, and the cache is
        /// invalidated only when the definition's update state differs from the recorded one, so
        /// repeated reads do not rebuild the handles.
        /// </summary>
        private void CheckUpdateChildrenCache()
        {
            if (this.IsDeleted)
                return;
            ObjectId updateState = this.Definition.UpdateState;
            if (updateState == updateStateAtLastCacheUpdate)
                return;
            pointHandlesCache.Invalidate();
            updateStateAtLastCacheUpdate = updateState;
        }

        /// <summary>
        /// Appends the implicit point handles to the explicit children only when TChild can hold an
        /// IDatumTargetLinePointHandle. For example,
        /// GetChildren&lt;IDatumTargetLinePointHandle&gt;() returns the base children plus the two
        /// handles, while an unrelated TChild returns the base list unchanged.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            EvalArgument.IsNotDeleted("this", this);
            IList<TChild> subcomponents = base.GetChildren<TChild>();
            int count = 0;

            // The test is whether a handle is assignable to TChild, so asking for any base
            // interface of the handle also includes the handles.
            bool handles = typeof(TChild).IsAssignableFrom(typeof(IDatumTargetLinePointHandle));
            if (handles)
                count += pointHandlesCache.Children.Length;

            if (count == 0)
                return subcomponents;
            TChild[] implicitChildren = new TChild[count];
            int i = 0;
            if (handles)
                pointHandlesCache.Children.CopyTo(implicitChildren, i);
            // The explicit children and the handle array are joined into one compound list.
            return CompoundList<TChild>.Create(subcomponents, implicitChildren);
        }

        public IDatumTargetLinePoint GetCurvePoint(OblaLio.Geometry.Point3D point)
        {
            // Matches by exact equality of the point value, so a point that is only near an end
            // point is not found and null is returned.
            foreach (IDatumTargetLinePoint endPoint in DatumTargetLinePoints.GetAllPoints(this))
            {
                if (endPoint.Point == point)
                    return endPoint;
            }
            return null;
        }

        public IDatumTargetLinePoint GetCurvePoint(OblaLio.Geometry.ITrimmedCurveEvaluation curveEval)
        {
            return DatumTargetLinePoints.GetCurvePoint(this, curveEval);
        }

        public ICollection<IDatumTargetLinePoint> GetEndPoints()
        {
            return DatumTargetLinePoints.GetEndPoints(this);
        }

        #region ISegment Members

        /// <summary>
        /// Succeeds only when a line segment can be built, which requires a frame; otherwise the
        /// out value stays null.
        /// </summary>
        bool ISegment.TryGetTrimmedCurve(out ITrimmedCurve trimmedCurve)
        {
            trimmedCurve = null;
            if (TryGetLineSegment(out var tmpLine))
            {
                trimmedCurve = tmpLine;
                return true;
            }
            return false;
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker
        {
            get { return this.GetMoniker<ISegment>(this.Context); }
        }

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISegment>(sourceContext);
        }

        IMoniker<ISegment> ISegment.Moniker
        {
            get { return this.GetMoniker<ISegment>(this.Context); }
        }


        #endregion

        #region IBoundedGeometric members

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(this.Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return this.GetMoniker<IBoundedGeometric>(this.Context); }
        }

        /// <summary>
        /// The bounded geometry is the cached line segment itself. The bounded queries below report
        /// failure, or throw in the case of ProjectPoint, when no segment can be built.
        /// </summary>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            boundedSpatial = null;
            if (!TryGetLineSegment(out var tmpLine))
                return false;
            boundedSpatial = tmpLine;
            return boundedSpatial != null;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            if (!TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan bestPractice))
                return TryGetHelper.Failed(out extremePoint);
            return BoundedSpatialHelper.TryGetExtremePoint(bestPractice, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            if (!TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan bestPractice))
                return TryGetHelper.Failed(out extremePoint);
            return BoundedSpatialHelper.TryGetExtremePoint(bestPractice, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// This query has no failure result to return, so a missing segment throws
        /// NotPossibleException.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            if (!TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan bestPractice))
                throw new NotPossibleException();
            return bestPractice.ProjectPoint(point);
        }

        public bool ContainsPoint(Point3D point)
        {
            if (!TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan bestPractice))
                return false;
            return bestPractice.ContainsPoint(point);
        }

        #endregion IBoundedGeometric members

        #region IGeometric members

        /// <summary>
        /// Returns the unbounded curve under the segment, not the segment itself.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = null;
            if (TryGetLineSegment(out LineSegment tmpLine))
                geometry = tmpLine.Curve;
            return geometry != null;
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return this.GetMoniker<IGeometric>(this.Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return this.GetMoniker<IGeometric>(this.Context); }
        }

        /// <summary>
        /// Type checks are answered by the segment, so they return false whenever the segment
        /// cannot be built.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            if (!TryGetLineSegment(out LineSegment tmpLine))
                return false;
            return tmpLine.IsGeometry<TGeometry>();
        }

        #endregion IGeometric members

        /// <summary>
        /// The direction is always taken as built, from the start parameter's point to the end
        /// parameter's point.
        /// </summary>
        public bool IsReversed
        {
            get { return false; }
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
        /// Wraps the end points so that they are exposed as ISegmentPoint.
        /// </summary>
        ICollection<ISegmentPoint> ISegment.GetEndPoints()
        {
            return new CollectionConverter<IDatumTargetLinePoint, ISegmentPoint>(GetEndPoints());
        }

        public IGeometry Geometry
        {
            get
            {
                if (!TryGetLineSegment(out LineSegment tmpLine))
                    return null;
                return tmpLine.Curve;
            }
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            if (!TryGetLineSegment(out LineSegment tmpLine))
                return null;
            return tmpLine.GetGeometry<TGeometry>();
        }

        /// <summary>
        /// For DWG export the single segment goes into lineCurves and the border and other
        /// collections stay empty. All three stay empty when there is no frame or no segment.
        /// </summary>
        public override bool TryGetDWGExportCurves(double hatchScale, out ICollection<ITrimmedCurve> borderCurves,
            out ICollection<ITrimmedCurve> lineCurves, out ICollection<ITrimmedCurve> otherCurves)
        {
            borderCurves = lineCurves = otherCurves = EmptyCollection<ITrimmedCurve>.Default;
            if (this.Frame == null)
                return false;
            if (!TryGetLineSegment(out LineSegment result))
                return false;

            lineCurves = new List<ITrimmedCurve>();
            lineCurves.Add(result);

            return true;
        }

        /// <summary>
        /// A value stored on the definition overrides the detail settings. While that value is
        /// null, the setting for showing datum target line end points applies.
        /// </summary>
        public bool ShowPoints
        {
            get
            {
                if (Definition.ShowPoints != null)
                    return Definition.ShowPoints.Value;
                return DetailSettingsHelper.GetSettings(this).DatumTargetShowLineEndPoints;
            }
            set
            {
                // Setting stores an explicit value, so later changes to the detail setting no
                // longer affect this target.
                Definition.ShowPoints = value;
            }
        }

        /// <summary>
        /// The rendering polyline is just the segment's two end points.
        /// </summary>
        public override bool TryGetRenderingPolyline(out Point3D[] polyline)
        {
            polyline = null;
            if (TryGetLineSegment(out LineSegment tmpLine))
            {
                polyline = new[] { tmpLine.StartPoint, tmpLine.EndPoint };
                return true;
            }
            return false;
        }

        public void TransformEndPoint(IDatumTargetLinePointHandle handle, Matrix trans)
        {
        }

        /// <summary>
        /// Handle index 0 yields the start point with isStart true, and any other index yields the
        /// end point. Without a handle or a segment, false is returned with the origin and false as
        /// the outputs.
        /// </summary>
        public bool TryGetPointHandleLocation(IDatumTargetLinePointHandle handle, out Point3D location, out bool isStart)
        {
            location = Point3D.Origin;
            isStart = false;
            if (handle == null)
                return false;

            if (TryGetLineSegment(out LineSegment tmpLine))
            {
                if (((IHasImplicitEvalIndex<int>)handle).ImplicitEvalIndex == 0)
                {
                    location = tmpLine.StartPoint;
                    isStart = true;
                }
                else
                    location = tmpLine.EndPoint;
                return true;
            }

            return false;
        }

        public bool TryGetPointHandleLocation(IDatumTargetLinePointHandle handle, out Point3D location)
        {
            bool isStart;
            return TryGetPointHandleLocation(handle, out location, out isStart);
        }

        #region IDatumTarget Members

        private IPlane cachedPlane;

        /// <summary>
        /// The plane passes through the frame origin and spans its X and Y directions, so its
        /// normal follows the surface normal at the target point. It stays cached until the next
        /// update.
        /// </summary>
        public override IPlane Plane
        {
            get
            {
                CheckUpdate();

                if (cachedPlane == null)
                {
                    IFrame frame = this.Frame;
                    if (frame == null)
                        return null;
                    cachedPlane = new Plane(frame.Origin, frame.DirX, frame.DirY);
                }
                return cachedPlane;
            }
        }

        /// <summary>
        /// Moves the target by mapping the transform onto new UV parameters and an added rotation
        /// on the face. The new values are kept only when face extents can still be computed for
        /// them; otherwise the target stays as it was. The start and end parameters are left
        /// unchanged.
        /// </summary>
        public override void Transform(Matrix trans)
        {
            if (DatumTargetPoint.TryGetNewParamsUVForPlanarDatumTarget(trans, this.Frame, this.Plane, this.Face, out var newParamUV, out var deltaRotation))
            {
                // Example: a current rotation of 0.5 rad with a delta of 0.25 rad gives 0.75 rad.
                double newRotation = this.Rotation + deltaRotation;
                if (!TryGetInitialFaceExtents(newParamUV, this.Face, newRotation, out var newStart, out var newEnd))
                    return;
                ParamUV = newParamUV;
                Rotation = newRotation;
            }
        }
        #endregion

        #region IDatumTargetLine Members

        /// <summary>
        /// Parameters along the line through the frame origin in its X direction; the segment's end
        /// points are evaluated at these values.
        /// </summary>
        public double StartParam
        {
            get { return Definition.StartParam; }
            set { Definition.StartParam = value; }
        }

        public double EndParam
        {
            get { return Definition.EndParam; }
            set { Definition.EndParam = value; }
        }

        public override ParamUV ParamUV
        {
            get { return this.Definition.ParamUV; }
            set { this.Definition.ParamUV = value; }
        }
        #endregion

        #region IPlanarEvaluation Members

        /// <summary>
        /// Nullable so that null means not yet computed, which is distinct from a computed empty
        /// box.
        /// </summary>
        private Box? cachedBox;

        // Assumes that the datum target is a child to the master face.
        public override Box GetBoundingBox(Matrix transf)
        {
            CheckUpdate();
            // The cache holds the untransformed box, so a transformed box is built directly.
            if (transf != null && !transf.IsIdentity)
                return TryGetLineSegment(out var tSegment) ? Box.Empty.Include(transf * tSegment.StartPoint).Include(transf * tSegment.EndPoint) : Box.Empty;
            // Example: a segment from (0,0,0) to (2,1,0) gives a box whose opposite corners are
            // those two points.
            if (cachedBox == null)
            {
                // An empty box is cached when there is no segment, so the failure is not retried
                // until the next update.
                cachedBox = Box.Empty;
                if (TryGetLineSegment(out var segment))
                {
                    cachedBox = cachedBox.Value.Include(segment.StartPoint);
                    cachedBox = cachedBox.Value.Include(segment.EndPoint);
                }
            }
            return cachedBox.Value;
        }
        #endregion IPlanarEvaluation Members

        #region Static Utility Methods for Geometry Creation
        /// <summary>
        /// Computes a parameter range that covers the face along the rotated X direction. The
        /// face's extreme points toward +X and toward -X are projected onto the line through the
        /// frame origin. The span between the projections is then widened at each end, and the
        /// projections' parameters become the start and end. It fails when the frame or either
        /// extreme cannot be found, or when the two projections coincide.
        /// </summary>
        public static bool TryGetInitialFaceExtents(ParamUV paramUV, INominalFace face, double rotation, out double startParam, out double endParam)
        {
            startParam = endParam = 0;
            if (!TryGetRotatedFrame(paramUV, face, rotation, out var frame))
                return false;

            if (!BoundedSpatialHelper.TryGetExtremePoint(face, frame.DirX, frame.DirY, frame.DirZ, out var startPoint))
                return false;
            if (!BoundedSpatialHelper.TryGetExtremePoint(face, -frame.DirX, frame.DirY, frame.DirZ, out var endPoint))
                return false;

            var lineAlongDir = new Line(frame.Origin, frame.DirX);
            startPoint = ((IHasCurve)lineAlongDir).ProjectPoint(startPoint).Point;
            endPoint = ((IHasCurve)lineAlongDir).ProjectPoint(endPoint).Point;

            // The start point lies on the +X side, so diff points along the line's direction.
            var diff = startPoint - endPoint;
            if (Accuracy.LengthIsZero(diff.Magnitude))
                return false;

            // extend each end by 5% of the length.
            var delta = diff.Magnitude / 20;
            // Example: projections 10 units apart give a delta of 0.5, so the start moves 0.5
            // further along +X and the end moves 0.5 along -X, for a span of 11.
            startPoint += lineAlongDir.Direction * delta;
            endPoint -= lineAlongDir.Direction * delta;

            // Because the start lies on the +X side of the end, the two parameters are returned in
            // that order along the line.
            startParam = ((IHasCurve)lineAlongDir).ProjectPoint(startPoint).Param;
            endParam = ((IHasCurve)lineAlongDir).ProjectPoint(endPoint).Param;
            return true;
        }
        #endregion

        #region IDatumTargetLine Members

        private LineSegment cachedSegment = null;

        /// <summary>
        /// Builds the segment from the frame's X line evaluated at StartParam and EndParam and
        /// stores it through the ref cache, so later calls return the stored segment without
        /// reading the frame again. The transform is applied only when the segment is first built.
        /// Without a frame nothing is cached and false is returned.
        /// </summary>
        public static bool TryGetLineSegment(IDatumTargetLine geom, Matrix transform, ref LineSegment cachedSegment, out LineSegment segment)
        {
            segment = null;
            if (cachedSegment == null)
            {
                var frame = geom.Frame;
                if (frame == null)
                    return false;
                var start = geom.StartParam;
                var end = geom.EndParam;
                var line = new Line(frame.Origin, frame.DirX);
                var startPoint = line.Evaluate(start).Point;
                var endPoint = line.Evaluate(end).Point;
                cachedSegment = new LineSegment(startPoint, endPoint);
                if (!transform.IsIdentity)
                    cachedSegment = cachedSegment.CreateTransformedCopy(transform);
            }
            segment = cachedSegment;
            return segment != null;
        }

        public bool TryGetLineSegment(out LineSegment segment)
        {
            segment = null;
            CheckUpdate();

            // Update clears cachedSegment, so the segment is rebuilt from the current parameters
            // after each update.
            return TryGetLineSegment(this, Matrix.Identity, ref cachedSegment, out segment);
        }
        #endregion

        #region DatumTarget Methods
        private INominalFace cachedNominalFace;
        private IMoniker<INominalFace> lastNominalFaceMoniker = null;
        /// <summary>
        /// The face is resolved from the definition's moniker through the shared evaluation cache,
        /// which keeps the last moniker alongside the face it resolved to.
        /// </summary>
        public override INominalFace Face
        {
            get
            {
                return EvaluationHelper.GetCachedEvaluation(Context, Definition.FaceMoniker, ref cachedNominalFace, ref lastNominalFaceMoniker);
            }
        }

        /// <summary>
        /// Retrieves the origin and associated coordinate system in global space.
        /// </summary>
        /// <param name="masterParamUV">Parametric (U,V) coordinates on the master face</param>
        /// <param name="face">The face to evaluate on.</param>
        /// <param name="point">Returns the point in global coordinates</param>
        public static bool TryGetSurfaceMathEvaluation(ParamUV masterParamUV, INominalFace face, out Point3D point)
        {
            // Discards the two directions and returns only the global point.
            return TryGetSurfaceMathEvaluation(masterParamUV, face, out point, out var dirX, out var dirY);
        }

        /// <summary>
        /// Retrieves the origin and associated coordinate system in global space.
        /// </summary>
        /// <param name="masterParamUV">Parametric (U,V) coordinates on the master face</param>
        /// <param name="face">The face to evaluate on.</param>
        /// <param name="point">Returns the point in global coordinates</param>
        /// <param name="dirX">Direction for U</param>
        /// <param name="dirY">Direction for V</param>
        public static bool TryGetSurfaceMathEvaluation(ParamUV masterParamUV, INominalFace face, out Point3D point, out Direction dirX, out Direction dirY)
        {
            point = Point3D.Origin;
            dirX = dirY = Direction.Zero;
            if (face == null)
                return false;
            // The surface is evaluated on the master face's modeler face, so the UV is in master
            // parameters. The result is mapped into global space with the master-to-global
            // transform.
            Matrix masterToGlobal = TransformOcc.GetTransformFromMaster(face);
            // The cast requires the master to be an IDesignFace; any other kind of face throws.
            IFace modelerFace = ((IDesignFace)Occurrence.GetMaster(face)).ModelerFace;
            if (modelerFace == null)
                return false;
            var math = ((IHasSurface)modelerFace).EvaluateMath(masterParamUV);
            if (math == null)
                return false;
            point = masterToGlobal * math.Point;
            dirX = masterToGlobal * math.UDerivative.Direction;
            var normal = masterToGlobal * math.Normal;
            // dirY is the normal crossed with the U direction, which makes (dirX, dirY, normal)
            // right-handed. The normal is taken from the master surface and mapped to global space.
            dirY = Direction.Cross(normal, dirX);
            return true;
        }

        /// <summary>
        /// The attachment point is cached on the first success; a failed evaluation is not cached,
        /// so it is retried on the next call.
        /// </summary>
        private Point3D? cachedOrigin;
        public override bool TryGetAttachmentPoint(out Point3D origin)
        {
            origin = Point3D.Origin;
            CheckUpdate();
            if (!cachedOrigin.HasValue)
            {
                if (TryGetSurfaceMathEvaluation(ParamUV, Face, out var eval))
                    cachedOrigin = eval;
                else
                    return false;
            }
            origin = cachedOrigin.Value;
            return true;
        }

        public override double Rotation
        {
            get { return Definition.Rotation; }
            set { Definition.Rotation = value; }
        }

        /// <summary>
        /// Takes the frame at the UV point from DatumTargetPoint and, for a nonzero angle, rotates
        /// it about the line through its origin along DirZ. This turns DirX within the tangent
        /// plane, so the datum line pivots about the target point.
        /// </summary>
        public static bool TryGetRotatedFrame(ParamUV paramUV, INominalFace face, double angle, out IFrame frame)
        {
            if (!DatumTargetPoint.TryGetFrame(paramUV, face, out frame))
                return false;
            if (angle != 0)
            {
                var geom = new Line(frame.Origin, frame.DirZ);
                var m4 = Matrix.CreateRotationAboutAxis(geom, angle);
                if (!m4.IsIdentity)
                    frame = frame.CreateTransformedCopy(m4);
            }
            return true;
        }

        private IFrame cachedFrame = null;
        /// <summary>
        /// A failed frame lookup leaves cachedFrame null, so the lookup is retried on every read
        /// until it succeeds.
        /// </summary>
        public override IFrame Frame
        {
            get
            {
                CheckUpdate();
                if (cachedFrame == null && !TryGetRotatedFrame(ParamUV, Face, Rotation, out cachedFrame))
                    return null;
                return cachedFrame;
            }
        }
        #endregion

        /// <summary>
        /// Only the face counts as a dependency, compared by reference with the resolved face.
        /// </summary>
        public override bool IsDependentOn(IEvaluation eval)
        {
            return this.Face == eval;
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        /// <summary>
        /// After the base update, the handle cache is invalidated and the current update state is
        /// recorded, so CheckUpdateChildrenCache does not invalidate it a second time. Every cached
        /// geometry value is then cleared so that each is recomputed from the new definition on its
        /// next access.
        /// </summary>
        public override void Update()
        {
            base.Update();
            pointHandlesCache.Invalidate();
            updateStateAtLastCacheUpdate = this.Definition.UpdateState;

            cachedBox = null;
            cachedFrame = null;
            cachedPlane = null;
            cachedOrigin = null;
            cachedSegment = null;
        }
    }
}
