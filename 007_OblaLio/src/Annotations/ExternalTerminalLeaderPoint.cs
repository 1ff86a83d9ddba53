/*
 * Represents a leader end point whose location and direction come from an external derived point
 * geometry. Location and Direction query that geometry once after each Update and write the result
 * into the definition's saved values. When the geometry cannot supply a value, they fall back to
 * the saved values. When the referenced geometry is a datum target point, TryGetTrimmingBoundary
 * builds and caches its outline curves and plane. Update clears the refresh flags and the boundary
 * cache so the next read recomputes.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;


namespace OblaLio.Annotations
{
    public class ExternalTerminalLeaderPoint : TerminalLeaderPoint, IExternalTerminalLeaderPoint
    {
        #region Create
        /// <summary>
        /// Builds a definition under the parent leader's definition, evaluates it in the parent's
        /// context and inserts the evaluation into the parent's point list at index. The returned
        /// point is therefore already part of the leader. Both parent and externalConnect are
        /// checked for null before anything is built.
        /// </summary>
        public static IExternalTerminalLeaderPoint Create(ILeader parent, int index, AttachmentDirection directionChoice, LeaderTerminatorStyle style, IDerivedPointGeometry externalConnect)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("externalConnect", externalConnect);
            IExternalTerminalLeaderPoint pt = new ExternalTerminalLeaderPointDef(parent.Definition, directionChoice, style, externalConnect).GetEvaluation(parent.Context);
            parent.Points.Insert(index, pt);
            return pt;
        }
        #endregion


        protected internal ExternalTerminalLeaderPoint(IEvalContext context, IExternalTerminalLeaderPointDef def)
            : base(context, def) { }


        #region IHaveMonikers methods
        /// <summary>
        /// Gives a moniker typed to this interface, resolved against the caller's context rather
        /// than this point's own, unlike Moniker below.
        /// </summary>
        public IMoniker<IExternalTerminalLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IExternalTerminalLeaderPoint>(sourceContext);
        }

        public new IMoniker<IExternalTerminalLeaderPoint> Moniker
        {
            get { return GetMoniker<IExternalTerminalLeaderPoint>(Context); }
        }

        /// <summary>
        /// The cast holds because the constructor only accepts an IExternalTerminalLeaderPointDef.
        /// </summary>
        public new IExternalTerminalLeaderPointDef Definition
        {
            get { return (IExternalTerminalLeaderPointDef)base.Definition; }
        }
        #endregion


        #region Trimming Boundary
        /// <summary>
        /// Filled by TryGetTrimmingBoundary and cleared by Update; both fields are null whenever
        /// nothing usable is cached.
        /// </summary>
        private IList<ITrimmedCurve> cachedTrimmingBoundary;
        private IPlane cachedTrimmingPlane;

        /// <summary>
        /// Succeeds only for a PointOfDatumTargetPoint that has a plane and a circle or rectangle
        /// shape. The plane out value may already be set when false is returned, so callers must
        /// rely on the result, not on the out values.
        /// </summary>
        private static bool TryGetTrimmingBoundaryFromPointOfDatumTarget(IEvalContext context, IDerivedPointGeometry geometry, out IList<ITrimmedCurve> boundary, out IPlane plane)
        {
            boundary = null;

            plane = null;
            if (geometry == null)
                return false;
            PointOfDatumTargetPoint datumTargetPoint = geometry as PointOfDatumTargetPoint;
            if (datumTargetPoint == null)
                return false;
            IDatumTargetPoint dStateData = datumTargetPoint.GetDatumTargetPoint(context);
            if (dStateData == null)
                return false;

            plane = dStateData.Plane;
            if (plane == null)
                return false;

            Point3D p0, p1, p2, p3;
            switch (dStateData.DatumTargetPointType)
            {
                case DatumTargetPointType.Point:
                    // A point target has no outline: an empty list is handed out, but the result
                    // is false, so the caller discards it and caches nothing.
                    boundary = Collections.EmptyList<ITrimmedCurve>.Default;
                    return false;
                case DatumTargetPointType.Circle:
                    ICircle circle;
                    if (!dStateData.TryGetPointCircle(out circle))
                        return false;

                    // The circle becomes one trimmed curve spanning its full parameter range,
                    // which gives a single closed loop.
                    boundary = new List<ITrimmedCurve>(new ITrimmedCurve[] { TrimmedCurve.Create((ICurve)circle, Circle.CircleParameterization.Range) });
                    return true;
                case DatumTargetPointType.Rectangle:
                    if (!dStateData.TryGetRectangle(out p0, out p1, out p2, out p3))
                        return false;
                    // The four segments chain end to start into a closed loop visiting p0, p1, p3,
                    // p2, which treats p0 and p3 as opposite corners.
                    boundary = new List<ITrimmedCurve>(new ITrimmedCurve[] 
                    { 
                        new LineSegment(p0, p1),
                        new LineSegment(p1, p3),
                        new LineSegment(p3, p2),
                        new LineSegment(p2, p0)
                    });
                    return true;
                default:
                    return false;
            }
        }

        public bool TryGetTrimmingBoundary(out IList<ITrimmedCurve> curves, out IPlane plane)
        {
            plane = null;
            curves = null;

            CheckUpdate();

            // The cache is rebuilt if either field is missing. Because a failed attempt leaves
            // both fields null, a failing target is recomputed on every call.
            if (cachedTrimmingBoundary == null || cachedTrimmingPlane == null)
            {
                // The out arguments are the cache fields; when the helper returns false they are
                // cleared so nothing partial stays cached.
                if (!TryGetTrimmingBoundaryFromPointOfDatumTarget(Context, this.PointReference, out cachedTrimmingBoundary, out cachedTrimmingPlane))
                {
                    cachedTrimmingBoundary = null;
                    cachedTrimmingPlane = null;
                    return false;
                }
            }

            plane = cachedTrimmingPlane;
            curves = cachedTrimmingBoundary;

            // After a successful helper call both fields are non-null, so this is true exactly
            // when a boundary is cached.
            return plane != null && curves != null;
        }
        #endregion


        #region Location and Direction
        /// <summary>
        /// Saved values live on the definition rather than on this evaluation, and they serve as
        /// the fallback whenever the geometry fails.
        /// </summary>
        protected Point3D SavedPoint
        {
            get { return Definition.SavedLocation; }
            set { Definition.SavedLocation = value; }
        }

        /// <summary>
        /// Set after the first Location read following Update, whether or not the refresh
        /// succeeded, so a failing geometry is not queried again until the next Update.
        /// </summary>
        private bool savedPointIsUpdated = false;

        private bool SavedPointIsUpdated
        {
            get { return savedPointIsUpdated; }
            set { savedPointIsUpdated = value; }
        }

        protected Direction SavedDirection
        {
            get { return Definition.SavedDirection; }
            set { Definition.SavedDirection = value; }
        }
        private bool savedDirectionIsUpdated = false;

        private bool SavedDirectionIsUpdated
        {
            get { return savedDirectionIsUpdated; }
            set { savedDirectionIsUpdated = value; }
        }

        public override Point3D Location
        {
            get
            {
                CheckUpdate();

                // Example: if the geometry yields no point curve, TryUpdateLocation returns false,
                // SavedPoint keeps its previous value, and that value is returned.
                if (!SavedPointIsUpdated)
                {
                    Point3D pt;
                    if (TryUpdateLocation(out pt))
                        SavedPoint = pt;
                    SavedPointIsUpdated = true;
                }

                return SavedPoint;
            }
        }

        public override Direction Direction
        {
            get
            {
                CheckUpdate();

                // With no tangent or normal source, the stored direction is returned unchanged and
                // no refresh is attempted.
                if (NaturalDirectionType == AttachmentDirectionType.None)
                    return SavedDirection;

                if (!SavedDirectionIsUpdated)
                {
                    Direction dir;
                    if (TryUpdateDirection(out dir))
                        SavedDirection = dir;
                    SavedDirectionIsUpdated = true;
                }

                return SavedDirection;
            }
        }

        public IDerivedPointGeometry PointReference
        {
            get { return Definition.PointReference; }
            set { Definition.PointReference = value; }
        }

        /// <summary>
        /// Reads the origin of the derived point curve. On a missing reference or curve it reports
        /// Point3D.Origin and false, which Location ignores in favour of the saved point.
        /// </summary>
        public bool TryUpdateLocation(out Point3D point)
        {
            IDerivedPointGeometry geometry = PointReference;

            if (geometry == null)
            {
                point = Point3D.Origin;
                return false;
            }

            IPointCurve target = geometry.GetDerivedGeometry(Context, false);
            if (target == null)
            {
                point = Point3D.Origin;
                return false;
            }
            point = target.Origin;
            return true;
        }


        /// <summary>
        /// Tangent is tested before normal, matching TryUpdateDirection, so geometry offering both
        /// is treated as tangent in both places.
        /// </summary>
        public override AttachmentDirectionType NaturalDirectionType
        {
            get
            {
                IDerivedPointGeometry geometry = PointReference;

                if (geometry == null)
                    return AttachmentDirectionType.None;

                if (geometry is IHasTangent)
                    return AttachmentDirectionType.Tangent;

                if (geometry is IHasNormal)
                    return AttachmentDirectionType.Normal;
                
                return AttachmentDirectionType.None;
            }
        }
        /// <summary>
        /// The out value comes from the geometry's own tangent or normal query. When neither
        /// interface is present, it is Direction.Zero with false.
        /// </summary>
        public bool TryUpdateDirection(out Direction direction)
        {
            IDerivedPointGeometry geometry = PointReference;

            if (geometry == null)
            {
                direction = Direction.Zero;
                return false;
            }

            IHasTangent tangentCapable = geometry as IHasTangent;

            if (tangentCapable != null)
                return tangentCapable.TryGetTangent(Context, false, out direction);

            IHasNormal normalCapable = geometry as IHasNormal;

            if (normalCapable != null)
                return normalCapable.TryGetNormal(Context, out direction);
            
            direction = Direction.Zero;
            return false;
        }

        /// <summary>
        /// Without a reference there is nothing to depend on, so an empty collection is returned.
        /// </summary>
        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                IDerivedPointGeometry geometry = PointReference;
                if (geometry == null)
                    return Collections.EmptyCollection<IEvaluation>.Default;
                return geometry.Determinants(Context);
            }
        }

        /// <summary>
        /// A point with no reference is invalid; otherwise validity is delegated to the geometry,
        /// checked against the context's document.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                IDerivedPointGeometry geometry = PointReference;
                if (geometry == null)
                    return false;
                return geometry.IsValid(Context.Document);
            }
        }
        #endregion


        /// <summary>
        /// Declared with new, so it runs only when called through this type. After the base update
        /// it drops the refresh flags and the boundary cache, so Location, Direction and
        /// TryGetTrimmingBoundary recompute on next use.
        /// </summary>
        public new void Update()
        {
            base.Update();
            SavedPointIsUpdated = false;
            SavedDirectionIsUpdated = false;

            cachedTrimmingBoundary = null;
            cachedTrimmingPlane = null;
        }
    }
}
