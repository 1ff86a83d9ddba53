/*
 * epPickOff is 0, and every other member is a distinct single bit from 1 through 0x10.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum EntityPickMode
    {
        epPickAxis = 8,
        epPickNext = 2,
        epPickOff = 0,
        epPickOn = 1,
        epPickProbe = 0x10,
        epPickVector = 4
    }
}
