/*
 * Declares a COM interface with one method that returns a uint from a legend band index, a band
 * count and two flags.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.Gfx;

[ComImport()]
[Guid("C245D65C-D076-43FE-BE09-5E6C2D76773E")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILegendWrapper
{
    /// <summary>
    /// The isGrayScale and isReversed flags cross COM as VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    uint getLegendColorValue([In] int index, [In] int numBands, [In] bool isGrayScale, [In] bool isReversed);
}
