/*
 * Declares a file-based COM solver. Input takes an input file name and a report output file name,
 * Solve runs with no arguments, and Output returns a BSTR result as a managed string.
 * ProgressCallback is write-only and accepts any object as a raw IUnknown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("a8cc514e-5e6f-49a7-bcf0-e0bc02af99e1")]
    public interface ICAESolver
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Input([In] [MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] [MarshalAs(UnmanagedType.BStr)] string bsCAERepOutputFileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Solve();

        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string Output();

        /// <summary>
        /// With only a setter, this property takes a single vtable slot, the last one in the
        /// interface.
        /// </summary>
        object ProgressCallback
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }
    }
}
