namespace OblaLio.Api.V17
{
    /// <summary>
    /// An edge of a body, as the V17 scripting's commands take and return it.
    /// </summary>
    public interface IDesignEdge : IDocObject
    {
        /// <summary>
        /// The edge's modeler edge, the trimmed curve it lies on.
        /// </summary>
        Modeler.Edge Shape { get; }

        /// <summary>
        /// The faces the edge borders.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignFace> Faces { get; }
    }
}
