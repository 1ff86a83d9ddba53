/*
 * Declares an IUnknown-based COM interface for a native joint condition, with an unsigned
 * selection id, type and DOF strings, and a getter returning an ICAEBCScalar. Calls bind to vtable
 * slots in declaration order, so DispIds 2 to 5 do not select members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
	[ComImport]
	[Guid("5B50DFEA-B9E5-41B5-A879-693A88F7320E")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEJointConditionRep
	{
		/// <summary>
		/// Marshalled as U4, an unsigned 32-bit value, so ids above the signed range pass through
		/// without sign conversion.
		/// </summary>
		[DispId(2)]
		uint JointSelectionId
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.U4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.U4)]
			[param: In]
			set;
		}

		[DispId(3)]
		string Type
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(4)]
		string DOF
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: MarshalAs(UnmanagedType.BStr)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getScalar();
	}
}
