/*
 * Codes volume element kinds as integers, with single kinds at 0 to 9 and a separate range from
 * 100 to 106.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    public enum VolElemTypeEnum
    {
        VOL_ELEM_UNDEFINED = 0,
        VOL_ELEM_TET_4 = 1,
        VOL_ELEM_TET_10 = 2,
        VOL_ELEM_HEX_8 = 3,
        VOL_ELEM_HEX_20 = 4,
        VOL_ELEM_WEDGE_6 = 5,
        VOL_ELEM_WEDGE_15 = 6,
        VOL_ELEM_PYRAMID_5 = 7,
        VOL_ELEM_PYRAMID_13 = 8,
        VOL_ELEM_POLYHEDRA = 9,
        /// <summary>
        /// Because of the gap after 9, a test of value &gt;= 100 separates these codes from the
        /// single kinds.
        /// </summary>
        VOL_ELEM_ALL = 100,
        VOL_ELEM_TET = 101,
        VOL_ELEM_HEX = 102,
        VOL_ELEM_WEDGE = 103,
        VOL_ELEM_PYRAMID = 104,
        VOL_ELEM_LINEAR = 105,
        VOL_ELEM_HIGH_ORD = 106
    }
}
