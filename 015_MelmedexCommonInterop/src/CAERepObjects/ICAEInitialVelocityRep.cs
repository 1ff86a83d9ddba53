/*
 * Declares an IUnknown-based COM interface over a native initial-velocity object, with scoping and
 * type strings passed as BSTRs. A getter returns the velocity as an ICAEVector3D interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
	[ComImport]
	[Guid("50DAA496-5D7F-4785-99F4-B3FED5488D90")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEInitialVelocityRep
	{
		[DispId(1)]
		string Scoping
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2)]
		string Type
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The result arrives as an interface pointer wrapped in a runtime callable wrapper, not as
		/// separate components.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEVector3D getVelocityVector();
	}
}
