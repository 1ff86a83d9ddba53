/*
 * Wraps a COM helper object for a list view control. It has a read-write in-place control type, a
 * read-write label-edit cancel value of type short, read-write label-edit text and a read-only
 * combo box. Each access is a call into the COM object, and the DispIds let late-bound callers
 * reach the same members by number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[ComImport]
	[Guid("4a51c35a-0117-4924-bcce-cd3057db31c2")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBListViewCtrlHelperClass : IWBListViewCtrlHelper
	{
		[DispId(1)]
		public virtual extern WindowType InplaceControlType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		public virtual extern short CancelLabelEdit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		/// <summary>
		/// The text crosses as a BSTR in both directions.
		/// </summary>
		[DispId(3)]
		public virtual extern string LabelEditString
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(4)]
		public virtual extern IWBComboBox ComboBox
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
