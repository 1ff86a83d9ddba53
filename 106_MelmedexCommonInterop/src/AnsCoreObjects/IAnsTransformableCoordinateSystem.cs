/*
 * Pairs a settable base IAnsCoordinateSystem with an IAnsTransformColl of transforms. It exposes a
 * read-only TransformedCoordinateSystem, TransformCoordinateSystem, which takes a count of
 * transforms to apply, and Clone.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	[Guid("f413eb03-32d9-4f6d-b0d5-a2fb8b23bcb3")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsTransformableCoordinateSystem
	{
		[DispId(1)]
		IAnsCoordinateSystem BaseCoordinateSystem
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(2)]
		IAnsCoordinateSystem TransformedCoordinateSystem
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(3)]
		IAnsTransformColl Transforms
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// iNumTransformsToApply is a uint, so a negative count cannot be expressed. Any upper
		/// limit is enforced by the unmanaged side, not by this declaration.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsCoordinateSystem TransformCoordinateSystem([In] uint iNumTransformsToApply);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsTransformableCoordinateSystem Clone();
	}
}
