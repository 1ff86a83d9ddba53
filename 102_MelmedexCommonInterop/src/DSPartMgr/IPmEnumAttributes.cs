/*
 * Declares the native cursor over IPmAttribute objects, used by calling Reset and then Next
 * repeatedly until pcFetched comes back zero.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComImport, Guid("A0A6D122-52BA-463d-B274-8EA01053753A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumAttributes
	{
		/// <summary>
		/// Calls bind by vtable slot, so the declaration order must match the native interface.
		/// </summary>
		[DispId(1)]
		void Next([In]uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)]out IPmAttribute ppiParams, out uint pcFetched);
		
		[DispId(2)]
		void Skip([In]uint ulNum);
		
		[DispId(3)]
		void Reset();
		
		[DispId(4)]
		void Clone([Out, MarshalAs(UnmanagedType.Interface)]out IPmEnumAttributes ppEnumParams);		
	}
}
