namespace OblaLio.Modeler
{
    /// <summary>
    /// A tracker that follows every face and edge event and the bodies created.
    /// </summary>
    public interface IFullTracker : IFullFaceAndEdgeTracker, ICreateBodyTracker
    {
    }
}
