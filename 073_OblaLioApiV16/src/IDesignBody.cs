namespace OblaLio.Api.V16
{
    /// <summary>
    /// A body of a part, as the V16 scripting's commands take and return it.
    /// </summary>
    public interface IDesignBody : IDocObject
    {
        /// <summary>
        /// The master body (the body itself if it is no occurrence).
        /// </summary>
        DesignBody Master { get; }

        /// <summary>
        /// The body's name in the design.
        /// </summary>
        string Name { get; }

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
