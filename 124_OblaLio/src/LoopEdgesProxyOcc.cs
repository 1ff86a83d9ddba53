/*
 * Presents a loop-edges proxy as it appears inside a transform instance. The occurrence wraps a
 * proxy and answers queries from that original or its master. The original's loop edges are mapped
 * to their occurrences in the same instance. The base Original, Master and Parent are narrowed by
 * casts, so the wrapped evaluation must be an ILoopEdgesProxy and the parent an INominalEdge.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class LoopEdgesProxyOcc : TransformOcc, ILoopEdgesProxyOcc
    {
        public LoopEdgesProxyOcc(ITransformInstance instance, ILoopEdgesProxy eval)
          : base(instance, (IEvaluation)eval)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence becomes the wrapped evaluation of the new one, so a further instance
            // builds on this occurrence rather than on the original.
            return (IOccurrence)new LoopEdgesProxyOcc((ITransformInstance)instance, (ILoopEdgesProxy)this);
        }

        public new ILoopEdgesProxy Original
        {
            get
            {
                return (ILoopEdgesProxy)base.Original;
            }
        }

        public new ILoopEdgesProxy Master
        {
            get
            {
                return (ILoopEdgesProxy)base.Master;
            }
        }

        public new INominalEdge Parent
        {
            get
            {
                return (INominalEdge)base.Parent;
            }
        }

        public ICollection<INominalEdge> Loop
        {
            get
            {
                // Each edge of the original's loop is mapped to its occurrence in this
                // occurrence's instance, on every read.
                return (ICollection<INominalEdge>)this.GetOccurrences<INominalEdge>(this.Original.Loop);
            }
        }

        public int Side
        {
            get
            {
                // Side is read from the master, not the original.
                return this.Master.Side;
            }
        }

        public void Delete()
        {
        }

        public bool IsDeleted
        {
            get
            {
                // The deleted state follows the parent edge, which must implement
                // IDeleteStateProvider for the cast to succeed.
                return ((IDeleteStateProvider)this.Parent).IsDeleted;
            }
        }

        public IMoniker<ILoopEdgesProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ILoopEdgesProxy>(sourceContext);
        }

        ICollection<IEvaluation> ISelectionGroupProxy.Items
        {
            get
            {
                // ToList copies the mapped loop, so changing the returned list does not change the
                // loop.
                return (ICollection<IEvaluation>)this.Loop.Cast<IEvaluation>().ToList<IEvaluation>();
            }
        }

        bool ISelectionGroupProxy.ExpandOnSelection
        {
            get
            {
                return ((ISelectionGroupProxy)this.Master).ExpandOnSelection;
            }
        }
    }
}
