/*
 * Wraps an unmanaged transform with row-and-column element access, its values as an
 * IAnsDoubleColl, and transformation of a point. It also offers multiplication with another
 * transform, setup and readback as a simple type, axis and value triple, and Clone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	[Guid("cd82984a-10fa-4897-b17d-ab7dec816793")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsTransform
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		double get_At([In] int row, [In] int col);

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_At([In] int row, [In] int col, [In] double newVal);

		[DispId(2)]
		IAnsDoubleColl Doubles
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// bUseTranslation is marshaled as a COM VARIANT_BOOL by default for COM interfaces. The
		/// result comes back as an IAnsXYZ interface reference rather than as three doubles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsXYZ TransformXYZ([In] double dX, [In] double dY, [In] double dZ, [In] bool bUseTranslation);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsTransform PreMultiply([In][MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsTransform PostMultiply([In][MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);

		/// <summary>
		/// vtVal is marshaled as a VARIANT, so any value a VARIANT can hold may be passed.
		/// GetSimpleTransform hands back the same three kinds of value through out parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void InitSimpleTransform([In] eAnsTransformType eType, [In] eAnsCSysData eAxis, [In][MarshalAs(UnmanagedType.Struct)] object vtVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void GetSimpleTransform(out eAnsTransformType eType, out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Struct)] out object vtVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsTransform Clone();
	}
}
