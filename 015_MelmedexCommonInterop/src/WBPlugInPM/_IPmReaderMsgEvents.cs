/*
 * Declares a dual COM interface with three members whose names sound like events but which are
 * read-only properties. Each one returns an object marshalled as a raw IUnknown, fetched by DispId
 * 1, 2 or 3.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPlugInPM {
    [ComImport, Guid("78362ef9-f013-47a0-97ef-1d919fd1d916"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface _IPmReaderMsgEvents {
        /// <summary>
        /// The caller gets back a plain object and has to cast it to a concrete interface before
        /// using it.
        /// </summary>
        [DispId(1)]
        object OnProgress {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        object OnError {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        [DispId(3)]
        object OnWarning {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    }
}
