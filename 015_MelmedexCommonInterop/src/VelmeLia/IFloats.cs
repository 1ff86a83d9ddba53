/*
 * Wraps a COM list of single-precision values. The list can be appended to, read by index,
 * compared with or copied from another list, and saved to or resumed from an
 * IAnsMultiplatformStream. Save and Resume take the same stream type, so one stream type carries
 * the data in both directions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.VelmeLia
{
	[Guid("9db524bd-f274-4567-b3a3-0e5c9ddb0c9e")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IFloats
	{
		[DispId(1)]
		int Count { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In] float fVal);

		/// <summary>
		/// The DispIds jump from 2 to 5 here. The numbers must match the server's, so they are not
		/// renumbered to close the gap.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		int Compare([In] [MarshalAs(UnmanagedType.Interface)] IFloats piOther);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Copy([In] [MarshalAs(UnmanagedType.Interface)] IFloats piOther);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		float get_Item([In] int Index);

		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Save([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void Resume([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream);
	}
}
