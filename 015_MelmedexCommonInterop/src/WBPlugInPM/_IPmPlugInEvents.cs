/*
 * Declares a dual COM interface of three notifications. Progress carries two unsigned counters and
 * a phase message, while error and warning each carry only a message.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPlugInPM {
    [ComImport, Guid("fbf9fb25-6d62-4ced-981d-4427fc2afab4"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface _IPmPlugInEvents
    {
        /// <summary>
        /// Both counters cross as unsigned 32-bit values, and the message crosses as a BSTR that
        /// the runtime allocates and frees.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProgress([In] uint uiTotalProgress, [In] uint uiPhaseProgress, [In, MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnError([In, MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnWarning([In, MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
    }
}
