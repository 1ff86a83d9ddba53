/*
 * Harmonic index selection: 0 lets the program choose, 1 is manual.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCyclicHarmIndexType
    {
        kCYCLIC_HARM_INDEX_PROGRAM_CHOOSES = 0,
        kCYCLIC_HARM_INDEX_MANUAL = 1
    }
}
