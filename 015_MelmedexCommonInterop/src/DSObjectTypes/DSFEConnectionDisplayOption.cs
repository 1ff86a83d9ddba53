/*
 * Connection display filter: all 0, then CE, beam, weak spring, none and cyclic as 1 to 5.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFEConnectionDisplayOption
    {
        kFEConnectionDisplayAll = 0,
        kFEConnectionDisplayCE,
        kFEConnectionDisplayBeam,
        kFEConnectionDisplayWeakSpring,
        kFEConnectionDisplayNone,
        kFEConnectionDisplayCyclic
    }
}
