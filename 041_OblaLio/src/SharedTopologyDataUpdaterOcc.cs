/*
 * Exposes a shared-topology data updater as it appears through a transform instance, retyping the
 * base occurrence's Original, Master, Definition and Parent to the updater's own interfaces. The
 * shared face, edge and vertex collections are read straight from Original, and cache clearing
 * goes through the Definition. The parent is read-only, and CreateOccurrence wraps this occurrence
 * again for a further instance level.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio
{
    public class SharedTopologyDataUpdaterOcc : TransformOcc, ISharedTopologyDataUpdaterOcc
    {
        public SharedTopologyDataUpdaterOcc(ITransformInstance instance, ISharedTopologyDataUpdater original) : base(instance, original)
        { }

        public new ISharedTopologyDataUpdater Original => (ISharedTopologyDataUpdater)base.Original;

        public new ISharedTopologyDataUpdater Master => (ISharedTopologyDataUpdater)base.Master;

        public IMoniker<ISharedTopologyDataUpdater> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ISharedTopologyDataUpdater>(sourceContext);
        }

        public IMoniker<ISharedTopologyDataUpdater> Moniker => this.GetMoniker<ISharedTopologyDataUpdater>(this.Context);

        public new ISharedTopologyDataUpdaterDef Definition => (ISharedTopologyDataUpdaterDef)base.Definition;

        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                // Assigning Parent always throws ErrorNotSupported, so the parent cannot be
                // changed through this occurrence.
                throw Occurrence.ErrorNotSupported;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The new occurrence wraps this occurrence rather than Original, so occurrences nest
            // one instance level at a time.
            return new SharedTopologyDataUpdaterOcc((ITransformInstance)instance, this);
        }

        public void ClearCache()
        {
            ((IReplayCached)this.Definition).ClearCache();
        }

        /// <summary>
        /// These definition collections are returned as Original holds them, without the
        /// GetOccurrences mapping that SharedTopologyEdgeGroupOcc applies to its edges.
        /// </summary>
        public ICollection<ISharedTopologyFaceGroupDef> SharedFaces => this.Original.SharedFaces;
        public ICollection<ISharedTopologyEdgeGroupDef> SharedEdges => this.Original.SharedEdges;
        public ICollection<ISharedBeamVertexConnectionDef> SharedVertices => this.Original.SharedVertices;
    }
}
