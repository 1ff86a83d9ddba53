/*
 * Result of comparing control collections: same is 0, differ is 1, differ by refinement is 2.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eControlCollCompare
    {
        kMCCollSame = 0,
        kMCCollDiffer,
        kMCCollDifferByRefinement
    }
}
