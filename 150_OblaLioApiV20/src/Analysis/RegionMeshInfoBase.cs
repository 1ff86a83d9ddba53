using OblaLio.Api.V20.Extensibility;
namespace OblaLio.Api.V20.Analysis
{
    /// <summary>
    /// Base class for region mesh information, including the node number and node count
    /// </summary>
    public abstract class RegionMeshInfoBase<T> : Base, IRegionMeshInfo<T>, IRegionMeshInfo
    {
        /// <summary>
        /// Sets the subject 
        /// </summary>
        internal RegionMeshInfoBase(T subject)
            : base(subject)
        {
        }
        /// <summary>
        /// Identifier of the body or component node.
        /// </summary>
        public T Id => this.Id;
        /// <summary>
        /// Untyped callers reach the typed Id through this explicit implementation, so both views
        /// report the same identifier; a value-type T is boxed here.
        /// </summary>
        object IRegionMeshInfo.Id => this.Id;
        /// <summary>
        /// Number of nodes for the body or instance node.
        /// </summary>
        public T NodeCount => this.NodeCount;
        /// <summary>
        /// Keeps the untyped NodeCount in step with the typed one.
        /// </summary>
        object IRegionMeshInfo.NodeCount => this.NodeCount;

        /// <summary>
        /// NumNodes
        /// </summary>
        public T NumNodes()
        {
            return this.NumNodes();
        }
        object IRegionMeshInfo.NumNodes()
        {
            // Forwards to the public typed NumNodes, so both interfaces share one result.
            return this.NumNodes();
        }
    }
}
