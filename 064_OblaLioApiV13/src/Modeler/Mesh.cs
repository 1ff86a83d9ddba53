namespace OblaLio.Api.V13.Modeler
{
    /// <summary>
    /// Represents a mesh of connected faceted vertices and faces (IDesignMesh.Shape).
    /// </summary>
    public class Mesh : Base
    {
        private readonly OblaLio.Geometry.Matrix _transform;

        /// <summary>
        /// The transform is stored once and passed to every face wrapper, so all of them report
        /// positions in the same space.
        /// </summary>
        internal Mesh(ConnectedMesh subject, OblaLio.Geometry.Matrix transform) : base(subject)
        {
            _transform = transform;
        }
    }
}
