using System.Runtime.InteropServices;

namespace OblaLioPreviewHandler
{
	// The shell's IPreviewHandlerFrame (shobjidl.h): the host's frame, which the site given to SetSite may be.
	// The handler only keeps it; none of its members is called.
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	[Guid( "fec87aaf-35f9-447a-adb7-20234491401a" )]
	interface IPreviewHandlerFrame
	{
	}
}
