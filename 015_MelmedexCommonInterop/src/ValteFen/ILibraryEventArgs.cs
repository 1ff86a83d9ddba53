/*
 * Declares a COM dual interface exposing one read-only integer event type, fetched through a
 * getter with DispId 1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
	[Guid("C9D62309-EBA0-434B-B72D-1CE878311A5E")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILibraryEventArgs
	{
		[DispId(1)]
		int EventType
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
