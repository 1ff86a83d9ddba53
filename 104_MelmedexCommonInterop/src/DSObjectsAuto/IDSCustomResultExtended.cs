/*
 * Exposes a COM dual interface to managed callers through runtime interop; declaration order fixes
 * each member's vtable slot, so members must not be reordered.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// 820f4e8a-ae81-41e8-a115-933342b99ae5
	[ComImport, Guid("820f4e8a-ae81-41e8-a115-933342b99ae5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	
	public interface IDSCustomResultExtended
	{
		/// <summary>
		/// The BSTR return is converted to a managed string.
		/// </summary>
		string ResultFileName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[MethodImpl(MethodImplOptions.InternalCall)]
		void NotifyCopy([In] uint idGL);
		bool HasImaginary
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// Passed by reference, so the callee gets a pointer to previousType.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateAfterSimulationTypeChange([In] ref DSObjectTypes.DSSimulationType previousType);
		/// <summary>
		/// pDispEnv is marshaled as an IDispatch pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_canParent([In][MarshalAs(UnmanagedType.IDispatch)] object pDispEnv);
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool IsObjectValid();
	}
}
