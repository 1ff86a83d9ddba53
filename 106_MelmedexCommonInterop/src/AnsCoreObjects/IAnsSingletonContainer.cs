/*
 * Wraps an unmanaged object whose TerminateSingleton is reached only through an IUnknown-based
 * vtable, with no IDispatch support.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	[Guid("37de99a4-4348-4328-9e04-abbae067f991")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsSingletonContainer
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void TerminateSingleton();
	}
}
