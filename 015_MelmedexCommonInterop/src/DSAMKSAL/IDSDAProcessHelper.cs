/*
 * Declares one call that takes input and output file names, extra command-line options and an
 * IDispatch object. Its outcome comes back through the out int success rather than as a return
 * value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("857a93fc-b9b7-4ec8-84e5-bfa3f25f8653")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDAProcessHelper
    {
        /// <summary>
        /// All three strings are [In] BSTRs and are not copied back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RunMAPDLForDA([In] [MarshalAs(UnmanagedType.BStr)] string inputFileName, [In] [MarshalAs(UnmanagedType.BStr)] string OutputFileName, [In] [MarshalAs(UnmanagedType.BStr)] string additionalCmdLineOptions, [In] [MarshalAs(UnmanagedType.IDispatch)] object IWBDisp, out int success);
    }
}
