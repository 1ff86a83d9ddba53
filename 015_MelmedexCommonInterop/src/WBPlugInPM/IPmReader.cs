/*
 * Declares a dual COM interface with one write-only property: ActivePIMgrServer accepts any object
 * and passes it across as a raw IUnknown pointer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPlugInPM {
    [ComImport, Guid("ac51b9b1-211b-4899-86cb-905f2f53a771"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmReader {
        [DispId(1)]
        object ActivePIMgrServer {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [DispId(1)]
            set;
        }
    }
}
