namespace OblaLio.UserInterface
{
    /// <summary>
    /// The extension form callers use for GraphicsSceneContext.GetMeshDisplay: mesh.GetMeshDisplay().
    /// </summary>
    public static class MeshDisplayExtensions
    {
        public static MeshDisplay GetMeshDisplay(this IMesh mesh)
        {
            return GraphicsSceneContext.GetMeshDisplay(mesh);
        }
    }
}
