/*
 * Fracture output kinds; Unknown is 0, then SIFS 1 up to EquivalentSIFS 9 in declaration order.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFractureOutputType
    {
        DSFractureOutputUnknown,
        DSFractureOutputSIFS,
        DSFractureOutputJINT,
        DSFractureOutputVCCT,
        DSFractureOutputTSTRESS,
        DSFractureOutputMFOR,
        DSFractureOutputCSTAR,
        DSFractureOutputExtension,
        DSFractureOutputNumberOfCycles,
        DSFractureOutputEquivalentSIFS,
    }
}
