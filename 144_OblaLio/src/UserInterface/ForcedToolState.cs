/*
 * An internal enum of five states. None, value 0, is the default.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Ribbon.V23;

namespace OblaLio.UserInterface
{
    internal enum ForcedToolState
    {
        None,
        SelectingTarget,
        SelectingTool,
        SelectingLocalSlice,
        Merging
    }
}
