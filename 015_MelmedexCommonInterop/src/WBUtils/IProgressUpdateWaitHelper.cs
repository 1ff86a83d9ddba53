/*
 * Declares a dual COM interface with three InternalCall methods, each taking an IAnsProgress
 * interface pointer, and two also taking a 32-bit millisecond count.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.WBUtils
{
    [ComImport]
    [Guid("977c42e6-1866-476b-b85e-8ddaa97d7165")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IProgressUpdateWaitHelper
    {
        /// <summary>
        /// A null IAnsProgress reference is passed as a null interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateProgressAndWait([In] int lMilliSeconds, [In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress pProgress);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateByPumpingMessages([In] int lMilliSeconds, [In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress pProgress);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitializeDialog([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress pProgress);
    }
}
