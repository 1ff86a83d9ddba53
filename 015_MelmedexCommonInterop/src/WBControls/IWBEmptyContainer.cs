/*
 * Wraps a native container through a COM dual interface that returns the container's window handle
 * and, through OnWMEvent, an IAnsDelegate object.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBControls
{
	[ComImport()]
	[Guid("7DF9CA56-EB12-4B8B-B4B4-2C6650BD0A0A")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBEmptyContainer
	{
		// Methods:
		[DispId(1)]
		IntPtr GetHWnd();

		// Properties:
		[DispId(2)]
		IAnsDelegate OnWMEvent { [DispId(2)][return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
