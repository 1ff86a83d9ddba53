/*
 * Declares a dual COM interface with one call that sends a URL string as a BSTR and gets a BSTR
 * result back as a managed string.
 */
namespace Melmedex.Common.Interop.WBUtils
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	[ComImport, Guid("c57ac0fd-2b6b-4dee-bd6e-6e31027d853a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IURLtoCache
	{
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		string URLtoCache([In, MarshalAs(UnmanagedType.BStr)] string bsURL);
	}
}
