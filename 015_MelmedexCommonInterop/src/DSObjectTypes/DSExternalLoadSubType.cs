/*
 * External load sub-types, explicitly numbered from 0 (unknown) through 6.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalLoadSubType
    {
        kEXTERNAL_LOAD_SUB_TYPE_UNKNOWN = 0,
        kEXTERNAL_LOAD_SUB_TYPE_ELASTIC_STRAIN = 1,
        kEXTERNAL_LOAD_SUB_TYPE_PLASTIC_STRAIN = 2,
        kEXTERNAL_LOAD_SUB_TYPE_EQUIVALENT_PLASTIC_STRAIN = 3,
        kEXTERNAL_LOAD_SUB_TYPE_DISPLACEMENT = 4,
        kEXTERNAL_LOAD_SUB_TYPE_ROTATION = 5,
        /// <summary>
        /// The combined case has its own value 6 rather than being built from 4 and 5.
        /// </summary>
        kEXTERNAL_LOAD_SUB_TYPE_DISPLACEMENT_AND_ROTATION = 6
    }
}
