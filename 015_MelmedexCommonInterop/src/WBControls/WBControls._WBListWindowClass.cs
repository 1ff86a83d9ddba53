/*
 * Wraps a COM window that holds list controls. It exposes the control collection, the window
 * handle, the client and window rectangles, the active control, the ManualFocus and
 * AutoActivateControl flags and an IDispatch object named OnControlChanged. Each member is a call
 * into the COM object, and nothing is kept in managed code. The active control can be set in two
 * ways: from an IWBListControl through the property setter, or from any VARIANT through
 * Let_ActiveControl.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[ComImport]
	[Guid("b8632c65-6d6d-47df-95c4-7b9b9025544b")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBListWindowClass : IWBListWindow
	{
		[DispId(1)]
		public virtual extern IWBListControls Controls
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The DispIds here are 1, 5 to 10 and 13. Late-bound callers use these numbers, so they
		/// must stay as declared.
		/// </summary>
		[DispId(5)]
		public virtual extern IntPtr hWnd
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
		}

		[DispId(6)]
		public virtual extern IWBRect ClientRect
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(7)]
		public virtual extern IWBRect WindowRect
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(8)]
		public virtual extern IWBListControl ActiveControl
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Unlike the ActiveControl setter, this method takes a VARIANT by reference instead of an
		/// IWBListControl, and it has no DispId attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Let_ActiveControl([In][MarshalAs(UnmanagedType.Struct)] ref object pIndex);

		[DispId(9)]
		public virtual extern bool ManualFocus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In]
			set;
		}

		[DispId(10)]
		public virtual extern bool AutoActivateControl
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: In]
			set;
		}

		/// <summary>
		/// This property is read-only and returns an IDispatch pointer typed as object, so callers
		/// must cast it or call it late-bound.
		/// </summary>
		[DispId(13)]
		public virtual extern object OnControlChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
	}
}
