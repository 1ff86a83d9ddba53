using System;
using System.Runtime.InteropServices;

namespace OblaLioPreviewHandler
{
	// OLE's IObjectWithSite (ocidl.h): the host hands the handler its site (the preview frame).
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
	[Guid( "FC4801A3-2BA9-11CF-A229-00AA003D7352" )]
	interface IObjectWithSite
	{
		void SetSite( [In, MarshalAs( UnmanagedType.IUnknown )] object pUnkSite );
		void GetSite( ref Guid riid, [MarshalAs( UnmanagedType.IUnknown )] out object ppvSite );
	}
}
