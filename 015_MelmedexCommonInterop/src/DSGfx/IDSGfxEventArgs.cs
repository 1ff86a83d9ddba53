/*
 * Declares a dual COM interface with one read-only int ID whose DispId 1 lets late-bound callers
 * reach the same getter.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSGfx
{
	using System.Runtime.InteropServices;

	[ComImport]
	[System.Runtime.InteropServices.Guid("81be3ca5-a82c-4306-b151-bcd624235012")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSGfxEventArgs
	{
		[DispId(1)]
		int ID { [return: MarshalAs(UnmanagedType.I4)]
			[DispId(1)]
			get; }
	}
}
