/*
 * Geometry fault categories numbered 0 to 9 without gaps; ANS_FAULT_SLIVER, 0, is also the default
 * of an unset value.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// Fault Types
    /// </summary>
    public enum ansFaultType
    {
        ANS_FAULT_SLIVER = 0,
        ANS_FAULT_SPIKE = 1,
        ANS_FAULT_HOLE = 2,
        ANS_FAULT_SMALL_EDGE = 3,
        ANS_FAULT_SMALL_FACE = 4,
        ANS_FAULT_SEAM = 5,
        ANS_FAULT_SHARP_ANGLE = 6,
        ANS_FAULT_FILLET = 7,
        ANS_FAULT_HARD_EDGE = 8,
        ANS_FAULT_SMALL_BODY = 9,
    }
}
