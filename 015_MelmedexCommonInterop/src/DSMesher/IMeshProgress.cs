/*
 * Declares a dual COM interface whose single progress call, dispatch id 1, can be reached either
 * through the vtable or through IDispatch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
	[ComImport]
	[Guid("1879d8b9-39a4-4c52-b367-04e6e54406d7")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IMeshProgress
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void UpdateProgress([In] int iPercentComplete, [In] int iStage);
	}
}
