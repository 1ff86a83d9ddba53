/*
 * Image pixel depth choices of 16, 24 or 32.
 */
namespace OblaLio.Api.V19
{
    public enum PixelDepth
    {
        Depth16, Depth24, Depth32
    }
}
