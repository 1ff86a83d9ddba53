/*
 * Redraw request kinds whose values combine bit flags.
 */
namespace Melmedex.Common.Interop.AGGfx
{
    using System.Security;

    public enum RedrawType
    {
        REDRAW_NONE = 0,
        REDRAW_SELECTIONS = 1,
        REDRAW_2dMODEL = 2,
        /// <summary>
        /// 3 is SELECTIONS plus 2dMODEL (1 + 2).
        /// </summary>
        REDRAW_SELECTIONS_2dMODEL = 3,
        REDRAW_3dMODEL_QUICK = 4,
        REDRAW_PLANE_SKETCHES = 8,
        REDRAW_3dMODEL = 0x10,
        REDRAW_FILE_EXPORT = 0x20,
        /// <summary>
        /// 7 is 1 + 2 + 4.
        /// </summary>
        REDRAW_ALL_QUICK = 7,
        /// <summary>
        /// 0x13 is 1 + 2 + 0x10.
        /// </summary>
        REDRAW_ALL = 0x13
    }
}
