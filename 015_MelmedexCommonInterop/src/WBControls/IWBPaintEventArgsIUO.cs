/*
 * Mirrors IWBPaintEventArgs with setters only, so managed code can write Width, Height, HDC, X and
 * Y into a native paint event under the same DispIds. Being IUnknown-only, members are called by
 * vtable slot in declared order.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[Guid("2f9f0b6c-15f2-4a7f-a142-616c0b8f2851")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBPaintEventArgsIUO
	{
		[DispId(3)]
		int Width
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		int Height
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

		/// <summary>
		/// The handle is passed through unchanged as an IntPtr; the setter does no conversion of
		/// its own.
		/// </summary>
		[DispId(5)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		IntPtr HDC
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}

		[DispId(6)]
		int X
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			set;
		}

		[DispId(7)]
		int Y
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			set;
		}
	}
}
