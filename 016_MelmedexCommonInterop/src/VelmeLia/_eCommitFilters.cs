/*
 * Declares power-of-two commit options that combine by bitwise OR; the members are listed out of
 * numeric order.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eCommitFilters
{
    kFromFile = 1,
    kStandardize = 0x400,
    kStrictStruct = 0x2000,
    /// <summary>
    /// kCommitOption has the same bit value, 0x20000000, as kQueryOption in _eQueryFilters.
    /// </summary>
    kCommitOption = 0x20000000,
    kSharedNodes = 0x8000,
    kNoErrorCheck = 0x800,
    kIndependentOnly = 0x4000
}
