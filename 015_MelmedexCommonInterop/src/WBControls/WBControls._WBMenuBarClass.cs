/*
 * Wraps a COM menu bar with a read-only caption, menu collection, window handle, client rectangle
 * and window rectangle, plus a read-write image list. Each access calls into the COM object, so
 * values come from its current state and not from a managed copy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[ComImport]
	[Guid("a56d44ad-5c4f-4b7d-b8c2-8d4486ff5849")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBMenuBarClass : IWBMenuBar
	{
		/// <summary>
		/// The caption is read-only here and is returned as a BSTR.
		/// </summary>
		[DispId(1)]
		public virtual extern string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		public virtual extern IWBMenus Menus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// This is the only settable member of the class, and its setter passes the image list in
		/// as a COM interface pointer.
		/// </summary>
		[DispId(3)]
		public virtual extern IWBImageList ImageList
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(4)]
		public virtual extern IntPtr hWnd
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

		[DispId(5)]
		public virtual extern IWBRect ClientRect
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(6)]
		public virtual extern IWBRect WindowRect
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
