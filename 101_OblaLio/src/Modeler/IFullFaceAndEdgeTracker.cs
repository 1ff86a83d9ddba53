namespace OblaLio.Modeler
{
    /// <summary>
    /// A tracker that follows every face and edge event: create, delete, split, merge, copy and
    /// change.
    /// </summary>
    public interface IFullFaceAndEdgeTracker : ICreateFaceTracker, ICreateEdgeTracker, IDeleteFaceTracker,
        IDeleteEdgeTracker, ISplitFaceTracker, ISplitEdgeTracker, IMergeFaceTracker, IMergeEdgeTracker,
        ICopyFaceTracker, ICopyEdgeTracker, IChangeFaceTracker, IChangeEdgeTracker
    {
    }
}
