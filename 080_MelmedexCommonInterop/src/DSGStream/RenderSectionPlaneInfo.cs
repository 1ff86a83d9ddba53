/*
 * Passes a section-plane count and an inline block of 24 floats to native code. The array must
 * hold exactly 24 elements.
 */
namespace Melmedex.Common.Interop.DSGStream;

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
public struct RenderSectionPlaneInfo
{
    public int section_planes_count;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
    public float[] section_plane_equations;
}
