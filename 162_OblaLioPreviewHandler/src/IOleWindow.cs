using System;
using System.Runtime.InteropServices;

namespace OblaLioPreviewHandler
{
	// OLE's IOleWindow (oleidl.h): the window of the object.
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	[Guid( "00000114-0000-0000-C000-000000000046" )]
	interface IOleWindow
	{
		void GetWindow( out IntPtr phwnd );
		void ContextSensitiveHelp( [MarshalAs( UnmanagedType.Bool )] bool fEnterMode );
	}
}
