/*
 * Defines a section sketch whose curves come from slicing a body with a plane, together with a
 * per-container cache of how a container's curves meet a plane. SectionSketch hands each curve
 * query to its own BodySlicer and refuses Transform. SectionPlaneInfo instances are held per
 * master container in a static cache of weak lists and are found by plane coincidence. Update
 * recomputes in-plane curves and pierce points only when the document's or the sketch curves'
 * update state has changed, and a handler attached in the static constructor prunes the cache on
 * each session update.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    public abstract class SectionSketch : ImplicitSketchBase, ISectionSketch
    {
        /// <summary>
        /// BodySlicer only stores the reference at construction, so the abstract Body, SlicerPlane
        /// and GetSectionCurve are first called on a later query, once the subclass is constructed.
        /// </summary>
        private readonly BodySlicer slicer;

        public abstract INominalBody Body { get; }

        public abstract IPlane SlicerPlane { get; }

        public abstract ISectionCurve GetSectionCurve(FaceAndIndex index);

        protected SectionSketch(IEvaluation parent)
            : base(parent)
        {
            this.slicer = new BodySlicer(this);
        }

        public ICollection<ISectionCurve> GetSectionCurves(INominalFace face)
        {
            return this.slicer.GetSectionSketchCurves(face);
        }

        public IList<TChild> GetAllSectionCurves<TChild>()
        {
            return this.slicer.GetAllSectionCurves<TChild>();
        }

        internal ISketchCurve GetSectionCurveForFace(FaceAndIndex index)
        {
            return this.slicer.GetSectionSketchCurve(index);
        }

        public ITrimmedCurve GetSingleSectionCurve(FaceAndIndex index)
        {
            return this.slicer.GetSectionCurve(index);
        }

        public bool SectionCurveExists(ISectionCurve curve)
        {
            return this.slicer.SectionCurveExists(curve);
        }

        public override bool HasAnySketchCurves
        {
            get { return this.slicer.HasAnySectionCurves; }
        }

        /// <summary>
        /// The curves follow the body and the slicer plane, so the sketch cannot be moved on its
        /// own; as Scale, this always throws.
        /// </summary>
        public override void Transform(Matrix transform)
        {
            throw Error.NotSupportedException(this);
        }
    }

    public sealed class SectionPlaneInfo
    {
        /// <summary>
        /// Holds its infos in weak lists, so infos referenced nowhere else can be collected, while
        /// the dictionary holds the containers themselves until Cleanup removes them.
        /// </summary>
        private static readonly Dictionary<ISketchCurveContainer, WeakList<SectionPlaneInfo>> cache = new Dictionary<ISketchCurveContainer, WeakList<SectionPlaneInfo>>();

        private readonly ISketchCurveContainer masterContainer;
        private readonly IPlane masterSpacePlane;
        /// <summary>
        /// For a master that is a sketch, whether its plane is coincident with the plane; null for
        /// other masters, whose answers then come curve by curve.
        /// </summary>
        private bool? isSketchOnPlane;
        /// <summary>
        /// Crossing points for each curve that meets the plane without lying in it; curves whose
        /// box misses the plane have no entry.
        /// </summary>
        private readonly Dictionary<ISketchCurve, Point3D[]> piercePoints;
        private readonly Set<ISketchCurve> inPlaneCurves;
        /// <summary>
        /// The state seen at the last Update, which stays at its default value until the first one.
        /// </summary>
        private GlobalSketchUpdateState updateState;
        /// <summary>
        /// A shared instance with no container or plane, for which the query methods return early:
        /// every curve counts as on the plane and has no pierce points.
        /// </summary>
        public static SectionPlaneInfo Empty = new SectionPlaneInfo();

        /// <summary>
        /// Runs once, attaching Cleanup to the Updated event of the session that is current at that
        /// time.
        /// </summary>
        static SectionPlaneInfo()
        {
            ((ISessionCore)Session.Current).Updated += SessionUpdatedCleanup;
        }

        private static void SessionUpdatedCleanup(object sender, System.EventArgs e)
        {
            Cleanup();
        }

        /// <summary>
        /// Returns a live cached info whose plane is coincident with the given one, or else creates
        /// and caches a new one. No Update runs here, so a new info holds no results until Update
        /// is called.
        /// </summary>
        public static SectionPlaneInfo DemandSectionPlaneInfo(ISketchCurveContainer masterContainer, IPlane masterPlane)
        {
            WeakList<SectionPlaneInfo> infos;
            if (cache.TryGetValue(masterContainer, out infos))
            {
                foreach (var info in infos.WalkLiveItems)
                {
                    if (Plane.Coincident(info.MasterSpacePlane, masterPlane))
                        return info;
                }
            }

            var newItem = new SectionPlaneInfo(masterContainer, masterPlane);
            if (infos == null)
            {
                infos = new WeakList<SectionPlaneInfo>();
                cache[masterContainer] = infos;
            }
            infos.Add(newItem);
            return newItem;
        }

        public static SectionPlaneInfo DemandAndUpdateSectionPlaneInfo(ISketchCurveContainer masterContainer, IPlane masterPlane)
        {
            SectionPlaneInfo inPlaneCurvesInfo = DemandSectionPlaneInfo(masterContainer, masterPlane);
            inPlaneCurvesInfo.Update();
            return inPlaneCurvesInfo;
        }

        /// <summary>
        /// A sketch answers by itself: all of its curves if it lies on the plane, none otherwise.
        /// An occurrence is mapped to its master, with the plane moved into master space by the
        /// inverse transform, and each hit is mapped back to the equivalent occurrence curve. Other
        /// containers are tested curve by curve.
        /// </summary>
        public static IList<ISketchCurve> GetCurvesOnPlane(ISketchCurveContainer parent, IPlane sketchSpacePlane)
        {
            ISketch sketch = parent as ISketch;
            if (sketch != null)
            {
                if (!SketchHelper.IsSketchOnPlane(sketch, sketchSpacePlane))
                    return EmptyList<ISketchCurve>.Default;

                return sketch.SketchCurves;
            }

            ISketchCurveContainerOcc occ = parent as ISketchCurveContainerOcc;
            if (occ != null)
            {
                parent = occ.Master;
                sketchSpacePlane = sketchSpacePlane.CreateTransformedCopy(occ.TransformFromMaster.Inverse);
            }

            SectionPlaneInfo info = DemandSectionPlaneInfo(parent, sketchSpacePlane);

            List<ISketchCurve> result = new List<ISketchCurve>();
            // Updated once here, so the loop can use the no-update check for every curve.
            info.Update();

            foreach (ISketchCurve curve in parent.SketchCurves)
            {
                if (info.IsCurveOnPlaneNoUpdate(curve))
                {
                    if (occ != null)
                        result.Add(Occurrence.GetEquivalentOccurrence(occ, curve));
                    else
                        result.Add(curve);
                }
            }
            return result;
        }

        /// <summary>
        /// Drops containers that are deleted or whose list has no live info left; removals go
        /// through the helper's modifier rather than straight to the dictionary inside the loop.
        /// </summary>
        public static void Cleanup()
        {
            using (var modifier = DictionaryHelper.GetModifier(cache))
            {
                foreach (var pair in cache)
                {
                    if (pair.Key.IsDeleted || !pair.Value.AnyAlive)
                        modifier.Remove(pair.Key);
                }
            }
        }

        public int InPlaneCurvesCount
        {
            get { return this.inPlaneCurves.Count; }
        }

        /// <summary>
        /// Used only for Empty, which has no container, plane or collections.
        /// </summary>
        private SectionPlaneInfo()
        {
        }

        private SectionPlaneInfo(ISketchCurveContainer masterContainer, IPlane masterSpacePlane)
        {
            this.masterContainer = masterContainer;
            this.masterSpacePlane = masterSpacePlane;
            piercePoints = new Dictionary<ISketchCurve, Point3D[]>();
            inPlaneCurves = new Set<ISketchCurve>();
        }

        public bool IsEmpty
        {
          get { return this == Empty; }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        void AssertUpToDate()
        {
            var sectionPlaneInfo = new GlobalSketchUpdateState(this.masterContainer);
        }

        /// <summary>
        /// Does nothing when the global state equals the last one seen. Otherwise it clears both
        /// caches. For a sketch master the plane test decides for all curves, and no pierce points
        /// are computed when the planes coincide. A sketch off the plane and any other master have
        /// each curve classified by ComputeAndCachePiercePointsOrNull.
        /// </summary>
        public void Update()
        {
          if (this.IsEmpty)
            return;
          var sectionPlaneInfo = new GlobalSketchUpdateState(this.masterContainer);
          if (sectionPlaneInfo == this.updateState)
            return;
          this.updateState = sectionPlaneInfo;
          this.piercePoints.Clear();
          this.inPlaneCurves.Clear();
          var sketch = this.masterContainer as ISketch;
          if (sketch != null)
          {
            this.isSketchOnPlane = Plane.Coincident(sketch.Plane, this.masterSpacePlane);
            if (this.isSketchOnPlane.Value)
              return;
          }
          else
            this.isSketchOnPlane = new bool?();
          foreach (var sketchCurve in this.masterContainer.SketchCurves)
            this.ComputeAndCachePiercePointsOrNull(sketchCurve, sketchCurve.TrimmedCurve, sketchCurve.GetBoundingBox(Matrix.Identity));
        }

        public IEnumerable<KeyValuePair<ISketchCurve, Point3D[]>> WalkPiercePointsNoUpdate()
        {
            return this.piercePoints;
        }

        public ICollection<Point3D> GetPiercePoints(ISketchCurve curve)
        {
            if (this.IsEmpty)
                return EmptyCollection<Point3D>.Default;

            Update();
            return GetPiercePointsNoUpdate(curve);
        }

        public Point3D[] GetPiercePointsNoUpdate(ISketchCurve curve)
        {
            Point3D[] points;
            if (this.IsEmpty)
                return EmptyArray<Point3D>.Default;
          bool? nullable = this.isSketchOnPlane;
          // A sketch lying in the plane has no pierce points for any of its curves.
          if (nullable.GetValueOrDefault() == true & nullable.HasValue)
          {
            return EmptyArray<Point3D>.Default;
          }
          if (this.inPlaneCurves.Contains(curve))
            return EmptyArray<Point3D>.Default;
          if (this.piercePoints.TryGetValue(curve, out points))
            return points;
          return EmptyArray<Point3D>.Default;
        }

        private void ComputeAndCachePiercePointsOrNull(ISketchCurve seg, ITrimmedCurve trimmedCurve, Box boundingBox)
        {
            // Quick box test first, so a curve whose box misses the plane gets no entry at all.
            if (!boundingBox.IntersectsPlane(masterSpacePlane))
                return;

            // A curve lying in the plane is recorded as in-plane instead of being intersected.
            if (masterSpacePlane.ContainsCurve(trimmedCurve))
            {
                inPlaneCurves.Add(seg);
                return;
            }

            // Intersections from the default modeler, reduced to their positions.
            var points = CollectionHelper.ToArray(Modeler.DefaultModeler.Modeler.Intersect(masterSpacePlane, trimmedCurve), PointFromISurfaceCurveIntPoint);
            piercePoints[seg] = points;
        }

        private static Point3D PointFromISurfaceCurveIntPoint(ISurfaceCurveIntPoint intPoint)
        {
            return intPoint.Point;
        }

        /// <summary>
        /// The ref flag lets a caller that checks many curves run Update only once: the first call
        /// sets the flag to true, and later calls skip the update.
        /// </summary>
        public bool IsCurveOnPlaneSingleUpdate(ISketchCurve curve, ref bool updated)
        {
            if (!updated)
            {
                Update();
                updated = true;
            }
            return IsCurveOnPlaneNoUpdate(curve);
        }

        /// <summary>
        /// Reads the cached results only: Empty treats every curve as on the plane, a sketch master
        /// gives one answer for all of its curves, and otherwise only curves found lying in the
        /// plane count.
        /// </summary>
        public bool IsCurveOnPlaneNoUpdate(ISketchCurve curve)
        {
            if (this.IsEmpty)
                return true;

            if (this.isSketchOnPlane.HasValue)
                return this.isSketchOnPlane.Value;
            return this.inPlaneCurves.Contains(curve);
        }

        public bool IsCurveOnPlane(ISketchCurve curve)
        {
            if (this.IsEmpty)
                return true;

            Update();
            if (this.isSketchOnPlane.HasValue)
                return this.isSketchOnPlane.Value;
            return this.inPlaneCurves.Contains(curve);
        }

        public IPlane MasterSpacePlane
        {
            get { return this.masterSpacePlane; }
        }

        /// <summary>
        /// Snapshot used to detect changes. An implicit master records the document's update state,
        /// and any other master records the document-wide counter for sketch curve definitions. The
        /// unused part is set to Empty, so only one part can differ between snapshots.
        /// </summary>
        private struct GlobalSketchUpdateState
        {
            private ObjectId docUpdateState;
            private readonly DefinitionGlobalUpdateState sketchCurveUpdateCounter;

            public GlobalSketchUpdateState(ISketchCurveContainer masterContainer)
            {
                IDocument document = masterContainer.Context.Document;
                if (masterContainer.IsImplicit)
                {
                    this.docUpdateState = document.UpdateState;
                    this.sketchCurveUpdateCounter = DefinitionGlobalUpdateState.Empty;
                }
                else
                {
                    this.docUpdateState = ObjectId.Empty;
                    this.sketchCurveUpdateCounter = document.GetDefinitionGlobalUpdateState(SketchCurveDef.GlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.CreateCounter);
                }
            }

            public bool Equals(GlobalSketchUpdateState other)
            {
                return other.docUpdateState.Equals(this.docUpdateState) && other.sketchCurveUpdateCounter == this.sketchCurveUpdateCounter;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj))
                    return false;
                if (obj.GetType() != typeof(GlobalSketchUpdateState))
                    return false;
                return Equals((GlobalSketchUpdateState)obj);
            }

            public override int GetHashCode()
            {
                return (this.docUpdateState.GetHashCode() * 397) ^ this.sketchCurveUpdateCounter.GetHashCode();
            }

            /// <summary>
            /// Forwards to Equals, so the == in Update compares both parts by value.
            /// </summary>
            public static bool operator ==(GlobalSketchUpdateState left, GlobalSketchUpdateState right)
            {
                return left.Equals(right);
            }

            public static bool operator !=(GlobalSketchUpdateState left, GlobalSketchUpdateState right)
            {
                return !left.Equals(right);
            }
        }

    }
}
