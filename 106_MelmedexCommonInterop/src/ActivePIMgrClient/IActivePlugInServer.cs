/*
 * Declares an IUnknown-based COM interface for a plug-in server. It covers start and shutdown,
 * error, warning and progress reporting, active-document attributes, and a separate reader start
 * and shutdown. Because the interface is not dual, calls bind by vtable slot, so the order of
 * declarations must match the native interface and the DispIds play no part in these calls.
 */
using System;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport]
	[Guid("A09EB4E3-9FA0-4AA3-BB13-0FC6B1EAAFF8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IActivePlugInServer
	{
		/// <summary>
		/// StartReader further down takes the same IUnknown object and name pair; only the name is
		/// marked as an input.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Start([MarshalAs(UnmanagedType.IUnknown)] object pVal, [MarshalAs(UnmanagedType.BStr), In] string bsName);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Shutdown();
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void ProcessError([MarshalAs(UnmanagedType.BStr)] string bsErrorMessage);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void ProcessWarning([MarshalAs(UnmanagedType.BStr)] string bsWarningMessage);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void ProcessProgress(uint ulTotalProgress, uint ulPhaseProgress, [MarshalAs(UnmanagedType.BStr)] string bsPhaseMessage);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void AddActiveDocAttribute([MarshalAs(UnmanagedType.BStr)] string activeDoc, uint ulPId);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		void RemoveActiveDocAttribute(uint ulPID);
		/// <summary>
		/// Both strings are in/out BSTRs that the server may overwrite, so the caller assigns both
		/// variables first and reads them after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		void GetActiveDocFromFile([MarshalAs(UnmanagedType.BStr)] ref string activeDoc, [MarshalAs(UnmanagedType.BStr)] ref string plugInName, uint ulPId);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void StartReader([MarshalAs(UnmanagedType.IUnknown)] object pVal, [MarshalAs(UnmanagedType.BStr), In] string bsName);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		void ShutdownReader();
	}
}
