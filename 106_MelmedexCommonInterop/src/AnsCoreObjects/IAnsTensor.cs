/*
 * Gives row-and-column element access to an unmanaged tensor, plus a Symmetric flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	[Guid("b5ba26cc-a74a-4469-814d-6e9be6f9ee4f")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsTensor
	{
		/// <summary>
		/// get_At and set_At share DispId 1 as the getter and setter of one indexed COM property,
		/// so through IDispatch they differ only by invoke kind.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		double get_At([In] int row, [In] int col);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void set_At([In] int row, [In] int col, [In] double newVal);

		[DispId(2)]
		bool Symmetric
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
	}
}
