// The program's own native data that the option switches of the glue (Module12, Module13) use and that the decompile
// does not hold: the cached option records (each looked up once through the kernel's find_option) and the names of the
// kernel options looked up (each the text of its name).
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static option_header* hov;
    internal static option_header* hou;
    internal static option_header* hxt;
    internal static option_header* hxu;

    // The simplify setting the native code hands a body's simplify-aggregate attribute (Module12.tza).
    internal static int hnj;

    internal static sbyte* rem_blend_network_add_vent = (sbyte*)Marshal.StringToHGlobalAnsi("rem_blend_network_add_vent");
    internal static sbyte* rem_blend_network_keep_feature = (sbyte*)Marshal.StringToHGlobalAnsi("rem_blend_network_keep_feature");
    internal static sbyte* hh_skip_spline_solver_Name = (sbyte*)Marshal.StringToHGlobalAnsi("hh_skip_spline_solver");
    internal static sbyte* hh_skip_surface_trimming_Name = (sbyte*)Marshal.StringToHGlobalAnsi("hh_skip_surface_trimming");
}
