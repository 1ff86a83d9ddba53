/*
 * Declares an enum of single-bit values 4, 8 and 16, with no member for 0, and an IUnknown-based
 * COM interface whose only method takes it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace Melmedex.Common.Interop.filterflags
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("21eebf0a-9504-4e8a-bb20-c6af8da3e1b3")]
	public interface IFILTERFLAGSENUMS_DUMMY
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DUMMY_ENUM_REFERENCES(FilterFlags _BIDL_NAME_0000);
	}

	public enum FilterFlags
	{
		eAttributeName = 4,
		eAttributeValueName = 8,
		eParent = 0x10
	}
}
