namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares algorithm codes where kPatchConforming is 1 and kTetra is set to 3, so no member has
/// the value 2 and kAutomaticSweep is 4.
/// </summary>
public enum _eMeshingAlgorithm
{
    kUnknownAlgorithm,
    kPatchConforming,
    kTetra = 3,
    kAutomaticSweep
}
