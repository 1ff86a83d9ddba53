/*
 * Read-only view of a decoded image returned by IImageFactory. Because the interface is
 * IUnknown-based, calls bind by vtable slot, so these getters must keep their order (Width,
 * Height, Channels, ImageBytes) to match the native interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.AnsImage2;

[ComImport]
[Guid("1edd673d-a84c-4b76-9c2c-57a6b3e50b47")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IImage
{
    int Width
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    int Height
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    AnsImage2_Channels Channels
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    ISharedUCharArray ImageBytes
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }
}
