/*
 * Render property identifiers declared out of order. The values 0 through 9 are each used exactly
 * once, with DRV_SMOOTH_SHADE as 0.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    public enum DS_RENDER_PROP
    {
        DRV_AIP_MODE = 9,
        DRV_CULL_BACKFACE = 5,
        DRV_DEPTH_BUFFER = 4,
        DRV_LIGHT_2SIDES = 6,
        DRV_LIGHTING = 2,
        DRV_OFFSET_POLY_CLIP = 8,
        DRV_ROP_MODE = 7,
        DRV_SMOOTH_SHADE = 0,
        DRV_FLAT_SHADE = 1,
        DRV_VTX_COLOR = 3
    }
}
