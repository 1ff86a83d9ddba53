/*
 * Declares the COM enumerator over vertices, with the same four-slot layout as the topology-cell
 * enumerator. Declaration order decides which native method each call reaches, and a failing
 * HRESULT arrives as a COMException.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport, Guid("50cba47a-ddf7-4776-98f2-ca1329a8f97a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEnumVertices
    {
        /// <summary>
        /// Read pcFetched before using piNext, since the out parameter carries only one vertex
        /// reference.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)] out IABrVertex piNext, out uint pcFetched);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint ulNum);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IABrEnumVertices pEnum);
    }
}
