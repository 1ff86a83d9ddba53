namespace OblaLio.Commands
{
    /// <summary>
    /// How a block edge takes the bunching of its source edge (the link argument of the block modeler's
    /// SetEdgeMeshParams): copied once, linked (a failed link fails), or linked where it can be.
    /// </summary>
    public enum BlockEdgeLink
    {
        NoLink = 0,
        Link = 1,
        LinkIfPossible = 2
    }
}
