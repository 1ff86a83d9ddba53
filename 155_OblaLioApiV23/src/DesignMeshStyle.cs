namespace OblaLio.Api.V23
{
    /// <summary>
    /// How a design mesh is drawn; DesignMesh.Style maps it to the mesh's fill style (Default is
    /// Inherit, Opaque, Transparent).
    /// </summary>
    public enum DesignMeshStyle
    {
        Default,
        Opaque,
        Transparent
    }
}
