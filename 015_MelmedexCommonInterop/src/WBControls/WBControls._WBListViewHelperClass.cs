/*
 * Wraps a COM helper with a read-write Cancel flag and a read-write string Value, reached by
 * DispIds 1 and 2. Nothing is cached, so each read asks the COM object again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[ComImport]
	[Guid("1412af24-8f7a-4ed5-b0f5-7d21432b5bc8")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBListViewHelperClass : IWBListViewHelper
	{
		[DispId(1)]
		public virtual extern bool Cancel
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
		public virtual extern string Value
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
