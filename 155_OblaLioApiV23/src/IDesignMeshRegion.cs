namespace OblaLio.Api.V23
{
    /// <summary>
    /// A region of a design mesh: a group of its faces, or a vertex point.
    /// </summary>
    public interface IDesignMeshRegion : IDesignMeshItem
    {
        /// <summary>
        /// The faces the region tracks.
        /// </summary>
        System.Collections.Generic.ICollection<OblaLio.Api.V23.Modeler.MeshFace> Faces { get; }
    }
}
