/*
 * Element options: solid shell is 0, solid is 1, gasket is 2.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMethodElementOption
    {
        kSolidShellElement = 0,
        kSolidElement,
        kGasketElement
    }
}
