/*
 * Describes a dual COM interface exposing a single read-only int ID, reachable through the vtable
 * or late-bound as DispId 1. Nothing here sets it.
 */
namespace Melmedex.Common.Interop.WBGfxControls;

[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("017a2686-cd50-42ae-a183-e335290d92d7")]
public interface ILegendColorModeArgs
{
    [global::System.Runtime.InteropServices.DispId(1)]
    int ID
    {
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
}
