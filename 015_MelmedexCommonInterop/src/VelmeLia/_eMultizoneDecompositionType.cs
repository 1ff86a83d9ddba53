/*
 * Multizone decomposition types, numbered 0 to 2 in declaration order.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMultizoneDecompositionType
    {
        kMultizoneStandard,
        kMultizoneThinSweep,
        kMultizoneCartSweep
    }
}
