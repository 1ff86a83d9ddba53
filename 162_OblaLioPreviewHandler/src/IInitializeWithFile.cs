using System.Runtime.InteropServices;

namespace OblaLioPreviewHandler
{
	// The shell's IInitializeWithFile (propsys.h): the host gives the handler the path of the file to preview.
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	[Guid( "b7d14566-0509-4cce-81cd-1b1555431863" )]
	interface IInitializeWithFile
	{
		void Initialize( [MarshalAs( UnmanagedType.LPWStr )] string pszFilePath, uint grfMode );
	}
}
