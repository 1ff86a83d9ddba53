/*
 * Wraps a COM sort helper that holds two read-only list items and a short SortedValue, which
 * callers can read and write back through its setter. Each member is a call into the COM object,
 * reached by DispIds 1 to 3.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[ComImport]
	[Guid("b1e62c97-73d4-4435-a9ef-bc28512cb9be")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBListViewCtrlSortHelperClass : IWBListViewCtrlSortHelper
	{
		[DispId(1)]
		public virtual extern IWBListItem ListItem1
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2)]
		public virtual extern IWBListItem ListItem2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(3)]
		public virtual extern short SortedValue
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}
	}
}
