/*
 * Declares the COM delta interface that connectivity managers hand out, along with a creatable
 * wrapper for the factory's COM class. Each interface member is a slot in the native vtable. The
 * declaration order, not the names, decides which native method runs, so reordering or inserting
 * members calls the wrong native code.
 */
#pragma warning disable
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WelsaFen.ReferenceManager.COM;
using Melmedex.Common.Interop.PrirezaCorba;
using Melmedex.Common.Interop.MelvirenCoreObjects;
using WelsaFen;

namespace WelsaFen.ConnectivityManager.COM
{
	#region Interfaces
	[ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("86828E59-A2F8-45C7-9F45-5DE6FCCB6CD7")]
	public partial interface IMelvirenConnectivityDeltaCOM
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetRawConnectivityDeltaHandle(IntPtr DONOTUSE);

		bool IsEmpty
		{
			// I1 marshals the result as a one-byte boolean instead of the four-byte BOOL the
			// marshaler would otherwise assume.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.I1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IMelvirenConnectivityDeltaCOM GetReversedDelta();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void MergeConnectivityDelta([In][MarshalAs(UnmanagedType.Interface)] IMelvirenConnectivityDeltaCOM deltaToMerge);
	}
    #endregion

	#region CO Classes
	#region _MelvirenConnectivityManagerFactoryCOMClass Wrapper Class
	/// <summary>
	/// Creating this class with new activates the COM object registered under this CLSID, and its
	/// extern methods dispatch through the IMelvirenConnectivityManagerFactoryCOM slots.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("f0f60590-5a86-42ee-a2e8-9125f063a8ca")]
	public class _MelvirenConnectivityManagerFactoryCOMClass : IMelvirenConnectivityManagerFactoryCOM
    {
		/// <summary>
		/// Slot order must match IMelvirenConnectivityManagerFactoryCOM.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IMelvirenConnectivityManagerCOM CreateBasicConnecitivityManager();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IMelvirenConnectivityManagerWithDeltaSupportCOM CreateConnectivityManagerWithDeltaSupport();
	}
	#endregion
	#endregion
}
