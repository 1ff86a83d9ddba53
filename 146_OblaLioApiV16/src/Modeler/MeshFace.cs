namespace OblaLio.Api.V16.Modeler
{
    /// <summary>
    /// A face of a mesh's connected mesh, by its index.
    /// </summary>
    public class MeshFace : MeshTopology
    {
        internal MeshFace(ConnectedMesh mesh, int index)
            : base(mesh, index)
        {
        }
    }
}
