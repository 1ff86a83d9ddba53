/*
 * Off is 0 and the other modes are powers of two from 1 to 16.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum EntityPickMode
    {
        epPickOff = 0,
        epPickOn = 1,
        epPickNext = 2,
        epPickVector = 4,
        epPickAxis = 8,
        epPickProbe = 16,
    }
}
