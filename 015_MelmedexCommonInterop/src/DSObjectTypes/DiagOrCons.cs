/*
 * Lists three choices, with 0, program controlled, as the default value.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DiagOrCons
    {
        kCMProgramControlled = 0,
        kCMDiagonal = 1,
        kCMConsistent = 2,
    }
}
