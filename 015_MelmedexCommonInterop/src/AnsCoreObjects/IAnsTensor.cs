/*
 * Declares a dual COM contract for a tensor whose elements are read and written by row and column
 * through get_At and set_At. It also has a settable Symmetric flag.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("b4e51e89-42fc-464a-b915-897238b345cf")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsTensor {
		/// <summary>
		/// get_At and set_At share DispId 1, so late-bound callers see one parameterized property.
		/// Early-bound callers use the two separate slots in this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		double get_At([In] int row, [In] int col);

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_At([In] int row, [In] int col, [In] double newVal);

		/// <summary>
		/// Symmetric marshals as a COM VARIANT_BOOL, the default for bool on COM interface members.
		/// </summary>
		[DispId(2)]
		bool Symmetric {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] 
			set;
		}
	}
}
