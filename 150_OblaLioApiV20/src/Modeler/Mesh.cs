namespace OblaLio.Api.V20.Modeler
{
    /// <summary>
    /// Exposes a connected mesh (as V19's is written), with the transform that brings it to the
    /// design; the V20 callers make it from a mesh topology element.
    /// </summary>
    public class Mesh : Base
    {
        private readonly OblaLio.Geometry.Matrix transform;

        internal Mesh(ConnectedMesh subject, OblaLio.Geometry.Matrix transform)
            : base(subject)
        {
            this.transform = transform;
        }
    }
}
