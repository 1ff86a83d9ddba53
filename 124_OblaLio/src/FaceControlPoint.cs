/*
 * Exposes the NURBS control points of a face as individual evaluable objects, one per grid entry,
 * and answers queries about the grid's positions, periodicity and index mapping. A nested cache
 * per master face reads the face's NURBS data, picks the rows and columns to show, copies their
 * positions into a local grid and yields one child per grid cell. The static query methods map any
 * face occurrence to its master, build or fetch that cache, then map results back to the
 * occurrence. Each control point object holds its cache and a relative index, and reads its
 * position from the cache on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// A control point is named by its relative index, an offset from the start of the shown span.
    /// AbsoluteIndex adds the span start back to give the row and column in the face's full NURBS
    /// grid.
    /// </summary>
    public class FaceControlPoint : ImplicitEvaluation<IFaceControlPoint>, IFaceControlPoint
    {
        /// <summary>
        /// One child cache per master face, keyed by the face's moniker. Occurrences share their
        /// master's cache.
        /// </summary>
        static readonly WeakDictionary<IMoniker<INominalFace>, FaceControlPointChildCache> caches = new WeakDictionary<IMoniker<INominalFace>, FaceControlPointChildCache>();
        /// <summary>
        /// Global display switches. Each cache records the values used by its last build, so
        /// changing either one makes every cache rebuild the next time it is checked.
        /// </summary>
        static bool hideOffFacePoints = false;
        static bool hideFaceSeams = true;

        class FaceControlPointChildCache : ImplicitChildCache<INominalFace, IFaceControlPoint, Pair<int, int>>
        {
            /// <summary>
            /// The parent's update state seen at the last check. A change in it means the face
            /// geometry may differ.
            /// </summary>
            IUpdateState parentUpdateState;
            bool thisHideOffFacePoints;
            bool thisHideFaceSeams;
            /// <summary>
            /// Positions of the shown control points, indexed relatively: [0,0] is the point at
            /// (uSpan.First, vSpan.First).
            /// </summary>
            Point3D[,] controlPoints;
            SplinePeriodicity periodicU;
            SplinePeriodicity periodicV;
            /// <summary>
            /// Inclusive first and last absolute indices of the shown control points in each
            /// direction.
            /// </summary>
            internal Pair<int, int> uSpan;
            internal Pair<int, int> vSpan;

            public FaceControlPointChildCache(INominalFace parent)
                : base(parent)
            {
            }

            /// <summary>
            /// Invalidates the cache when the face's update state changes or when either global
            /// switch differs from the value captured at the last build. The new update state is
            /// stored here, while the switch values are stored by GetChildData.
            /// </summary>
            protected override void CheckUpdateParent(INominalFace parent)
            {
                if (parent.UpdateState != parentUpdateState ||
                    thisHideOffFacePoints != hideOffFacePoints ||
                    thisHideFaceSeams != hideFaceSeams)
                {
                    parentUpdateState = parent.UpdateState;
                    Invalidate();
                }
            }

            /// <summary>
            /// Produces one relative (u, v) index per shown control point and, as a side effect,
            /// rebuilds the spans, periodicity and position grid. Subdivision faces and faces
            /// without a usable NURBS grid yield nothing, which leaves the cache with no children.
            /// </summary>
            protected override IEnumerable<Pair<int, int>> GetChildData(INominalFace parent)
            {
                if (parent.ModelerFace is ISubDivFace)
                    yield break;
                NurbsSurfaceData data = parent.ModelerFace.GetNurbsData(false);
                if (data == null || data.uN < 1 || data.vN < 1)
                    yield break;

                ControlPoint[,] points = data.ControlPoints;
                uSpan = default(Pair<int, int>);
                vSpan = default(Pair<int, int>);

                thisHideOffFacePoints = hideOffFacePoints;
                // When off-face points are hidden on a non-analytic face, the U and V ranges come
                // from the bounding box of the edges' parameter-space curves (X as U, Y as V).
                // BSplineMath then turns those ranges into the control point spans that affect
                // them.
                if (thisHideOffFacePoints && !parent.ModelerFace.IsAnalytic)
                {
                    NurbsData UData = data.UNurbsData;
                    NurbsData VData = data.VNurbsData;
                    BoxUV uv = parent.ModelerFace.BoxUV;
                    Box bounds = Box.Empty;
                    foreach (INominalEdge edge in parent.Edges)
                    {
                        SplineCurve sc = SplineCurve.Create(edge.ModelerEdge.GetPCurve(parent.ModelerFace));
                        bounds += sc.GetBoundingBox(sc.Parameterization.Range);
                    }
                    uv = new BoxUV(new Interval(bounds.Min.X, bounds.Max.X),
                                   new Interval(bounds.Min.Y, bounds.Max.Y));
                    uSpan = BSplineMath.FindRelevantControlPointSpan(UData, uv.IntervalU);
                    vSpan = BSplineMath.FindRelevantControlPointSpan(VData, uv.IntervalV);
                }
                // A span with a -1 end, or one covering fewer than two indices, falls back to the
                // full range. For example, with uN = 6 it becomes (0, 5).
                if (uSpan.First == -1 || uSpan.Second == -1 || uSpan.Second - uSpan.First < 1)
                    uSpan = new Pair<int, int>(0, data.uN - 1);
                if (vSpan.First == -1 || vSpan.Second == -1 || vSpan.Second - vSpan.First < 1)
                    vSpan = new Pair<int, int>(0, data.vN - 1);

                // Periodicity is decided from the span before seam trimming, so dropping seam rows
                // below does not change it.
                periodicU = data.uPeriodic ? SplinePeriodicity.Periodic :
                    (data.uClosed ? SplinePeriodicity.ClosedControlPoints : SplinePeriodicity.NotPeriodic);
                periodicV = data.vPeriodic ? SplinePeriodicity.Periodic :
                    (data.vClosed ? SplinePeriodicity.ClosedControlPoints : SplinePeriodicity.NotPeriodic);
                // A closed direction stays closed only if the span still reaches within uK of both
                // ends. For example, with uN = 8 and uK = 3, the span (2, 6) stays closed because
                // 2 < 3 and 6 >= 5. The span (3, 6) becomes NotPeriodic.
                if (data.uClosed)
                {
                    if (uSpan.First >= data.uK || uSpan.Second < data.uN - data.uK)
                        periodicU = SplinePeriodicity.NotPeriodic;
                }
                if (data.vClosed)
                {
                    if (vSpan.First >= data.vK || vSpan.Second < data.vN - data.vK)
                        periodicV = SplinePeriodicity.NotPeriodic;
                }

                thisHideFaceSeams = hideFaceSeams;
                // For periodic directions, the first and last indices are dropped from the span.
                // For example, with uN = 6 the span (0, 5) becomes (1, 4), which gives 4 rows
                // instead of 6.
                if (thisHideFaceSeams)
                {
                    if (data.uPeriodic)
                    {
                        if (uSpan.First == 0)
                            uSpan = new Pair<int, int>(1, uSpan.Second);
                        if (uSpan.Second == data.uN - 1)
                            uSpan = new Pair<int, int>(uSpan.First, data.uN - 2);
                    }
                    if (data.vPeriodic)
                    {
                        if (vSpan.First == 0)
                            vSpan = new Pair<int, int>(1, vSpan.Second);
                        if (vSpan.Second == data.vN - 1)
                            vSpan = new Pair<int, int>(vSpan.First, data.vN - 2);
                    }
                }

                // The grid is sized to the span, inclusive at both ends, so the span (1, 4) gives
                // 4 rows.
                this.controlPoints = new Point3D[uSpan.Second - uSpan.First + 1, vSpan.Second - vSpan.First + 1];
                for (int ui = uSpan.First; ui <= uSpan.Second; ui++)
                {
                    for (int vi = vSpan.First; vi <= vSpan.Second; vi++)
                        controlPoints[ui - uSpan.First, vi - vSpan.First] = points[ui, vi].Position;
                }

                // Indices are yielded row-major, u outer and v inner. GetPoint's flat index u *
                // columns + v relies on this order.
                foreach (int u in Walk.Range(0, controlPoints.GetLength(0)))
                {
                    foreach (int v in Walk.Range(0, controlPoints.GetLength(1)))
                        yield return new Pair<int, int>(u, v);
                }
            }

            /// <summary>
            /// Existing children are matched to new data by relative index alone, so a point keeps
            /// its identity across rebuilds while its index stays valid.
            /// </summary>
            protected override bool ChildDataEqual(IFaceControlPoint child, Pair<int, int> data)
            {
                return child.RelativeIndex.First == data.First && child.RelativeIndex.Second == data.Second;
            }

            protected override IFaceControlPoint GetNewChild(INominalFace parent, Pair<int, int> data)
            {
                return new FaceControlPoint(this, parent, data);
            }

            /// <summary>
            /// Returns null when there are no children, no grid, or a flat index outside the child
            /// array. For example, with 4 columns the index (2, 1) maps to 2 * 4 + 1 = 9.
            /// </summary>
            public IFaceControlPoint GetPoint(Pair<int, int> relativeIndex)
            {
                IFaceControlPoint[] points = this.Children;
                if (points.Length < 1 || this.controlPoints == null)
                    return null;
                int index = relativeIndex.First * this.controlPoints.GetLength(1) + relativeIndex.Second;
                if (index < 0 || index >= points.Length)
                    return null;
                return points[index];
            }

            /// <summary>
            /// Throws when the face produced no control points, such as a subdivision face or one
            /// without NURBS data.
            /// </summary>
            public Point3D GetPointLocation(Pair<int, int> uv)
            {
                if (this.Children.Length < 1)
                    throw Error.UnexpectedCaseException("no FaceControlPoint children!");
                return this.controlPoints[uv.First, uv.Second];
            }

            public Point3D[,] Positions
            {
                get
                {
                    if (this.Children.Length < 1)
                        throw Error.UnexpectedCaseException("no FaceControlPoint children!");
                    return this.controlPoints;
                }
            }

            public void GetPeriodicity(out SplinePeriodicity uPeriodic, out SplinePeriodicity vPeriodic)
            {
                if (this.Children.Length < 1)
                    throw Error.UnexpectedCaseException("no FaceControlPoint children!");
                uPeriodic = this.periodicU;
                vPeriodic = this.periodicV;
            }
        }

        /// <summary>
        /// Creates and registers the cache the first time a master face is seen, and afterwards
        /// returns the stored one.
        /// </summary>
        static FaceControlPointChildCache DemandCache(INominalFace masterFace)
        {
            FaceControlPointChildCache cache;
            if (!caches.TryGetValue(masterFace.Moniker, out cache))
            {
                cache = new FaceControlPointChildCache(masterFace);
                caches[masterFace.Moniker] = cache;
            }
            return cache;
        }

        /// <summary>
        /// For an occurrence, returns the occurrences matching the master face's children rather
        /// than the master's own objects.
        /// </summary>
        public static ICollection<IFaceControlPoint> GetFaceControlPoints(INominalFace face)
        {
            INominalFace masterFace = Occurrence.GetMaster(face);
            FaceControlPointChildCache cache = DemandCache(masterFace);

            if (!ReferenceEquals(masterFace, face))
                return Occurrence.GetEquivalentOccurrences<IFaceControlPoint>(face, cache.Children);
            return cache.Children;
        }

        /// <summary>
        /// Returns false when the face has no control points. Otherwise it gives the master face's
        /// relative position grid.
        /// </summary>
        public static bool TryGetFaceControlPointLocations(INominalFace face, out Point3D[,] positions)
        {
            positions = null;
            INominalFace masterFace = Occurrence.GetMaster(face);
            FaceControlPointChildCache cache = DemandCache(masterFace);
            if (cache.Children.Length < 1)
                return false;
            positions = cache.Positions;
            return true;
        }

        /// <summary>
        /// Throws, through the cache, when the face has no control points.
        /// </summary>
        public static void GetFacePeriodicity(INominalFace face, out SplinePeriodicity uPeriodic, out SplinePeriodicity vPeriodic)
        {
            INominalFace masterFace = Occurrence.GetMaster(face);
            FaceControlPointChildCache cache = DemandCache(masterFace);
            cache.GetPeriodicity(out uPeriodic, out vPeriodic);
        }

        /// <summary>
        /// Looks the point up on the master face, then maps it to the equivalent object in the
        /// given occurrence.
        /// </summary>
        public static IFaceControlPoint GetFaceControlPoint(INominalFace face, Pair<int, int> relativeIndex)
        {
            INominalFace masterFace = Occurrence.GetMaster(face);
            FaceControlPointChildCache cache = DemandCache(masterFace);
            IFaceControlPoint child = cache.GetPoint(relativeIndex);

            if (!ReferenceEquals(masterFace, face))
                return Occurrence.GetEquivalentOccurrence(face, child);
            return child;
        }

        /// <summary>
        /// Returns the world frame whatever points are passed in.
        /// </summary>
        public static IFrame GetControlPointFrame(IEnumerable<IFaceControlPoint> controlPoints)
        {
            return Frame.World;
        }

        /// <summary>
        /// Adds the span start to the relative index. For example, with uSpan.First = 1 and
        /// vSpan.First = 0, the relative index (0, 2) becomes (1, 2). GetRelativeIndex below is its
        /// inverse.
        /// </summary>
        public static Pair<int, int> GetAbsoluteIndex(INominalFace face, Pair<int, int> relativeIndex)
        {
            INominalFace masterFace = Occurrence.GetMaster(face);
            FaceControlPointChildCache cache = DemandCache(masterFace);
            return new Pair<int, int>(
                cache.uSpan.First + relativeIndex.First,
                cache.vSpan.First + relativeIndex.Second);
        }

        public static Pair<int, int> GetRelativeIndex(INominalFace face, Pair<int, int> absoluteIndex)
        {
            INominalFace masterFace = Occurrence.GetMaster(face);
            FaceControlPointChildCache cache = DemandCache(masterFace);
            return new Pair<int, int>(
                absoluteIndex.First - cache.uSpan.First,
                absoluteIndex.Second - cache.vSpan.First);
        }
        public static bool HideOffFacePoints
        {
            get { return hideOffFacePoints; }
            set { hideOffFacePoints = value; }
        }

        public static bool HideFaceSeams
        {
            get { return hideFaceSeams; }
            set { hideFaceSeams = value; }
        }

        readonly FaceControlPointChildCache cache;
        readonly Pair<int, int> index;

        /// <summary>
        /// Only the child cache creates instances, passing itself and the relative index.
        /// </summary>
        private FaceControlPoint(FaceControlPointChildCache cache, INominalFace parent, Pair<int, int> index)
            : base(parent)
        {
            this.index = index;
            this.cache = cache;
        }

        /// <summary>
        /// Every moniker accessor below, with either the current context or a given source context,
        /// ends here and yields a moniker built from the parent face and relative index.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new FaceControlPointMoniker<TEvaluation>(this);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new FaceControlPointOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Read from the cache on each access, so it reflects the latest rebuild of the grid.
        /// </summary>
        public Point3D Point
        {
            get
            {
                return this.cache.GetPointLocation(this.index);
            }
        }

        public IMoniker<IFaceControlPoint> Moniker
        {
            get
            {
                return GetMoniker<IFaceControlPoint>(Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        public override void Delete()
        {
        }

        public bool IsReversed
        {
            get { return false; }
        }

        /// <summary>
        /// Always succeeds, wrapping the current position in a point geometry.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = new PointGeometryCurve(Point);
            return true;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry geometry;
            if (this.TryGetGeometry(out geometry))
                return geometry as TGeometry;
            return null;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry geometry;
            return this.TryGetGeometry(out geometry) && (geometry is TGeometry);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return GetMoniker<IGeometric>(Context);
            }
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

        public IMoniker<IFaceControlPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFaceControlPoint>(sourceContext);
        }

        public Pair<int, int> RelativeIndex
        {
            get { return index; }
        }

        public Pair<int, int> AbsoluteIndex
        {
            get
            {
                return GetAbsoluteIndex(Parent, index);
            }
        }

        public INominalFace Parent
        {
            get
            {
                return (INominalFace)base.Parent;
            }
        }

        IMoniker<IControlPoint> IControlPoint.Moniker
        {
            get
            {
                return GetMoniker<IControlPoint>(Context);
            }
        }

        IMoniker<IFaceControlPoint> IHasMoniker<IFaceControlPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetTargetMoniker(sourceContext);
        }

        IMoniker<IFaceControlPoint> IHasMoniker<IFaceControlPoint>.Moniker
        {
            get
            {
                return Moniker;
            }
        }

        IMoniker<IControlPoint> IControlPoint.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IControlPoint>(sourceContext);
        }

        IMoniker<IControlPoint> IHasMoniker<IControlPoint>.Moniker
        {
            get
            {
                return GetMoniker<IControlPoint>(Context);
            }
        }

        IMoniker<IControlPoint> IHasMoniker<IControlPoint>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IControlPoint>(sourceContext);
        }

        public Pair<int, int> ImplicitEvalIndex
        {
            get { return this.index; }
        }

        /// <summary>
        /// Also reports deletion when a rebuild has shrunk the span so that this relative index
        /// falls outside the new grid. For example, index (4, 0) after the span became (1, 3)
        /// counts as deleted, since 4 &gt; 2.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return Parent.IsDeleted ||
                       this.index.First > (cache.uSpan.Second - cache.uSpan.First) ||
                       this.index.Second > (cache.vSpan.Second - cache.vSpan.First);
            }
        }

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get { return this.ImplicitEvalIndex; }
        }
    }
}
