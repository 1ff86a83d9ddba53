namespace OblaLio.Api.V13.Modeler
{
    /// <summary>
    /// A triangle of a mesh (the elements of a mesh region, IDesignMeshRegion.Faces).
    /// </summary>
    public class MeshFace : MeshTopology
    {
        internal MeshFace(ConnectedMesh mesh, int index, global::OblaLio.Geometry.Matrix transform)
            : base(mesh, index, transform)
        {
        }
    }
}
