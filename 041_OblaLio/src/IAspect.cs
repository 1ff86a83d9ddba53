namespace OblaLio
{
    /// <summary>
    /// An aspect: an evaluation that hangs off an object to add data to it (as a vertex
    /// displacement aspect adds the displacement of each vertex of a mesh).
    /// </summary>
    public interface IAspect : IEvaluation
    {
    }
}
