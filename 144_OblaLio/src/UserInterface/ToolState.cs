/*
 * None, three selection stages, and merge or remove region.
 */
namespace OblaLio.UserInterface
{
    internal enum ToolState
    {
        None,
        SelectingTarget,
        SelectingTool,
        SelectingLocalSlice,
        MergeRegion,
        RemoveRegion
    }
}
