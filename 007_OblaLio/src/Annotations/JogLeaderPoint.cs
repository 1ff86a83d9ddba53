/*
 * Wraps jog-point definitions in leaders as evaluated objects. The abstract base forwards Distance
 * and OffsetDirection to its definition, so reads and writes act on the definition, not on fields
 * of the wrapper. The start and end variants differ only in the definition type they build and in
 * which terminator index of the parent leader they report as their determinant index. Their Create
 * factories build a definition from the parent's definition, evaluate it in the parent's context
 * and insert it into the parent's Points at the given index. The location overloads create a point
 * with zero offset and then try to move it there.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;

#pragma warning disable 1591
namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents a Jog point in a Leader
    /// </summary>
    public abstract class JogLeaderPoint : AbstractJogLeaderPoint, IJogLeaderPoint
    {
        protected internal JogLeaderPoint(IEvalContext context, IJogLeaderPointDef def) : base(context, def)
        {
        }

        /// <summary>
        /// Unlike Moniker, which always uses this point's own Context, this resolves the moniker
        /// against the caller-supplied context.
        /// </summary>
        public IMoniker<IJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IJogLeaderPoint>(sourceContext);
        }

        public IMoniker<IJogLeaderPoint> Moniker
        {
            get { return GetMoniker<IJogLeaderPoint>(Context); }
        }

        #region Properties

        /// <summary>
        /// Hides the base Definition with a narrower type; the cast holds because the constructor
        /// only accepts an IJogLeaderPointDef.
        /// </summary>
        public new IJogLeaderPointDef Definition
        {
            get { return (IJogLeaderPointDef)base.Definition; }
        }

        public override double Distance
        {
            // No value is stored here; both accessors go straight to the definition, so the
            // wrapper and its definition never disagree.
            get { return Definition.Distance; }
            set { Definition.Distance = value; }
        }

        public override Direction OffsetDirection
        {
            get { return Definition.OffsetDirection; }
            set { Definition.OffsetDirection = value; }
        }

        #endregion Properties
    }

    /// <summary>
    /// Represents a Jog point in a Leader
    /// </summary>
    public class StartJogLeaderPoint : JogLeaderPoint, IStartJogLeaderPoint
    {
        #region public

        public static IStartJogLeaderPoint Create(ILeader parent, int index, Direction offsetDirection, double distance)
        {
            Argument.IsNotNull("parent", parent);
            // The definition is tied to the parent's definition and evaluated in the parent's
            // context, so the new point lives in the same context as its leader.
            var result = new StartJogLeaderPointDef(parent.Definition, offsetDirection, distance).GetEvaluation(
                parent.Context);
            // Insertion happens after evaluation, so the returned point is already in the leader's
            // point list at index.
            parent.Points.Insert(index, result);
            return result;
        }

        /// <summary>
        /// Creates a jog point and places it at the given location
        /// </summary>
        public static IStartJogLeaderPoint Create(ILeader parent, int index, Point3D location)
        {
            Argument.IsNotNull("parent", parent);
            // Delegates with Direction.Zero and distance 0 so the point starts without an offset;
            // it is inserted before TrySetPoint attempts placement.
            var result = StartJogLeaderPoint.Create(parent, index, Direction.Zero, 0);
            result.TrySetPoint(location);
            return result;
        }

        #endregion public

        #region protected internal

        protected internal StartJogLeaderPoint(IEvalContext context, IStartJogLeaderPointDef def) : base(context, def)
        {
        }

        public IMoniker<IStartJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IStartJogLeaderPoint>(sourceContext);
        }

        public IMoniker<IStartJogLeaderPoint> Moniker
        {
            get { return GetMoniker<IStartJogLeaderPoint>(Context); }
        }

        #endregion protected internal

        #region Properties

        public new IStartJogLeaderPointDef Definition
        {
            get { return (IStartJogLeaderPointDef)base.Definition; }
        }

        /// <summary>
        /// A null parent yields -1 rather than throwing, so a point with no Parent reports -1
        /// through DeterminantIndex.
        /// </summary>
        public static int GetDeterminantIndex(ILeader parent)
        {
            if (parent == null)
            {
                return -1;
            }
            return parent.StartTerminatorIndex;
        }

        public override int DeterminantIndex
        {
            get
            {
                return StartJogLeaderPoint.GetDeterminantIndex(Parent);
            }
        }

        #endregion Properties
    }

    public class EndJogLeaderPoint : JogLeaderPoint, IEndJogLeaderPoint
    {
        #region public

        public static IEndJogLeaderPoint Create(ILeader parent, int index, Direction offsetDirection, double distance)
        {
            Argument.IsNotNull("parent", parent);
            var result = new EndJogLeaderPointDef(parent.Definition, offsetDirection, distance).GetEvaluation(
                parent.Context);
            parent.Points.Insert(index, (IAnnotationLeaderPoint)result);
            return result;
        }

        public static IEndJogLeaderPoint Create(ILeader parent, int index, Point3D location)
        {
            Argument.IsNotNull("parent", parent);
            // Same two-step pattern as the start variant: insert with zero offset, then attempt
            // placement.
            var result = EndJogLeaderPoint.Create(parent, index, Direction.Zero, 0);
            result.TrySetPoint(location);
            return result;
        }

        #endregion public

        #region protected internal

        protected internal EndJogLeaderPoint(IEvalContext context, IEndJogLeaderPointDef def) : base(context, def)
        {
        }

        public IMoniker<IEndJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEndJogLeaderPoint>(sourceContext);
        }

        public IMoniker<IEndJogLeaderPoint> Moniker
        {
            get { return GetMoniker<IEndJogLeaderPoint>(Context); }
        }

        #endregion protected internal

        #region Properties

        public new IEndJogLeaderPointDef Definition
        {
            get { return (IEndJogLeaderPointDef)base.Definition; }
        }

        /// <summary>
        /// Mirrors the start version but reads EndTerminatorIndex, which is the only behavioural
        /// difference between the two point kinds.
        /// </summary>
        public static int GetDeterminantIndex(ILeader parent)
        {
            if (parent == null)
            {
                return -1;
            }
            return parent.EndTerminatorIndex;
        }

        public override int DeterminantIndex
        {
            get
            {
                return EndJogLeaderPoint.GetDeterminantIndex(Parent);
            }
        }

        #endregion Properties
    }
}
