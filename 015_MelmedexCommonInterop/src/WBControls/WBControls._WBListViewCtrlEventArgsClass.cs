/*
 * Exposes, as a COM-imported class, the data for a list view control event: the list item,
 * subitem, column header, two helper objects, an X and Y position and a scroll flag. Each member
 * is extern and runs in the COM object, so no state is kept in managed code. Readers use the
 * public getters. Each value can be written only through an explicit IWBListViewCtrlEventArgsIUO
 * setter, so code that fills the arguments must first cast to that interface. The eight setters
 * match the eight getters one for one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	/// <summary>
	/// With ComImport and this Guid, new creates the COM object for that class ID. Because
	/// ClassInterfaceType.None generates no class interface, callers reach the members only through
	/// the two implemented interfaces.
	/// </summary>
	[ComImport]
	[Guid("5a0320f3-2e5c-4127-b892-556fa65233b7")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBListViewCtrlEventArgsClass : IWBListViewCtrlEventArgs, IWBListViewCtrlEventArgsIUO
	{
		public virtual extern IWBListItem ListItem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		public virtual extern IWBListSubItem ListSubItem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		public virtual extern IWBColumnHeader ColumnHeader
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		public virtual extern IWBListViewCtrlHelper Helper
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		public virtual extern IWBListViewCtrlSortHelper SortHelper
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		public virtual extern int X
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern int Y
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern bool VScroll
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// This is an explicit implementation, so the setter is not visible on the class type and
		/// can be called only through an IWBListViewCtrlEventArgsIUO reference. The public ListItem
		/// getter reads the value it writes.
		/// </summary>
		extern IWBListItem IWBListViewCtrlEventArgsIUO.ListItem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		extern IWBListSubItem IWBListViewCtrlEventArgsIUO.ListSubItem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		extern IWBColumnHeader IWBListViewCtrlEventArgsIUO.ColumnHeader
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		extern IWBListViewCtrlHelper IWBListViewCtrlEventArgsIUO.Helper
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		extern IWBListViewCtrlSortHelper IWBListViewCtrlEventArgsIUO.SortHelper
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		extern int IWBListViewCtrlEventArgsIUO.X
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		extern int IWBListViewCtrlEventArgsIUO.Y
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		extern bool IWBListViewCtrlEventArgsIUO.VScroll
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
