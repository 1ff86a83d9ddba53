/*
 * Holds legend settings passed by value to native code in sequential layout: two scale factors, an
 * appearance, a contour type, a bound count and three fixed-size arrays. Each array must have
 * exactly its SizeConst length, because the marshaller copies that many elements inline.
 */
namespace Melmedex.Common.Interop.DSGStream;

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public struct RenderLegendInfo
{
    public float result_scale_factor;
    public float displacement_scale_factor;
    public ScenegraphResultAppearance appearance;
    public ScenegraphResultContourType contour_type;
    public int num_bounds;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
    public float[] bound_values;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 90)]
    public float[] colors;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
    public int[] band_independence;
}
