/*
 * Modes for IApolloGraphics.RayCasterMode; Uniform is zero, so it is the default.
 */
namespace ApolloAdapter
{
    public enum RayCasterMode
    {
        Uniform = 0,
        UniformFacetedHybrid,
    }
}
