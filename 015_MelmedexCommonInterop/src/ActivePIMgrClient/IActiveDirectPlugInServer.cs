/*
 * IUnknown-only COM interface, not dual, with calls to start with an object and a name and to
 * report error, warning and progress text. Other calls add, remove and read active-document
 * entries by process ID, and Shutdown ends the work. Calls bind by vtable slot in declaration
 * order, not by DispId, so the declaration order is the binding contract with the COM side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    [Guid("9E43B665-97B0-4203-A2CC-B60B6F3877E7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IActiveDirectPlugInServer
    {
        /// <summary>
        /// pVal is marshaled as a raw IUnknown, so any COM-visible object can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void Start([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In][MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void ProcessError([MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void ProcessWarning([MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
        /// <summary>
        /// Both progress values are unsigned. Their scale is not fixed by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        void AddActiveDocAttribute([MarshalAs(UnmanagedType.BStr)] string activeDoc, uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        void RemoveActiveDocAttribute(uint ulPID);
        /// <summary>
        /// Declared seventh despite DispId 2. Its vtable slot comes from this position, so moving
        /// it would break the binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void Shutdown();
        /// <summary>
        /// Both strings are ref BSTRs: the caller passes values in and reads the COM side's results
        /// from the same variables after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] ref string activeDoc, [MarshalAs(UnmanagedType.BStr)] ref string plugInName, uint ulPId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        void StartDirectPlugIn([MarshalAs(UnmanagedType.IUnknown)] object pVal, [In][MarshalAs(UnmanagedType.BStr)] string bsName);
    }
}
