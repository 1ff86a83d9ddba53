/*
 * How deep a nominal thread runs: blind, or through to the next face.
 */
namespace OblaLio
{
    public enum NominalThreadDepthType
    {
        Blind,
        ThroughNext
    }
}
