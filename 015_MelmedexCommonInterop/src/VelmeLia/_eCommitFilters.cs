/*
 * Names single-bit commit flags that combine by OR; members are not listed in numeric order.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eCommitFilters
    {
        kFromFile = 1,
        kStandardize = 1024,
        kStrictStruct = 8192,
        kCommitOption = 536870912,
        kSharedNodes = 32768,
        kNoErrorCheck = 2048,
        kIndependentOnly = 16384
    }
}
