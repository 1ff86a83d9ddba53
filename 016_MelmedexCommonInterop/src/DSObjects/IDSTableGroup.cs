/*
 * Declares a COM interface whose single call, addTable, returns an IDSTable marshaled as an
 * interface pointer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport]
	[Guid("0ace10b4-be24-4b2a-972e-847d07c37829")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSTableGroup
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IDSTable addTable();
	}
}
