/*
 * Declares a single member, kBFCartBodyFitted, whose value 0 is also the enum default.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eBFCartSubType
{
    kBFCartBodyFitted
}
