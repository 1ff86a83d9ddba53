/*
 * NA is 0 and the other four values are the powers of two 1, 2, 4 and 8.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum EdgeColoringType
    {
        eEdgeConnColoringNA = 0,
        eEdgeConnColoringBodyColor = 1,
        eEdgeConnColoringByElementConnection = 2,
        eEdgeConnColoringSingleColor = 4,
        eEdgeConnColoringByBodyConnection = 8,
    }
}
