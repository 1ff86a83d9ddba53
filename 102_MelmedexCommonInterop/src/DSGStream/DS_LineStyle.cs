/*
 * Line patterns held as 16-bit values, where kdsSolid sets all sixteen bits.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    public enum DS_LineStyle
    {
        kdsCenterLine = 0xff18,
        kdsDashes = 0xff00,
        kdsDots = 0x3333,
        kdsSmallDots = 0x3000,
        kdsSolid = 0xffff
    }
}
