/*
 * Algorithms take the values 0, 1, 3 and 4, and 2 has no name.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMeshingAlgorithm
    {
        kUnknownAlgorithm = 0,
        kPatchConforming = 1,
        kTetra = 3,
        kAutomaticSweep = 4
    }
}
