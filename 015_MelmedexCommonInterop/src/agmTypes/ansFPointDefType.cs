/*
 * Point definition modes 0 to 5: single point, two sequence kinds, file, import, manual.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansFPointDefType
    {
        ANS_SINGLE_POINT = 0,
        ANS_SEQUENCE_BY_DELTA = 1,
        ANS_SEQUENCE_BY_N = 2,
        ANS_COORD_FILE = 3,
        ANS_IMPORTED = 4,
        ANS_MANUAL_POINT = 5,
    }
}
