// Stand-in for the ODA DWG toolkit's entity colour OdCmEntityColor, as 052's glue (DwgOdaSub Module1.ekw) names it:
// the colour method that goes in the top byte of a packed RGBM value (kByColor: the colour is the RGB it holds).
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct OdCmEntityColor
{
    internal enum ColorMethod : byte
    {
        kByColor = 0xC2
    }
}
