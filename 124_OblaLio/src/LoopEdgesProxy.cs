/*
 * Wraps a loop of nominal edges, plus a side value, as an implicit evaluation owned by a parent
 * edge, so the loop can be handled as one selection group. Create turns occurrence input into
 * masters, builds the proxy there, then maps the result back into the occurrence's context.
 * CreateOccurrence wraps a master proxy for a transform instance. The moniker below holds no data,
 * so all its typed copies are alike.
 */
using OblaLio.Drawing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class LoopEdgesProxy : ImplicitEvaluation<ILoopEdgesProxy>, ILoopEdgesProxy
    {
        readonly ICollection<INominalEdge> loop;
        readonly int side;

        LoopEdgesProxy(INominalEdge parent, ICollection<INominalEdge> loop, int side)
            : base(parent)
        {
            this.loop = loop;
            this.side = side;
        }

        public static ILoopEdgesProxy Create(INominalEdge parent,
            ICollection<INominalEdge> loop,
            int side)
        {
            Argument.IsNotNull(nameof(parent), parent);
            // When the parent is an occurrence, both the parent and the loop are swapped for their
            // masters, so the constructed proxy's parent and loop edges share the master context.
            INominalEdgeOcc occ = parent as INominalEdgeOcc;
            if (occ != null)
            {
                parent = (INominalEdge)occ.Master;
                // The loop is converted together with the parent; converting only one would leave
                // the proxy's edges in a different context from its parent.
                loop = Occurrence.GetMasters(loop);
            }
            ILoopEdgesProxy proxy = new LoopEdgesProxy(parent, loop, side);
            if (occ != null)
                proxy = occ.GetEquivalentOccurrence(proxy);
            return proxy;
        }

        /// <summary>
        /// Hides the base Parent to give it back typed as an edge, which is the master edge when
        /// Create was given an occurrence.
        /// </summary>
        public new INominalEdge Parent
        {
            get { return (INominalEdge)base.Parent; }
        }

        public ICollection<INominalEdge> Loop
        {
            get { return loop; }
        }

        public int Side
        {
            get { return side; }
        }

        public override void Delete() { }

        public bool IsDeleted
        {
            // The proxy keeps no deletion state of its own and counts as deleted exactly when its
            // parent edge is.
            get { return Parent.IsDeleted; }
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new LoopEdgesProxyMoniker<TEvaluation>();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance is cast to ITransformInstance, so an instance of any other kind throws
            // InvalidCastException here.
            return new LoopEdgesProxyOcc((ITransformInstance)instance, this);
        }

        public IMoniker<ILoopEdgesProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ILoopEdgesProxy>(sourceContext);
        }

        ICollection<IEvaluation> ISelectionGroupProxy.Items
        {
            // Builds a new list on each access by casting every loop edge to IEvaluation, so
            // changes to the returned list leave Loop untouched.
            get { return Loop.Cast<IEvaluation>().ToList(); }
        }

        bool ISelectionGroupProxy.ExpandOnSelection => true;
    }

    #region Monikers
    [Serializable]
    public class LoopEdgesProxyMoniker<TEvaluation> : IMoniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        public LoopEdgesProxyMoniker()
        {
        }

        /// <inheritdoc />
        public TEvaluation Resolve(IEvalContext context)
        {
            return null;
        }

        /// <inheritdoc />
        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new NotImplementedException();
        }

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new NotImplementedException();
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new NotImplementedException();
        }

        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new NotImplementedException();
        }

        public bool ResolvesTo(IEvaluation eval)
        {
            throw new NotImplementedException();
        }

        public bool HasInterDocRelationship => throw new NotImplementedException();

        public InterDocRelationship InterDocRelationship => throw new NotImplementedException();

        public bool SupportsMonikerSurvivors => throw new NotImplementedException();

        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        /// <summary>
        /// Use this method to change the generic type of ANY moniker type.
        /// </summary>
        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
            where TOtherEvaluation : class, IEvaluation
        {
            // The moniker has no fields, so converting it to another evaluation type only means
            // creating a new instance with that type argument.
            return new LoopEdgesProxyMoniker<TOtherEvaluation>();
        }

        /// <summary>
        /// Gets whether this moniker is the canonical moniker for its target evaluation.
        /// </summary>
        public bool IsCanonical => true;
    }
    #endregion
}
