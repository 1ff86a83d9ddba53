/*
 * Shoulder jog points sit next to one of a leader's terminators, which the code calls the
 * determinant, and measure their length along that terminator's direction. The abstract class
 * projects the terminator's outer point onto that direction and adds a stored offset, or else the
 * default shoulder length from detail settings. The start and end subclasses choose which
 * terminator index to use and insert the new point beside it. The offset direction is read from
 * the determinant once, cached, and cleared again by Update.
 */
using System;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents a jog from a leader at one of its terminators, running
    /// along the direction of that terminator.
    /// </summary>
    public abstract class ShoulderLeaderPoint : AbstractJogLeaderPoint, IShoulderLeaderPoint
    {

        #region IAnnotationLeaderPoint Members

        /// <summary>
        /// See <see cref="IShoulderLeaderPoint"/>.
        /// </summary>
        protected internal ShoulderLeaderPoint(IEvalContext context, IShoulderLeaderPointDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// See <see cref="IShoulderLeaderPoint"/>.
        /// </summary>
        public IMoniker<IShoulderLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IShoulderLeaderPoint>(sourceContext);
        }

        /// <summary>
        /// See <see cref="IShoulderLeaderPoint"/>.
        /// </summary>
        public IMoniker<IShoulderLeaderPoint> Moniker
        {
            get
            {
                return GetMoniker<IShoulderLeaderPoint>(Context);
            }
        }

        #endregion

        #region AbstractJogLeaderPoint Members

        /// <summary>
        /// Gets the definition for this instance.
        /// </summary>
        public new IShoulderLeaderPointDef Definition
        {
            get { return (IShoulderLeaderPointDef)base.Definition; }
        }

        #endregion

        #region IShoulderLeaderPoint Members

        /// <summary>
        /// See <see cref="IShoulderLeaderPoint"/>.
        /// </summary>
        public double? OffsetFromOuterPoint
        {
            // The offset is stored on the definition; null means the default shoulder length from
            // detail settings is used instead.
            get { return Definition.OffsetFromOuterPoint; }
            set { Definition.OffsetFromOuterPoint = value; }
        }

        private double DefaultLeaderShoulderLength
        {
            get
            {
                IDetailSettings settings = DetailSettingsHelper.GetSettings(this);

                // With no detail settings the default shoulder length is 0, so an unset offset
                // then adds nothing to Distance.
                return settings == null ? 0 : settings.DefaultLeaderShoulderLength;
            }
        }

        private double OuterDistance
        {
            get
            {
                // For example, with no stored offset and a settings default of 5 this returns 5,
                // while a stored offset of -2 is returned as -2.
                if (!OffsetFromOuterPoint.HasValue)
                {
                    return DefaultLeaderShoulderLength;
                }
                return OffsetFromOuterPoint.Value;
            }
        }

        /// <summary>
        /// Returns the determinant's location as refPoint and a possibly farther outer point. With
        /// no determinant, both points are the origin. For a non-terminal determinant, the outer
        /// point equals the location. For a parent terminal, its own outer point is used when it
        /// can evaluate one. For an external terminal, the outer point of its referenced derived
        /// point is used when that can be evaluated. Every other case falls back to the location.
        /// </summary>
        private void GetOffsetReferences(out Point3D refPoint, out Point3D outerPoint, out Direction direction)
        {
            IAnnotationLeaderPoint determinant;
            GetOffsetDirectionAndDeterminant(out direction, out determinant);
            if (determinant == null)
            {
                // With both points at the origin the projection is zero, so Distance reduces to
                // OuterDistance clamped at 0.
                refPoint = outerPoint = Point3D.Origin;
                return;
            }
            refPoint = determinant.Location;
            if (!(determinant is ITerminalLeaderPoint))
            {
                outerPoint = refPoint;
                return;
            }
            IParentTerminalLeaderPoint parentTerm = determinant as IParentTerminalLeaderPoint;
            if (parentTerm != null && parentTerm.TryEvaluateOuterPoint(out outerPoint))
            {
                return;
            }
            IExternalTerminalLeaderPoint extTerm = determinant as IExternalTerminalLeaderPoint;

            if (extTerm != null)
            {
                IDerivedPointOnAnnotation ddp = extTerm.PointReference as IDerivedPointOnAnnotation;
                if (ddp != null && ddp.TryEvaluateOuterPoint(Context, out outerPoint))
                    return;
            }
            outerPoint = refPoint;
        }

        /// <summary>
        /// See <see cref="IRelativeLeaderPoint"/>.
        /// </summary>
        public override double Distance
        {
            get
            {
                Point3D refPoint, outerPoint;
                Direction direction;
                GetOffsetReferences(out refPoint, out outerPoint, out direction);
                // For example, with direction DirX, refPoint (0,0,0), outerPoint (3,1,0) and
                // offset 2, the projection is 3 and the length is 5. An offset of -4 would give
                // -1, which is returned as 0.
                double length = Vector.Dot(direction, outerPoint - refPoint) + OuterDistance;
                return Math.Max(0, length);
            }
            set
            {
                Point3D refPoint, outerPoint;
                Direction direction;
                GetOffsetReferences(out refPoint, out outerPoint, out direction);
                double toOuterPoint = Vector.Dot(direction, (outerPoint - refPoint));
                // This inverts the getter. Setting 5 with a projection of 3 stores an offset of 2.
                // Setting 1 stores -2, which is allowed and puts the shoulder end short of the
                // outer point. A negative value is first raised to 0.
                double toOffset = Math.Max(0, value) - toOuterPoint;
                OffsetFromOuterPoint = toOffset;
            }
        }

        /// <summary>
        /// Holds the determinant's direction between calls; it is null until first read and again
        /// after Update.
        /// </summary>
        Direction? cachedOffsetDirection;

        private void GetOffsetDirectionAndDeterminant(out Direction offsetDirection, out IAnnotationLeaderPoint determinant)
        {
            // CheckUpdate runs before Determinant is read, so both the determinant and the cached
            // direction reflect the current leader state.
            CheckUpdate();
            determinant = Determinant;
            if (!this.cachedOffsetDirection.HasValue)
            {                
                // When there is no determinant, DirX is returned without being cached, so a later
                // call picks up the real direction once a determinant exists.
                if (determinant == null)                    
                {
                    offsetDirection = Direction.DirX;
                    return;
                }

                // Only the direction is cached; the determinant itself is fetched fresh on every
                // call.
                this.cachedOffsetDirection = determinant.Direction;
                offsetDirection = this.cachedOffsetDirection.Value;
            }
            else
            {
                offsetDirection = this.cachedOffsetDirection.Value;
            }            
        }


        /// <summary>
        /// See <see cref="IRelativeLeaderPoint"/>.
        /// </summary>
        public override Direction OffsetDirection
        {
            get
            {
                IAnnotationLeaderPoint determinant;
                Direction offsetDirection;
                GetOffsetDirectionAndDeterminant(out offsetDirection, out determinant);
                return offsetDirection;
            }
            set
            {
                // we don't need to touch this, since it's dependent on
                // the determinant which is one of the ends of the leader
            }
        }

        /// <summary>
        /// See <see cref="IRelativeLeaderPoint"/>.
        /// </summary>
        public override AttachmentDirectionType NaturalDirectionType
        {
            get { return AttachmentDirectionType.Normal; }
        }

        #endregion

        #region IEvaluation Members

        /// <exclude/>
        public new void Update()
        {
            // Base evaluation runs first, then the cache is dropped so the next OffsetDirection or
            // Distance read takes the determinant's direction again. Because this method hides
            // rather than overrides, the cache is cleared only when Update is called through this
            // type or a subclass.
            base.Update();
            this.cachedOffsetDirection = null;
        }

        #endregion
    }


    /// <summary>
    /// Represents a shoulder jog at the start of a leader.
    /// </summary>
    public class StartShoulderLeaderPoint : ShoulderLeaderPoint, IStartShoulderLeaderPoint
    {

        /// <summary>
        /// Creates a new instance as part of the leader.
        /// </summary>
        /// <param name="parent">The parent leader.</param>
        public static IStartShoulderLeaderPoint Create(ILeader parent)
        {
            Argument.IsNotNull("parent", parent);
            // The index comes from the parent's start terminator and is checked against the point
            // list before anything is created, so an invalid index creates no point.
            int refIndex = GetDeterminantIndex(parent);
            if (refIndex < 0 || refIndex >= parent.Points.Count)
                throw Error.UnexpectedCaseException("refIndex < 0 || refIndex >= parent.Points.Count");
            // The new definition is built from the parent's definition and evaluated in the
            // parent's context, so the point belongs to the same leader it is inserted into.
            IStartShoulderLeaderPoint point = new StartShoulderLeaderPointDef(
                parent.Definition).GetEvaluation(parent.Context);
            // Inserting after the terminator puts the shoulder right behind it; for example, a
            // start terminator at index 0 yields the shoulder at index 1.
            parent.Points.Insert(refIndex + 1, point);
            return point;
        }

        /// <summary>
        /// See <see cref="IShoulderLeaderPoint"/>.
        /// </summary>
        protected internal StartShoulderLeaderPoint(IEvalContext context, IStartShoulderLeaderPointDef def)
            : base(context, def)
        {
        }

        /// <exclude/>
        public IMoniker<IStartShoulderLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IStartShoulderLeaderPoint>(sourceContext);
        }

        /// <exclude/>
        public IMoniker<IStartShoulderLeaderPoint> Moniker
        {
            get
            {
                return GetMoniker<IStartShoulderLeaderPoint>(Context);
            }
        }

        /// <summary>
        /// Gets the definition for this instance.
        /// </summary>
        public new IStartShoulderLeaderPointDef Definition
        {
            get { return (IStartShoulderLeaderPointDef)base.Definition; }
        }

        /// <summary>
        /// Calculates the determinant index of a start jog.
        /// </summary>
        public static int GetDeterminantIndex(ILeader parent)
        {
            // A null parent yields -1, which callers such as Create treat as out of range.
            if (parent == null)
                return -1;
            return parent.StartTerminatorIndex;
        }

        /// <summary>
        /// See <see cref="IAbstractJogLeaderPoint"/>.
        /// </summary>
        public override int DeterminantIndex
        {
            get { return GetDeterminantIndex(Parent); }
        }
    }


    /// <summary>
    /// Represents a shoulder jog at the end of a leader.
    /// </summary>
    public class EndShoulderLeaderPoint : ShoulderLeaderPoint, IEndShoulderLeaderPoint
    {

        /// <summary>
        /// Creates a new instance as part of the leader.
        /// </summary>
        public static IEndShoulderLeaderPoint Create(ILeader parent)
        {
            Argument.IsNotNull("parent", parent);
            // Same range check as the start variant, using the parent's end terminator index.
            int refIndex = GetDeterminantIndex(parent);
            if (refIndex < 0 || refIndex >= parent.Points.Count)
                throw Error.UnexpectedCaseException("refIndex < 0 || refIndex >= parent.Points.Count");
            IEndShoulderLeaderPoint point = new EndShoulderLeaderPointDef(
                parent.Definition).GetEvaluation(parent.Context);
            // Inserting at the terminator's own index places the shoulder just before it. For
            // example, with four points and the end terminator at 3, the shoulder takes index 3
            // and the terminator moves to 4.
            parent.Points.Insert(refIndex, point);
            return point;
        }

        /// <summary>
        /// See <see cref="IShoulderLeaderPoint"/>.
        /// </summary>
        protected internal EndShoulderLeaderPoint(IEvalContext context, IEndShoulderLeaderPointDef def)
            : base(context, def)
        {
        }

        /// <exclude/>
        public IMoniker<IEndShoulderLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEndShoulderLeaderPoint>(sourceContext);
        }

        /// <exclude/>
        public IMoniker<IEndShoulderLeaderPoint> Moniker
        {
            get
            {
                return GetMoniker<IEndShoulderLeaderPoint>(Context);
            }
        }

        /// <summary>
        /// Gets the definition for this instance.
        /// </summary>
        public new IEndShoulderLeaderPointDef Definition
        {
            get { return (IEndShoulderLeaderPointDef)base.Definition; }
        }

        /// <summary>
        /// Calculates the determinant index of an end jog.
        /// </summary>
        public static int GetDeterminantIndex(ILeader parent)
        {
            // A null parent yields -1, so DeterminantIndex is -1 for a point without a parent.
            if (parent == null)
                return -1;
            return parent.EndTerminatorIndex;
        }

        /// <summary>
        /// See <see cref="IAbstractJogLeaderPoint"/>.
        /// </summary>
        public override int DeterminantIndex
        {
            get { return GetDeterminantIndex(Parent); }
        }
    }
}
