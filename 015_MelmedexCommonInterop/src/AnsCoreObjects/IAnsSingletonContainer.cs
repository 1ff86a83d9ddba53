/*
 * Declares an IUnknown-based COM contract with one method, TerminateSingleton, so calls bind only
 * through its vtable slot.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("64ed242b-5688-422b-b821-6de9f405742d")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsSingletonContainer {
		[MethodImpl(MethodImplOptions.InternalCall)]
		void TerminateSingleton();
	}
}
