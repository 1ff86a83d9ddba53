/*
 * Distinct powers of two from 1 to 2048, so checks OR into one mask; without [Flags], ToString on
 * 3 prints "3".
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum ansBodyCheckType
{
    BCHECK_CORRUPT_DATA = 1,
    BCHECK_SHELLS = 2,
    BCHECK_FACE_CONSISTENCY = 4,
    BCHECK_LOOPS = 8,
    BCHECK_SELF_INT = 16,
    BCHECK_SIZEBOX = 32,
    BCHECK_TOPO_CONSISTENCY = 64,
    BCHECK_B_GEOMS = 128,
    BCHECK_GEOMETRY = 256,
    BCHECK_NOMINAL_GEOMETRY = 512,
    BCHECK_FACET_VALIDATION = 1024,
    BCHECK_MANIFOLDNESS = 2048,
}
