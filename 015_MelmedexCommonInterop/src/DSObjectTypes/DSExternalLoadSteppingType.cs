/*
 * External load stepping, explicitly program controlled 0, ramped 1, stepped 2, not used 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalLoadSteppingType
    {
        kEXTERNAL_LOAD_STEPPING_PROGRAM_CONTROLLED = 0,
        kEXTERNAL_LOAD_STEPPING_RAMPED = 1,
        kEXTERNAL_LOAD_STEPPING_STEPPED = 2,
        kEXTERNAL_LOAD_STEPPING_NOT_USED = 3
    }
}
