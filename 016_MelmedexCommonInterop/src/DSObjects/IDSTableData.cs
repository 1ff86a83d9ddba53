/*
 * Exposes native table data through a COM interface called through vtable slots. File name, table
 * name, description and a one-byte tabular flag come as setter and getter pairs, plus calls that
 * hand over and read back paired value lists.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport]
	[Guid("e337bfd1-3de0-4cbf-bbf8-aa280f19ccb4")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSTableData
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void setFileName([In][MarshalAs(UnmanagedType.BStr)] string bs);

		/// <summary>
		/// The getter takes the string by ref, so a BSTR goes in and the returned one replaces it;
		/// pass an initialized string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void fileName([In][Out][MarshalAs(UnmanagedType.BStr)] ref string bs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setTableName([In][MarshalAs(UnmanagedType.BStr)] string bs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void tableName([In][Out][MarshalAs(UnmanagedType.BStr)] ref string bs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setTableDescription([In][MarshalAs(UnmanagedType.BStr)] string bs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void tableDescription([In][Out][MarshalAs(UnmanagedType.BStr)] ref string bs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setIsTabular([In] sbyte bs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isTabular([In][Out] ref sbyte bs);

		/// <summary>
		/// Each ref double passes the address of one value with no length attached, so numPairs is
		/// the only count; evalType is a plain int here, while getTableData uses
		/// COEFFICIENT_EVAL_TYPE.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void cacheTableData([In] int numPairs, [In][Out] ref double list1, [In][Out] ref double list2, [In] int evalType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getTableData([In][Out] ref int numPairs, nint ppHValues, nint ppTValues, [In][Out] ref COEFFICIENT_EVAL_TYPE evalType, [In][Out] ref sbyte ret);
	}
}
