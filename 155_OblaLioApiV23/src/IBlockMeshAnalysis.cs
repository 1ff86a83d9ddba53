namespace OblaLio.Api.V23
{
    public interface IBlockMeshAnalysis : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlockMeshAnalysis> Moniker { get; }
        /// <summary>
        /// Master is the concrete definition object, while Original and the GetOccurrence overloads
        /// stay on the interface type. Code that needs the definition uses Master; code that works
        /// through instance paths uses the interface.
        /// </summary>
        BlockMeshAnalysis Master { get; }
        IBlockMeshAnalysis Original { get; }
        /// <summary>
        /// Three overloads reach the same occurrence from different starting points: a full
        /// instance path to the master, a single instance, or a companion occurrence whose instance
        /// context is reused.
        /// </summary>
        IBlockMeshAnalysis GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockMeshAnalysis GetOccurrence(Instance instance);
        IBlockMeshAnalysis GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// The parent is a design body, whereas the block entities below hang off an IBlocking.
        /// </summary>
        IDesignBody Parent { get; }
    }
}
