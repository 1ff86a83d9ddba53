/*
 * Models an implicit group of sketch segments that belongs to one parent segment and one side, and
 * exposes it as a selection group that expands on selection. Create is the only path to the
 * private constructor. For an occurrence parent, it builds the proxy on the master segment with
 * master items, then maps the result back to the matching occurrence. Deleted status comes from
 * the parent. Monikers handed out carry no data about the proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace OblaLio
{
    public class SketchCurveGroupProxy : ImplicitEvaluation<ISketchCurveGroupProxy>, ISketchCurveGroupProxy
    {
        readonly ICollection<ISegment> items;
        readonly int side;

        SketchCurveGroupProxy(ISegment parent, ICollection<ISegment> items, int side)
            : base(parent)
        {
            this.items = items;
            this.side = side;
        }

        /// <summary>
        /// Argument.IsNotNull rejects a null parent. Items is not checked here; for an occurrence
        /// parent, it is replaced by Occurrence.GetMasters of the given items.
        /// </summary>
        public static ISketchCurveGroupProxy Create(ISegment parent, ICollection<ISegment> items, int side)
        {
            Argument.IsNotNull("parent", parent);
            ISegmentOcc occurrence;
            if ((occurrence = parent as ISegmentOcc) != null)
            {
                parent = occurrence.Master;
                items = Occurrence.GetMasters<ISegment>(items);
            }

            // When the parent was an occurrence, the master-based proxy is converted to that
            // occurrence's equivalent occurrence, so the caller gets an object in the occurrence's
            // context rather than the master's.
            ISketchCurveGroupProxy result = new SketchCurveGroupProxy(parent, items, side);
            if (occurrence != null)
                result = occurrence.GetEquivalentOccurrence(result);
            return result;
        }

        public new ISegment Parent
        {
            get { return (ISegment)base.Parent; }
        }

        public ICollection<ISegment> Items
        {
            get { return items; }
        }

        public int Side
        {
            get { return side; }
        }

        /// <summary>
        /// Does nothing; IsDeleted reports the parent segment's state rather than a flag of its
        /// own.
        /// </summary>
        public override void Delete()
        {
        }

        public bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }

        /// <summary>
        /// Ignores sourceContext and returns a new moniker that holds nothing about this proxy.
        /// </summary>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new SketchCurveGroupProxyMoniker<TEvaluation>();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast requires every instance passed in to be an ITransformInstance; any other
            // instance type throws InvalidCastException.
            return new SketchCurveGroupProxyOcc((ITransformInstance)instance, this);
        }

        public IMoniker<ISketchCurveGroupProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISketchCurveGroupProxy>(sourceContext);
        }

        /// <summary>
        /// Copies Items into a new list of IEvaluation on each call, so changes to the returned
        /// list do not reach the proxy's own collection.
        /// </summary>
        ICollection<IEvaluation> ISelectionGroupProxy.Items
        {
            get { return Items.Cast<IEvaluation>().ToList(); }
        }

        /// <summary>
        /// Fixed to true for every proxy; no per-instance state affects it.
        /// </summary>
        bool ISelectionGroupProxy.ExpandOnSelection
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Contains information and methods used to identify a SketchCurveGroupProxy.
    /// </summary>
    [Serializable]
    public class SketchCurveGroupProxyMoniker<TEvaluation> : IMoniker<TEvaluation> where TEvaluation : class,IEvaluation
    {

        #region Constructor
        /// <summary>
        /// Constructs a moniker.
        /// </summary>
        public SketchCurveGroupProxyMoniker()
        {
        }
        #endregion

        #region IResolvableMoniker<TEvaluation> Members

        /// <summary>
        /// Returns null for any context, and IsResolvable returns false for any document, so this
        /// moniker does not lead back to a proxy.
        /// </summary>
        public TEvaluation Resolve(IEvalContext context)
        {
            return null;
        }

        #endregion

        #region IMoniker Members

        public System.Collections.Generic.ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new NotImplementedException();
        }

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new NotImplementedException();
        }

        System.Collections.Generic.ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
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

        public bool HasInterDocRelationship
        {
            get { throw new NotImplementedException(); }
        }

        public InterDocRelationship InterDocRelationship
        {
            get { throw new NotImplementedException(); }
        }

        public bool SupportsMonikerSurvivors
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        /// <summary>
        /// Creates a fresh moniker of the other type, because there is no data to carry over.
        /// </summary>
        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
        {
            return new SketchCurveGroupProxyMoniker<TOtherEvaluation>();
        }

        #endregion

        public bool IsCanonical => true;
    }
}
