/*
 * Exposes a native collection of IPmComponent objects through IUnknown vtable calls. Callers read
 * Count, fetch an entry with get_Item, and change the contents with Add, Remove and Clear.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	/// <summary>
	/// The Guid must equal the native interface ID or the cast to this interface fails. Members
	/// bind by slot in declaration order, so reordering or inserting members misroutes every later
	/// call.
	/// </summary>
	[ComImport]
	[Guid("f0f74728-c4b8-44ce-9e49-1a0e8bc61151")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmComponentColl
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmComponent get_Item([In] uint uiNum);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] IPmComponent piComp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Remove([In][MarshalAs(UnmanagedType.Interface)] IPmComponent piComp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void Clear();
	}
}
