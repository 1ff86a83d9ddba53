/*
 * Declares a COM interface called through IUnknown vtable slots, with one call returning a uint
 * and a pair that writes and reads a one-byte signed state value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport]
	[Guid("BD5850B2-7E7E-47A1-A51C-F512343DFFA8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSSupport
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint getType();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setSuppressedState([In] sbyte bIsSuppressed);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isSuppressed([In][Out] ref sbyte pbIsSuppressed);
	}
}
