/*
 * Tolerance presets 1 to 3 run loose to tight; -1 is custom, 0 unknown and default.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansModelToleranceType
    {
        MODELTOLERANCE_CUSTOM = -1,
        MODELTOLERANCE_UNKNOWN = 0,
        MODELTOLERANCE_LOOSE = 1,
        MODELTOLERANCE_NORMAL = 2,
        MODELTOLERANCE_TIGHT = 3,
    }
}
