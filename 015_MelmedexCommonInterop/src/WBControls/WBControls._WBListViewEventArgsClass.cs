/*
 * Exposes, as a COM-imported class, the data for a list view event: a button name, a property item
 * and group, a selected group name, flags for focus, checked, activated, scroll and success, and a
 * helper object. No state lives in managed code, because each extern member calls into the COM
 * object. The public members only read. A value can be written only after casting to
 * IWBListViewEventArgsIUO, whose ten explicit setters match the ten getters one for one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	/// <summary>
	/// Calling new on this class creates the COM object registered for this Guid. Because of
	/// ClassInterfaceType.None, only the two implemented interfaces expose its members.
	/// </summary>
	[ComImport]
	[Guid("0b859209-1752-4edb-b934-e6733111ae58")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBListViewEventArgsClass : IWBListViewEventArgs, IWBListViewEventArgsIUO
	{
		/// <summary>
		/// Strings such as this one cross as BSTRs, and the members typed as interfaces cross as
		/// COM interface pointers.
		/// </summary>
		public virtual extern string ButtonName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern IWBPropertyItem PropertyItem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		public virtual extern IWBPropertyGroup PropertyGroup
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		public virtual extern bool HasFocus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string SelectedGroup
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern bool IsChecked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern bool IsActivated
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
		/// Returns an IWBListViewHelper, the interface whose Cancel and Value members
		/// _WBListViewHelperClass implements.
		/// </summary>
		public virtual extern IWBListViewHelper Helper
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		public virtual extern bool Succeeded
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// This is an explicit implementation, so it can be reached only through an
		/// IWBListViewEventArgsIUO reference and not through the class type. That keeps the class's
		/// own members read-only.
		/// </summary>
		extern string IWBListViewEventArgsIUO.ButtonName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		extern IWBPropertyItem IWBListViewEventArgsIUO.PropertyItem
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		extern IWBPropertyGroup IWBListViewEventArgsIUO.PropertyGroup
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		extern bool IWBListViewEventArgsIUO.HasFocus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		extern string IWBListViewEventArgsIUO.SelectedGroup
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		extern bool IWBListViewEventArgsIUO.IsChecked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		extern bool IWBListViewEventArgsIUO.IsActivated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		extern bool IWBListViewEventArgsIUO.VScroll
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		extern IWBListViewHelper IWBListViewEventArgsIUO.Helper
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		extern bool IWBListViewEventArgsIUO.Succeeded
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
}
