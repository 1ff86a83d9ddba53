/*
 * Declares the native cursor over IPmComponent objects, with the same Next, Skip, Reset and Clone
 * slots, in the same order, as the other Pm enumerators.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComImport, Guid("31161149-879A-4850-B76B-2A47679CBDA4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumComponents
	{
		[DispId(1)]
		void Next([In]uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)]out IPmComponent ppiComps, out uint pcFetched);
		
		[DispId(2)]
		void Skip([In]uint ulNum);
		
		[DispId(3)]
		void Reset();
		
		[DispId(4)]
		void Clone([Out, MarshalAs(UnmanagedType.Interface)]out IPmEnumComponents ppEnumComps);
	}
}
