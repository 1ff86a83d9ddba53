namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Flag values listed out of numeric order; each member is one bit, so they combine with OR.
/// </summary>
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
