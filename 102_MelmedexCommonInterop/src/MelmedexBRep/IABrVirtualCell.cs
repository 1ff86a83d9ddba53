/*
 * Declares a vtable-only COM interface for querying a virtual cell: the cells it groups, nested
 * virtual cells, suppression state, the original boundary of a cell and a lost-edge count. Every
 * member returns void and hands its result back through out parameters. Because no member uses
 * PreserveSig, a failing native HRESULT surfaces as a COMException.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2e8bf247-72c8-4573-a798-09dc9b3f3936")]
    public interface IABrVirtualCell
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetCells([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl ppiColl);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNumCells(out int numCells);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetIsSuppressed(out int bIsSuppressed);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNumVCells(out int numVCells);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetVirtualCells([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl ppiColl);
        /// <summary>
        /// cId selects the cell. Edges and vertices come back as two separate IAnsVARIANTColl
        /// objects, so one call fills both out variables.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetOriginalBoundary([In] uint cId, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl ppiEdges, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl ppiVertices);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetNoLostEdges(out uint nLost);
    }
}
