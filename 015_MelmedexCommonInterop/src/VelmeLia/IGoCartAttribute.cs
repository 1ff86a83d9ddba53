/*
 * Declares a COM interface that can be reached only through its vtable, because
 * InterfaceIsIUnknown gives it no IDispatch and none of its members carry DispIds. Its methods
 * pass IBodyMesh objects in and out, and each result comes back through an out parameter rather
 * than a return value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
	[Guid("39f11efe-8abc-43f0-93d2-9509618f965d")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGoCartAttribute
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetParent();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetChild([In] [MarshalAs(UnmanagedType.Interface)] IBodyMesh pParentBodyMesh);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumChildren(out int iNbChildren);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetChildById([In] int iBodyId, [MarshalAs(UnmanagedType.Interface)] out IBodyMesh piChildren);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetParent([MarshalAs(UnmanagedType.Interface)] out IBodyMesh piChildren);
	}
}
