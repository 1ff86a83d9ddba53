/*
 * Declares a vtable-only COM enumerator over double values with Next, Skip, Reset and Clone, bound
 * by slot in declaration order. A failing HRESULT from any of them is raised as an exception.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("21A5D111-F9FC-4CA8-BB30-7E69C0960E95")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumDoubles
    {
        /// <summary>
        /// One double returns through pdVals, marshalled as an 8-byte R8, along with the fetched
        /// count in pcFetched.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next(
            [MarshalAs(UnmanagedType.U4)]
            [In]
            uint ulNum,
            [MarshalAs(UnmanagedType.R8)]
            [Out] out double pdVals,
            [Out] out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([MarshalAs(UnmanagedType.U4)] [In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumDoubles ppEnumDbls);
    }
}
