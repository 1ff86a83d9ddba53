namespace OblaLio.Api.V16
{
    /// <summary>
    /// A face of a body, as the V16 scripting's commands take and return it.
    /// </summary>
    public interface IDesignFace : IDocObject
    {
        /// <summary>
        /// The face's modeler face, the trimmed surface it lies on.
        /// </summary>
        Modeler.Face Shape { get; }

        /// <summary>
        /// The edges of the face.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignEdge> Edges { get; }
    }
}
