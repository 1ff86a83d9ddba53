/*
 * Declares a COM enumerator over IPmProblematicGeometry references, with Next, Skip, Reset and
 * Clone. Because it derives from IUnknown, member order fixes the vtable slots, so inserting or
 * moving a member misroutes later calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("e77bc046-aa5b-4f99-a3ae-e54975ecd718")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumProblematicGeometries
    {
        /// <summary>
        /// Writes one IPmProblematicGeometry into ppiVals and the count into puiFetched. Success
        /// codes other than zero pass silently, so puiFetched is what shows the end of the items.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmProblematicGeometry ppiVals, out uint puiFetched);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Skip([In] uint uiNum);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumProblematicGeometries ppiEnumProblematicGeometries);
    }
}
