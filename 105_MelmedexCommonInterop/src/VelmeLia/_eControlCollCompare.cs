namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// The result of comparing two control collections, with zero meaning they are the same.
/// </summary>
public enum _eControlCollCompare
{
    kMCCollSame,
    kMCCollDiffer,
    kMCCollDifferByRefinement
}
