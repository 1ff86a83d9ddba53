/*
 * Models a jog leader point whose offset direction can be taken from an adjacent terminal leader
 * point rather than from its own definition. The OffsetDirection getter computes the direction
 * once and caches it until Update or the setter clears the cache. A derived direction is written
 * back to the definition through SaveCalculatedOffsetDirection. Otherwise the direction stored in
 * the definition is used.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class DirectedJogLeaderPoint : AbstractJogLeaderPoint, IDirectedJogLeaderPoint
    {
        protected internal DirectedJogLeaderPoint(IEvalContext context, IDirectedJogLeaderPointDef def) : base(context, def)
        {
        }

        public IMoniker<IDirectedJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDirectedJogLeaderPoint>(sourceContext);
        }

        public IMoniker<IDirectedJogLeaderPoint> Moniker
        {
            get { return GetMoniker<IDirectedJogLeaderPoint>(Context); }
        }

        public IDirectedJogLeaderPointDef Definition
        {
            get { return (IDirectedJogLeaderPointDef)base.Definition; }
        }

        public void Update()
        {
            // The cache is cleared before base.Update, so the next OffsetDirection read recomputes
            // from the current determinant.
            computedOffsetDirection = null;
            base.Update();
        }

        private Direction? computedOffsetDirection;

        public override double Distance
        {
            get { return Definition.Distance; }
            set { Definition.Distance = value; }
        }

        public override Direction OffsetDirection
        {
            get
            {
                CheckUpdate();
                if (computedOffsetDirection == null)
                {
                    IAnnotationLeaderPoint determinant;
                    Direction dir;
                    // A direction taken from the determinant wins and is saved to the definition;
                    // only when no neighbour directs this point does the stored definition value
                    // apply.
                    if (GetIsDirected(out determinant, out dir))
                        computedOffsetDirection = dir;
                    if (computedOffsetDirection != null)
                        Definition.SaveCalculatedOffsetDirection(computedOffsetDirection.Value);
                    else
                        computedOffsetDirection = Definition.OffsetDirection;
                }
                return computedOffsetDirection.Value;
            }
            set
            {
                // While directed, the assigned value is dropped because the determinant decides
                // the direction; the cache is still cleared so the next read recomputes.
                if (!IsDirected)
                    Definition.OffsetDirection = value;
                computedOffsetDirection = null;
            }
        }

        /// <summary>
        /// Succeeds only if the determinant is a terminal point with an attach direction other than
        /// None, sits at an adjacent index (for index 3, determinant index 2 or 4), and has a
        /// non-zero direction; on failure dir remains Zero.
        /// </summary>
        private bool GetIsDirected(out IAnnotationLeaderPoint determinant, out Direction dir)
        {
            determinant = Determinant;
            dir = Direction.Zero;
            if (determinant == null)
                return false;
            ITerminalLeaderPoint terminal = determinant as ITerminalLeaderPoint;
            if (terminal == null)
                return false;
            if (terminal.AttachDirection == AttachmentDirection.None)
                return false;
            if (Math.Abs(Index - determinant.Index) != 1)
                return false;
            dir = determinant.Direction;
            return !dir.IsZero;
        }

        public bool IsDirected
        {
            get
            {
                IAnnotationLeaderPoint determinant;
                Direction dir;
                return GetIsDirected(out determinant, out dir);
            }
        }
    }
}
