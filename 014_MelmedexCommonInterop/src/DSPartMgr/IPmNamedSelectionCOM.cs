/*
 * Exposes a named selection as a dual interface with a collection of topology IDs, a read-only
 * BSTR name and a readable and writable uint OrderId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	using Melmedex.Common.Interop.AnsCoreObjects;

	[ComImport]
	[Guid("09dfa1ab-2eab-4660-b50b-baeee3417ac0")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmNamedSelectionCOM
	{
		[DispId(1)]
		IAnsUINTColl TopoIds
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// This is the only writable member. In the vtable the getter comes before the setter, so
		/// their declaration order matters.
		/// </summary>
		[DispId(3)]
		uint OrderId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}
	}
}
