namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks a tool that adds meshes (blocked or free) to bodies, so that panels can tell when
    /// such a tool is running.
    /// </summary>
    internal interface IAddMeshTool
    {
    }
}
