/*
 * Describes a dual-interface named selection whose BSTR name can be read and written. Part and
 * topology ID pairs are added through AddSelection and read back through the Selections
 * collection, and an integer Dimension is exposed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("15037a0a-39e9-4b02-a637-be3ae3f615eb")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmNamedSelection
	{
		[DispId(1)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Each entry is a pair made of a part ID and a topology ID within that part, both passed
		/// as unsigned values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void AddSelection([In] uint uiPartId, [In] uint uiTopoId);

		[DispId(3)]
		IPmSelectionColl Selections
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
 
		/// <summary>
		/// This property is read-only, unlike Name, and is an int, so values are signed.
		/// </summary>
		[DispId(4)]
		int Dimension
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}
	}
}
