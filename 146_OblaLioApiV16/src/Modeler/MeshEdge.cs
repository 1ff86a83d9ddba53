namespace OblaLio.Api.V16.Modeler
{
    /// <summary>
    /// A edge of a mesh's connected mesh, by its index.
    /// </summary>
    public class MeshEdge : MeshTopology
    {
        internal MeshEdge(ConnectedMesh mesh, int index)
            : base(mesh, index)
        {
        }
    }
}
