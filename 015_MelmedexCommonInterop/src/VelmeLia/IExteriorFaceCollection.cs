/*
 * Uses the same count-and-index list pattern as IElementCollection, here holding IExteriorFace
 * items. Callers read Count and fetch each item with get_Item, or change the list with Add, Clear
 * and New through the server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
	[Guid("89107604-89e0-4c21-914c-c7edc6e07913")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IExteriorFaceCollection
	{
		[DispId(1)]
		int Count { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

		/// <summary>
		/// The order of the attributes does not matter. Only the DispId value and the member's
		/// position in the interface bind the call.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		IExteriorFace get_Item([In] int lNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] IExteriorFace piFace);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IExteriorFace New();
	}
}
