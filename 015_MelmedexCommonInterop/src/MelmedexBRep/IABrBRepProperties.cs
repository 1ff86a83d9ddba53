/*
 * Exposes two read-write int settings of a native object through a vtable-only COM interface;
 * their get and set accessors map to native slots in declaration order, so reordering them breaks
 * calls.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("173b5a33-3a31-4ae5-b5f3-af98f0859107")]
    public interface IABrBRepProperties
    {
        [DispId(1)]
        int MultiplyConnectedFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

        [DispId(2)]
        int HardPoints { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
    }
}
