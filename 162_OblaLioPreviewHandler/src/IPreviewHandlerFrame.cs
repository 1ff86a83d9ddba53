using System;
using System.Runtime.InteropServices;

namespace OblaLioPreviewHandler
{
	// The shell's IPreviewHandlerFrame (shobjidl.h): the host's frame, which the site given to SetSite may be.
	// The handler hands it the keys that its scene does not handle (TranslateAccelerator, after GetWindowContext's slot).
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	[Guid( "fec87aaf-35f9-447a-adb7-20234491401a" )]
	interface IPreviewHandlerFrame
	{
		void GetWindowContext( IntPtr pinfo );
		[PreserveSig]
		uint TranslateAccelerator( ref MSG pmsg );
	}
}
