namespace OblaLio.Api.V17
{
    /// <summary>
    /// A face of a body, as the V17 scripting's commands take and return it.
    /// </summary>
    public interface IDesignFace : IDocObject
    {
        /// <summary>
        /// The face's modeler face, the trimmed surface it lies on.
        /// </summary>
        Modeler.Face Shape { get; }

        /// <summary>
        /// The edges that bound the face.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignEdge> Edges { get; }

        /// <summary>
        /// The body the face belongs to.
        /// </summary>
        new IDesignBody Parent { get; }
    }
}
