/*
 * Declares the dual COM interface that sets and reads a native scene's bounding box and center,
 * window size, clear and foreground colors, light, camera and edge thickness. Each member has a
 * fixed DispId for late-bound callers, while early-bound calls go through the vtable in
 * declaration order. Colors can be reached either through hidden IntPtr properties or per
 * WBColorType through get_ColorUint and set_ColorUint.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
	/// <summary>
	/// Member order is the vtable layout after IDispatch, and the Guid must match the native
	/// interface, so inserting, removing or reordering members sends every later call to the wrong
	/// slot.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("69EF1737-4335-4EE9-A35A-320021F8E16E")]
	public interface IDSSceneItf
	{
		/// <summary>
		/// The center array is marshaled as a C-style pointer with SizeConst 4, so pass a
		/// double[4]; the other arguments give a min and a max for each axis.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setDimension([MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);

		/// <summary>
		/// Bounds come back through the ref parameters, while the caller supplies the center array,
		/// again sized to 4 doubles.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getDimension([MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setWindowSize(int width, int height);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getWindowSize(ref int width, ref int height);

		[DispId(5)]
		int clearStyle
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Hidden from IntelliSense and typed as a raw pointer; get_ColorUint and set_ColorUint
		/// offer per-slot color access as a plain uint instead.
		/// </summary>
		[DispId(6)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr clearColor
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(7)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr clearColor2
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(8)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr foregroundColor
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(9)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr dimmedforegroundColor
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Marshaled as IDispatch in both directions, as Camera is, so any value assigned here must
		/// be a COM object that exposes IDispatch.
		/// </summary>
		[DispId(10)]
		object Light
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(11)]
		object Camera
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(12)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void get_Color([In] WBColorType type);

		[DispId(12)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Color([In] WBColorType type);

		/// <summary>
		/// Takes the same arguments as setDimension but has its own DispId and vtable slot, so the
		/// two are separate native calls.
		/// </summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setTrueDimension([MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getTrueDimension([MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] double[] center, ref double minX, ref double maxX, ref double minY, ref double maxY, ref double minZ, ref double maxZ);

		[DispId(15)]
		int edgeThickness
		{
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Read-only, as is WindowHeight; setWindowSize is the only member here that changes the
		/// size, and getWindowSize returns both values in one call.
		/// </summary>
		[DispId(16)]
		int WindowWidth
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(17)]
		int WindowHeight
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setDimensionNoPadding([MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] double[] center, double minX, double maxX, double minY, double maxY, double minZ, double maxZ);

		/// <summary>
		/// Shares DispId 19 with set_ColorUint as a get/put pair, and the WBColorType goes across
		/// as its int value, for example enumWBTextColor as 6.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint get_ColorUint([In] WBColorType type);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_ColorUint([In] WBColorType type, [In] uint newVal);
	}
}
