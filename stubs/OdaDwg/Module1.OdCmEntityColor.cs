// Stand-in for the ODA DWG toolkit's OdCmEntityColor::setColorMethod over a packed RGBM value, which 052's glue
// (DwgOdaSub Module1.ekw) calls as gaj before it puts in the red, green and blue bytes: the method goes in the top
// byte, the colour bytes below it are kept.
namespace DwgOdaSub
{
    internal unsafe partial class Module1
    {
        internal static void gaj(uint* pRGBM, OdCmEntityColor.ColorMethod colorMethod)
        {
            *pRGBM = (*pRGBM & 0x00FFFFFFU) | ((uint)colorMethod << 24);
        }
    }
}
