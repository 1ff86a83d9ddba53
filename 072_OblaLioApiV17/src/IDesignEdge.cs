namespace OblaLio.Api.V17
{
    /// <summary>
    /// An edge of a body, as the V17 scripting's commands take and return it.
    /// </summary>
    public interface IDesignEdge : IDocObject
    {
    }
}
