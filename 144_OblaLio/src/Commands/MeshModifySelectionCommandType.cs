namespace OblaLio.Commands
{
    /// <summary>
    /// How a mesh selection is changed: its gaps filled, grown by a ring of facets, or shrunk by one.
    /// </summary>
    public enum MeshModifySelectionCommandType
    {
        FillGaps,
        Expand,
        Shrink
    }
}
