using System.Runtime.InteropServices;

namespace OblaLioPreviewHandler
{
	// The shell's IPreviewHandlerVisuals (shobjidl.h): the host's colours and font for the preview.
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	[Guid( "196bf9a5-b346-4ef0-aa1e-5dcdb76768b1" )]
	interface IPreviewHandlerVisuals
	{
		void SetBackgroundColor( COLORREF color );
		void SetFont( ref LOGFONT plf );
		void SetTextColor( COLORREF color );
	}
}
