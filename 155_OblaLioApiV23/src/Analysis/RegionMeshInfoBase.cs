/*
 * Abstract generic base that exposes a region mesh's id, node count and node-count method typed as
 * T, with the non-generic interface members forwarding to these as object.
 */
namespace OblaLio.Api.V23.Analysis
{
    public abstract class RegionMeshInfoBase<T> : Base, IRegionMeshInfo<T>, IRegionMeshInfo
    {
        /// <summary>
        /// Being internal, only code in this assembly can construct subclasses.
        /// </summary>
        internal RegionMeshInfoBase(T subject) : base(subject)
        {
        }

        public T Id => Id;
        /// <summary>
        /// Resolves to the typed Id, so T values come back boxed.
        /// </summary>
        object IRegionMeshInfo.Id => Id;

        public T NodeCount => NodeCount;

        object IRegionMeshInfo.NodeCount => NodeCount;

        public T NumNodes()
        {
            return NumNodes();
        }

        object IRegionMeshInfo.NumNodes()
        {
            return NumNodes();
        }
    }
}
