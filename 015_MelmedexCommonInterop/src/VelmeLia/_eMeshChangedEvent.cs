/*
 * Events start at 1 and run to 10, so no member has the value 0, which is the default value of the
 * enum type.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMeshChangedEvent
    {
        kNEW_PART_ON_ASSEMBLY = 1,
        kWILL_CLEAR_ASSEMBLY,
        kCLEAR_ASSEMBLY,
        kCOMMIT_ASSEMBLY,
        kRESUME_ASSEMBLY,
        kADD_LEGACY_TO_ASSEMBLY,
        kNEW_BODY_ON_PART,
        kCHANGE_NODE_COORDS,
        kPART_DELETED_ON_ASSEMBLY,
        kBODY_DELETED_ON_PART
    }
}
