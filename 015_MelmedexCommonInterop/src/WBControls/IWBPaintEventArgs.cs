/*
 * Declares a read-only dual COM interface over a native paint event, giving its integer Width,
 * Height, X and Y and a device-context handle HDC.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[Guid("f8d4e8bc-1d2a-431a-bb0d-6a7745afeeee")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IWBPaintEventArgs
	{
		[DispId(3)]
		int Width
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[DispId(4)]
		int Height
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

		/// <summary>
		/// HDC arrives as a raw pointer-sized handle with no marshaling, and EditorBrowsable(Never)
		/// hides it from IntelliSense listings.
		/// </summary>
		[DispId(5)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr HDC
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
		}

		[DispId(6)]
		int X
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}

		[DispId(7)]
		int Y
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}
	}
}
