/*
 * Chooses how an edge size control's bias is given: a factor or a smooth transition.
 */
namespace OblaLio.Api.V19.Analysis
{
    public enum BiasOption
    {
        BiasFactor,
        SmoothTransition
    }
}
