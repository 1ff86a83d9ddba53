/*
 * Declares a dual COM contract for a transformable coordinate system. It exposes a settable base
 * IAnsCoordinateSystem, a read-only transformed one, an IAnsTransformColl, a method that takes a
 * count of transforms to apply, a Clone, and a getter returning idldsgelib.idlDSGeMatrix3d.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("68b0f59d-ad78-4b5f-9af5-889f1069d145")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsTransformableCoordinateSystem {
		/// <summary>
		/// The setter takes its value with In and interface marshaling, so the native side receives
		/// a COM interface pointer.
		/// </summary>
		[DispId(1)]
		IAnsCoordinateSystem BaseCoordinateSystem {
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In] 
			[param: MarshalAs(UnmanagedType.Interface)] 
			set;
		}

		[DispId(2)]
		IAnsCoordinateSystem TransformedCoordinateSystem {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(3)]
		IAnsTransformColl Transforms {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// iNumTransformsToApply is unsigned, so a negative count cannot be passed.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsCoordinateSystem TransformCoordinateSystem([In] uint iNumTransformsToApply);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsTransformableCoordinateSystem Clone();

		/// <summary>
		/// The return has no MarshalAs attribute, so idldsgelib.idlDSGeMatrix3d is marshaled by the
		/// default rules for its own type.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		idldsgelib.idlDSGeMatrix3d GetTransformedCoordinateSystem2();
	}
}
