/*
 * External load scoping, explicitly elemental 0 or nodal 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalLoadScopingType
    {
        kEXTERNAL_LOAD_ELEMENTAL = 0,
        kEXTERNAL_LOAD_NODAL = 1,
    }
}
