namespace OblaLio.Api.V14
{
    /// <summary>
    /// An edge of a design body, master or occurrence: the parent of a curve point.
    /// </summary>
    public interface IDesignEdge : IDocObject
    {
    }
}
