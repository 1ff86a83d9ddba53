namespace OblaLio.Api.V17
{
    /// <summary>
    /// A solid or surface body of a part, as the V17 scripting's commands take and return it.
    /// </summary>
    public interface IDesignBody : IDocObject
    {
        /// <summary>
        /// The body's modeler body.
        /// </summary>
        Modeler.Body Shape { get; }

        /// <summary>
        /// The faces of the body.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignFace> Faces { get; }

        /// <summary>
        /// The edges of the body.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignEdge> Edges { get; }
    }
}
