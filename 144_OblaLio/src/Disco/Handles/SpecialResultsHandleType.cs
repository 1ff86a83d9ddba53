/*
 * Kinds of special-results handle; None is the default zero value.
 */
namespace OblaLio.Disco.Handles
{
    internal enum SpecialResultsHandleType
    {
        None,
        Streamline,
        ParticleEmitter,
        LIC,
        FarFieldPlot
    }
}
