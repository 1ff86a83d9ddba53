/*
 * Keys 0, 24 and 25 that select the value read or written by get_Info and set_Info.
 */
namespace Melmedex.Common.Interop.AGGfx
{
    public enum AGMGraphicsInfoType
    {
        enumAGMLicenseType = 0,
        enumAGMShowCappingSlices = 24,
        enumAGMShowCappingBodyColor = 25
    }
}
