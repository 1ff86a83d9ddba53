/*
 * Declares an enum with implicit values 0 to 4 and an IUnknown-based COM interface whose only
 * method takes that enum as its sole parameter.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.attributetypes
{

	public enum Types
	{
		eIntegerType,
		eDoubleType,
		eStringType,
		eArrayType,
		ePointerType
	}
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("6dd343e9-df31-48ac-87c2-7198c981e8eb")]
	public interface IATTRIBUTETYPESENUMS_DUMMY
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DUMMY_ENUM_REFERENCES(Types _BIDL_NAME_0000);
	}
}
