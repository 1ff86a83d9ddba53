/*
 * External displacement type, explicitly BPFG 0 and IFRG 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalLoadDisplacementType
    {
        kEXTERNAL_LOAD_DISPLACEMENT_TYPE_BPFG = 0,
        kEXTERNAL_LOAD_DISPLACEMENT_TYPE_IFRG = 1,
    }
}
