namespace OblaLio.Api.V16.Modeler
{
    /// <summary>
    /// A vertex of a mesh's connected mesh, by its index.
    /// </summary>
    public class MeshVertex : MeshTopology
    {
        internal MeshVertex(ConnectedMesh mesh, int index)
            : base(mesh, index)
        {
        }
    }
}
