/*
 * Copies a transform's values to and from a flat array of 16 doubles, in two layouts named plain
 * and 2D. Because the interface is IUnknown-based, the DispIds play no part in calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	[Guid("3338b10f-1933-4504-9e12-c9c6e2e05e6d")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsTransformIUO
	{
		/// <summary>
		/// SizeConst fixes the marshaled length at 16 doubles. Pass an array of exactly that
		/// length, which the Get methods fill in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void GetAsArray([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] Array);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void PutAsArray([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] Array);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void GetAs2DArray([In][Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] Array);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void PutAs2DArray([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
	}
}
