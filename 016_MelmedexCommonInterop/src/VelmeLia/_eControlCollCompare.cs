/*
 * Declares three comparison outcomes; kMCCollSame is 0 and is therefore the default value.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eControlCollCompare
{
    kMCCollSame,
    kMCCollDiffer,
    kMCCollDifferByRefinement
}
