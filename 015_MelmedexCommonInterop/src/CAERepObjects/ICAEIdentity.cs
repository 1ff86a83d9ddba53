/*
 * Declares an IUnknown-based COM interface for a native identity record that carries a numeric id,
 * a name and a type string, along with compare and copy calls. Members bind to vtable slots in
 * declaration order, so reordering them would call the wrong native method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
	[ComImport]
	[Guid("174CD02C-E1BD-44B0-A5C0-F71B8B413CD0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEIdentity
	{
		uint Id
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.U4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.U4)]
			[param: In]
			set;
		}

		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		string Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Without PreserveSig, a failing HRESULT from the native call is thrown as an exception,
		/// and the bool is the native out value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool equals([In] [MarshalAs(UnmanagedType.Interface)] ICAEIdentity pOtherID);

		/// <summary>
		/// Takes an identity pointer as input only and returns nothing to managed code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void clone([In] [MarshalAs(UnmanagedType.Interface)] ICAEIdentity pVal);
	}
}
