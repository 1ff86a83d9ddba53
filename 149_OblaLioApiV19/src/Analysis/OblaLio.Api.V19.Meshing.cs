namespace OblaLio.Api.V19.Analysis
{
    /// <summary>
    /// Provides access to Region Mesh Info.
    /// </summary>
    public abstract class RegionMeshInfoBase<T> : Base, IRegionMeshInfo<T>
    {
        /// <summary>
        /// The subject is boxed to object for the base constructor, so a value-type T is copied
        /// into the base. Id and NodeCount are typed as T.
        /// </summary>
        internal RegionMeshInfoBase(T subject) : base((object)subject) { }
        /// <summary>
        /// Id for this MeshRegion.
        /// </summary>
        public T Id { get { return this.Id; } }
        object IRegionMeshInfo.Id { get { return this.Id; } }
        /// <summary>
        /// NodeCount for this MeshRegion.
        /// </summary>
        public T NodeCount { get { return this.NodeCount; } }
        object IRegionMeshInfo.NodeCount { get { return this.NodeCount; } }
        /// <summary>
        /// Number of nodes.
        /// </summary>
        /// <returns>Number of nodes.</returns>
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
