/*
 * COM dual interface for event arguments that carry a single read-write integer, EventId, at
 * DispId 1.
 */
using System;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.WBControls
{
	[ComImport()]
	[Guid("82E56317-A21C-4A06-A4C4-EB9F82292CA6")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBEmptyContainerEventArgs
	{
		// Properties:
		[DispId(1)]
		int EventId { [DispId(1)]get; [param: In][DispId(1)]set; }
	}
}
