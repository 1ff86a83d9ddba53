/*
 * Dual COM interface for asking a plug-in manager to add, remove, validate and list plug-in
 * entries, keyed by numeric IDs, a CAD name or an active-document string. Lookups return an
 * IActiveDirectPlugInColl or a single IActiveDirectPlugIn. Because the interface is dual,
 * early-bound calls use vtable slots in declaration order, while late-bound callers use the DispId
 * numbers. Members must therefore be neither reordered nor renumbered without matching the COM
 * side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    [Guid("4DD485AA-EEE3-43AC-B0D4-2EAA3336CAE9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IActiveDirectPIMgr
    {
        /// <summary>
        /// These methods return void or an interface. A failing HRESULT from the COM side surfaces
        /// as a COMException rather than as a return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Remove([In] uint ulPIId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveDirectPlugInColl GetRunningDirectPlugIns();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void ValidateCurrentEntries();
        /// <summary>
        /// ulSize is passed by reference in both directions, so the caller supplies an initialized
        /// variable and reads the size from it after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        void GetMapSize(ref uint ulSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveDirectPlugInColl GetDirectPlugIns([In][MarshalAs(UnmanagedType.BStr)] string bsCADName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveDirectPlugInColl GetDirectPlugInsFromPID([In] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        void RemoveDirectPlugInFile([In] uint ulPID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        void AddActiveDocToDirectPlugInFile([In][MarshalAs(UnmanagedType.BStr)] string activeDoc, [In] uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        void RemoveActiveDocFromDirectPlugInFile([In] uint ulPId);
        /// <summary>
        /// All three arguments are [In]. The process ID and the port number travel as unsigned
        /// 32-bit values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(20)]
        void AddDirectPlugIn([In][MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint ulPID, [In] uint ulPortNum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveDirectPlugIn GetActiveDirectPlugIn([In] uint ulID);
    }
}
