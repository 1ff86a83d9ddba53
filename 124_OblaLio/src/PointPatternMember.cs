/*
 * Represents one point of a point pattern, placed at a proportion along the parent pattern's path.
 * The proportion is stored in the definition. Position evaluates the path at that proportion and
 * applies the parent's transform. Transform combines the parent transform with a cached
 * along-curve matrix. Geometry, bounds and monikers are built from Position. Update clears the
 * cached matrix, and Delete first lets the parent claim the deletion.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class PointPatternMember : Evaluation, IPointPatternMember, IBounded
    {
        public static IPointPatternMember Create(IPointPattern parent, double percent)
        {
            // The member is evaluated in the parent pattern's context, with its proportion fixed
            // in the new definition.
            PointPatternMemberDef def = new PointPatternMemberDef(parent.Definition, percent);
            return def.GetEvaluation(parent.Context);
        }

        protected internal PointPatternMember(IEvalContext context, IPointPatternMemberDef def) : base(context, def) { }

        /// <summary>
        /// Both this and Curve return the parent's whole path, which is null when the parent's
        /// generator is not curved.
        /// </summary>
        public ITrimmedCurve FullCurve
        {
            get
            {
                return Parent.Path;
            }
        }

        public ITrimmedCurve Curve
        {
            get
            {
                return Parent.Path;
            }
        }

        public bool LiesOnEdgePoint
        {
            get
            {
                // Checks whether the point exactly equals the path's start or end, or, for a
                // composite path, the start or end of any piece. A null path gives false. The
                // point is taken from the untransformed path, without the parent transform, so it
                // is compared in the same space as the curve ends.
                ITrimmedCurve curve = FullCurve;
                if (curve == null)
                    return false;
                Point3D point = curve.EvalProportion(Percent).Point;
                if (curve.StartPoint == point || curve.EndPoint == point)
                    return true;
                CompositeCurve comp = curve.Curve as CompositeCurve;
                if (comp != null)
                    foreach (ITrimmedCurve part in comp.TrimmedCurves)
                        if (part.StartPoint == point || part.EndPoint == point)
                            return true;
                return false;
            }
        }

        public double Percent
        {
            get
            {
                return Definition.Percent;
            }
        }

        Box IBounded.GetBoundingBox(Matrix transform)
        {
            // A single-point box: Position already includes the parent transform, and the given
            // matrix is applied on top of it.
            return new Box(transform * Position);
        }

        public IPatternBase Pattern
        {
            get
            {
                return Parent;
            }
        }

        private Matrix transform;
        public Matrix Transform
        {
            get
            {
                // The matrix from the path's point at proportion 0 to its point at Percent is
                // cached until Update. The parent transform is multiplied in on every read, so a
                // changed parent transform shows without clearing the cache.
                if (transform == null)
                    transform = CompositeCurve.GetTransformAlongCurve(Curve, Curve.EvalProportion(0), Curve.EvalProportion(Percent), true);
                return Parent.Transform * transform;
            }
            set
            {
                throw Error.NotImplementedException(this);
            }
        }
        public IMoniker<IPointPatternMember> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IPointPatternMember>(sourceContext); ;
        }
        public IMoniker<IPointPatternMember> Moniker
        {
            get
            {
                return base.GetMoniker<IPointPatternMember>(Context);
            }
        }
        public IPointPatternMemberDef Definition
        {
            get
            {
                return (IPointPatternMemberDef)base.Definition;
            }
        }
        public new IPointPattern Parent
        {
            get
            {
                return (IPointPattern)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        private CachedDataState cachedDataState;

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        public new void RecordUpdateState(IUpdateState state)
        {
            // Unlike in PointPattern, the base state is recorded first and the parent's pattern
            // base second.
            base.RecordUpdateState(state);

            Parent.PatternBase.RecordUpdateState(Context, state);
        }
        public new void Update()
        {
            base.Update();
            transform = null;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PointPatternMemberOcc((ITransformInstance)instance, this);
        }

        public Point3D Position
        {
            get
            {
                // With no path the member sits at the origin. Otherwise, a path point (5,0,0)
                // under a parent transform translating by (0,0,2) gives (5,0,2).
                if (Curve == null)
                    return Point3D.Origin;

                return Parent.Transform * Curve.EvalProportion(Percent).Point;
            }
        }

        public override void Delete()
        {
            // A parent that implements IDeleteParent can take over the deletion. PointPattern
            // returns false, so base.Delete runs.
            IDeleteParent delParent = Parent as IDeleteParent;
            if (delParent != null && delParent.HandleChildDeletion(this))
                return;
            base.Delete();
        }

        /// <summary>
        /// The explicit moniker members all return IGeometric-typed monikers, either from this
        /// context or from the given source context.
        /// </summary>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return base.GetMoniker<IGeometric>(Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IGeometric>(sourceContext);
        }

        public bool IsReversed
        {
            get
            {
                return false;
            }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            // Each call builds a new point geometry from the current Position. TryGetGeometry
            // always succeeds, while GetGeometry returns null when TGeometry does not match
            // PointGeometryCurve.
            geometry = new PointGeometryCurve(Position);
            return true;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return new PointGeometryCurve(Position) as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return new PointGeometryCurve(Position) is TGeometry;
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return base.GetMoniker<IGeometric>(Context);
            }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IGeometric>(sourceContext);
        }
    }
}
