/*
 * Declares the native cursor over IPmSelection objects, used like the other Pm enumerators: Reset,
 * then Next until nothing more is fetched.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComImport, Guid("697ED429-056A-406f-84EA-E9B2C4B061BD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumSelections
	{
		[DispId(1)]
		void Next([In]uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)]out IPmSelection pdVals, out uint pcFetched);
		
		[DispId(2)]
		void Skip([In]uint ulNum);
		
		[DispId(3)]
		void Reset();
		
		[DispId(4)]
		void Clone([Out, MarshalAs(UnmanagedType.Interface)]out IPmEnumSelections ppEnumSels);
	}
}
