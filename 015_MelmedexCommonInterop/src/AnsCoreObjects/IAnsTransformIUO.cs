/*
 * Declares an IUnknown-based COM contract that copies a transform's values to and from
 * caller-supplied arrays of 16 doubles, in both a flat form and a 2D form.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("212dd9b7-d37f-4204-9c51-705814d28c4e")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsTransformIUO {

		/// <summary>
		/// In, Out lets the caller pass an allocated array that the marshaler fills from the native
		/// buffer on return. SizeConst = 16 fixes the number of elements marshaled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void GetAsArray([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=16)] double[] Array);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void PutAsArray([In, MarshalAs(UnmanagedType.LPArray, SizeConst=16)] double[] Array);

		/// <summary>
		/// GetAs2DArray and PutAs2DArray still take a flat double[] of 16 elements on the managed
		/// side.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAs2DArray([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=16)] double[] Array);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void PutAs2DArray([In, MarshalAs(UnmanagedType.LPArray, SizeConst=16)] double[] Array);
	}
}
