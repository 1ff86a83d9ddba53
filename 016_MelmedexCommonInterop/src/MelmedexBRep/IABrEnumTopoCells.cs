/*
 * Declares the COM enumerator over topology cells. Calls bind by vtable slot in declaration order,
 * so the four methods must stay in this order. Because signatures are not preserved, a failing
 * HRESULT is thrown as a COMException instead of being returned.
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
    [ComImport, Guid("0fff7d5e-4e3a-4506-8b74-2cb7fd8a47b2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrEnumTopoCells
    {
        /// <summary>
        /// pcFetched tells how many cells came back, while piCell carries a single interface
        /// reference.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piCell, out uint pcFetched);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] uint ulNum);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IABrEnumTopoCells ppiEnumCells);
    }
}
