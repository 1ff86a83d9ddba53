/*
 * Declares an IUnknown-only COM interface whose one call returns a title through an out BSTR and
 * receives a text object as an IDispatch pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;


namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[Guid("839a651f-9b97-4afa-8b35-01d458f7cd40"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsSupportAnnotation
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAnnotationInfo([MarshalAs(UnmanagedType.BStr)] out string pbsTitle, [In][MarshalAs(UnmanagedType.IDispatch)] object pText);
	}
}
