/*
 * eEdgeConnColoringNA is 0, and the other members are the single bits 1, 2, 4 and 8.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum EdgeColoringType
    {
        eEdgeConnColoringBodyColor = 1,
        eEdgeConnColoringByBodyConnection = 8,
        eEdgeConnColoringByElementConnection = 2,
        eEdgeConnColoringNA = 0,
        eEdgeConnColoringSingleColor = 4
    }
}
