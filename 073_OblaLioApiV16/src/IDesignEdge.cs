namespace OblaLio.Api.V16
{
    /// <summary>
    /// An edge of a body, as the V16 scripting's commands take and return it.
    /// </summary>
    public interface IDesignEdge : IDocObject
    {
        /// <summary>
        /// The trimmed curve of the edge.
        /// </summary>
        Geometry.ITrimmedCurve Shape { get; }
    }
}
