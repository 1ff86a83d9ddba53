/*
 * Named colors that pack red in the lowest byte, green in the middle byte and blue in the third.
 * The values kdsRed = 0xff, kdsGreen = 0xff00 and kdsBlue = 0xff0000 show this layout.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    public enum DS_Color
    {
        kdsBlack = 0x0,
        kdsBlue = 0xff0000,
        kdsBlueGray = 0xa09e5f,
        kdsBlueGreen = 0xb2ff00,
        /// <summary>
        /// kdsCyan 0xffff00 sets the green and blue bytes, while kdsYellow 0xffff sets red and
        /// green, matching that byte order.
        /// </summary>
        kdsCyan = 0xffff00,
        kdsDarkBlue = 0xaa0000,
        kdsDarkestGrey = 0x7c7c7c,
        kdsDarkGrey = 0x808080,
        kdsDarkGreen = 0x006600,
        kdsDarkOrange = 0x95d5,
        kdsDarkPurple = 0x880055,
        kdsGreen = 0xff00,
        kdsGreenYellow = 0xffb2,
        kdsLightBlue = 0xff8080,
        kdsLightGrey = 0xcccccc,
        kdsLightGreen = 0xa6ffd7,
        kdsLightRed = 0x5555ff,
        kdsLightSlateGray = 0x998877,
        kdsMediumGrey = 0x9b9b9b,
        kdsOrange = 0xb2ff,
        kdsOrangeRed = 0x45ff,
        kdsPurple = 0xff00ff,
        kdsRed = 0xff,
        kdsTan = 0x8cb4d2,
        kdsWhite = 0xffffff,
        kdsYellow = 0xffff
    }
}
