/*
 * Wraps a COM list of IElement objects. Count and get_Item let callers walk it by index, Add and
 * Clear change it, and New returns an element from the server. The interface does not implement
 * IEnumerable, so foreach is not available.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
	[Guid("cc44e9d9-b625-4e0c-bedf-44ea053e36e9")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IElementCollection
	{
		[DispId(1)]
		int Count { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IElement get_Item([In] int lNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] IElement piElement);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IElement New();
	}
}
