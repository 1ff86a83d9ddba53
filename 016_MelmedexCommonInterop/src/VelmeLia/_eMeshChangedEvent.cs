/*
 * Declares event codes starting at 1, so kBODY_DELETED_ON_PART is 10 and the default value 0 names
 * no member.
 */
namespace Melmedex.Common.Interop.VelmeLia;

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
