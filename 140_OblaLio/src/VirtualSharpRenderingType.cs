/*
 * Chooses whether model edges are drawn as virtual sharps (0) or as face corners (1).
 */
namespace OblaLio
{
    public enum VirtualSharpRenderingType
    {
        ShowModelEdgesAsVirtualSharps = 0,
        ShowModelEdgesAsFaceCorners = 1,
    }
}
