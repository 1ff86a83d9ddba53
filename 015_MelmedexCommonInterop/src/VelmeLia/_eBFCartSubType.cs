/*
 * Holds one subtype, kBFCartBodyFitted, which takes the implicit value 0.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eBFCartSubType
    {
        kBFCartBodyFitted
    }
}
