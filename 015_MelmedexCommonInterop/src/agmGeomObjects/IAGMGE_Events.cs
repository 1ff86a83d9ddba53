/*
 * Declares a COM interface, identified by its Guid and reached through IUnknown, whose Fire_
 * members each pass arguments across the COM boundary, with strings as BSTRs and flags and codes
 * as plain ints. Each member maps to one vtable slot in declaration order, so reordering,
 * inserting or removing a member mid-list sends calls to the wrong native method. Most calls only
 * send arguments, if any. A few hand results back through out or ref arguments or a BSTR return
 * value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.agmGeomObjects
{
    /// <summary>
    /// The Guid is the interface ID used when the object is queried through IUnknown, and
    /// InterfaceIsIUnknown means calls go straight through the vtable with no IDispatch name
    /// lookup, so a member's position, not its name, selects the native method.
    /// </summary>
    [ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("2F33E4FA-D50A-4E2F-8059-0E91DBEC6151")]
	public interface IAGMGE_Events
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnRaiseProjectWindow();

        /// <summary>
        /// stateValue crosses as a raw 32-bit int, and no managed enum limits which values can be
        /// sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnStateChange([In] int stateValue);

        /// <summary>
        /// MarshalAs BStr makes the marshaler build a BSTR copy of the managed string for the call
        /// and free it afterwards; a null string arrives as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnFileSave([In] [MarshalAs(UnmanagedType.BStr)] string filename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnQueueFileForPostDMStopRemoval([In] [MarshalAs(UnmanagedType.BStr)] string filePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnAllowDMProcessTermination([In] int flag);

        /// <summary>
        /// bsFilePath is in and out: the caller's string goes in as a BSTR, and whatever BSTR the
        /// callee leaves in the slot is converted back into the caller's variable after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnCloseDM([In] int moveFileToBackup, [MarshalAs(UnmanagedType.BStr)] ref string bsFilePath);

        /// <summary>
        /// nReadOnly is an int rather than bool, so the exact value passes unchanged with no bool
        /// conversion; Fire_OnParameterChanged below uses the same argument layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnParameterCreated([In] [MarshalAs(UnmanagedType.BStr)] string parameterName, [In] double parameterValue, [In] int unitType, [In] int unit, [In] int nReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnParameterChanged([In] [MarshalAs(UnmanagedType.BStr)] string parameterName, [In] double parameterValue, [In] int unitType, [In] int unit, [In] int nReadOnly);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnParameterRenamed([In] [MarshalAs(UnmanagedType.BStr)] string parameterName, [In] [MarshalAs(UnmanagedType.BStr)] string newParameterName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnParameterSetComment([In] [MarshalAs(UnmanagedType.BStr)] string parameterName, [In] [MarshalAs(UnmanagedType.BStr)] string comment);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnParameterRemoved([In] [MarshalAs(UnmanagedType.BStr)] string parameterName);

        /// <summary>
        /// The callee reports through IsFrameworkBusy, and because it is out, no value goes in and
        /// the caller's variable is overwritten on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnSaveProject(out int IsFrameworkBusy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_RegisterDMImportFile([In] [MarshalAs(UnmanagedType.BStr)] string filename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnBusyStateChange([In] int isDMBusy);

        /// <summary>
        /// Works as a query despite the Fire_ name: the path comes back through the ref BSTR, which
        /// also carries the caller's starting string into the call; the next method follows the
        /// same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnGetUserFolderPath([MarshalAs(UnmanagedType.BStr)] ref string userFolderPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnGetPermanentFilesFolderPath([MarshalAs(UnmanagedType.BStr)] ref string permanentFileFolderPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnRefreshInput();

        /// <summary>
        /// needsRefresh is written by the callee, and nothing is passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnDoesDMNeedRefresh(out int needsRefresh);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnCleanUpGeometryCell();

        /// <summary>
        /// The -1 default is a C# optional value compiled into each call site, so a caller that
        /// omits groupIndex sends -1 across the boundary.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnListviewRefresh([In] int groupIndex = -1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_UnRegisterDMImportFile([In] [MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// A BSTR return means the marshaler copies the callee's string into a managed string and
        /// then frees the native BSTR, so ownership of that BSTR passes to the caller side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Fire_GetGeometryCellPreference([In] [MarshalAs(UnmanagedType.BStr)] string preferenceName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Fire_GetWb2TemporaryFolder();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnSetDMUnitInAddin([In] [MarshalAs(UnmanagedType.BStr)] string parameterName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_LogDM_WB1_Exit();

        /// <summary>
        /// msgType is a raw int chosen by the caller, and no managed enum constrains it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_PublishMessage([In] [MarshalAs(UnmanagedType.BStr)] string bsInfMsg, [In] int msgType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_SetGeometryFile([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_ResetIconAndObjectState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Fire_GetWbICEngineCellPreference([In] [MarshalAs(UnmanagedType.BStr)] string preferenceName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnListviewReset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnReloadParamTable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnRedefineSlicePlanes();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Fire_OnCritSelViewRefresh();
    }
}
