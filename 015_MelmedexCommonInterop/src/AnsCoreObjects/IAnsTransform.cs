/*
 * Declares a dual COM contract for a transform. Its elements are read and written by row and
 * column and are also exposed as an IAnsDoubleColl. It maps points, combines with another
 * IAnsTransform through PreMultiply and PostMultiply, and sets or reads a simple typed transform.
 * It can also clone itself.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("029c2369-7321-452f-a3d5-121652641824")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsTransform {

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		double get_At([In] int row, [In] int col);

		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_At([In] int row, [In] int col, [In] double newVal);

		[DispId(2)]
		IAnsDoubleColl Doubles {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns the mapped point as an IAnsXYZ object, whereas TransformXYZValues below rewrites
		/// the caller's three doubles instead. bUseTranslation crosses as a VARIANT_BOOL.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsXYZ TransformXYZ([In] double dX, [In] double dY, [In] double dZ, [In] bool bUseTranslation);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsTransform PreMultiply([In, MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsTransform PostMultiply([In, MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);

		/// <summary>
		/// UnmanagedType.Struct on an object parameter marshals vtVal as a COM VARIANT, so a boxed
		/// number or another VARIANT-compatible value can be passed.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitSimpleTransform([In] eAnsTransformType eType, [In] eAnsCSysData eAxis, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);

		/// <summary>
		/// vtVal comes back as a VARIANT converted to the matching managed object, which callers
		/// must cast to the type they expect.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetSimpleTransform(out eAnsTransformType eType, out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Struct)] out object vtVal);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsTransform Clone();

		/// <summary>
		/// In and Out on each ref double make the marshaler copy the caller's coordinates in and
		/// the results back, so the call overwrites dX, dY and dZ.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void TransformXYZValues(
			[
            In, Out]      
            ref double dX,
			[
            In, Out]      
            ref double dY,
			[
            In, Out]      
            ref double dZ, 
			[In] bool bUseTranslation);

	}
}
