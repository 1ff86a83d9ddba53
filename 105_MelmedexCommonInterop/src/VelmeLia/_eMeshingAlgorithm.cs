namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Values 0, 1, 3 and 4, with 2 left unnamed; kAutomaticSweep follows at 4.
/// </summary>
public enum _eMeshingAlgorithm
{
    kUnknownAlgorithm,
    kPatchConforming = 1,
    kTetra = 3,
    kAutomaticSweep
}
