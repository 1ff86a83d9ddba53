/*
 * Declares a COM interface, bound by vtable, with a single read/write integer Type property,
 * getter slot first.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.Gfx;

[ComImport()]
[Guid("6201677C-4A81-4702-9200-2B61CAF78A0B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWBViewEventArgs
{
    int Type
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }
}
