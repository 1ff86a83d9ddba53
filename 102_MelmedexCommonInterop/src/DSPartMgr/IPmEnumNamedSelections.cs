/*
 * Declares the native cursor over IPmNamedSelection objects, stepping with Next and rewinding with
 * Reset.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComImport, Guid("6B9AB947-2801-4189-BEC9-8387B7837EF9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumNamedSelections
	{
		/// <summary>
		/// The item comes back through pdVals, and the count actually delivered comes back through
		/// pcFetched.
		/// </summary>
		[DispId(1)]
		void Next([In]uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)]out IPmNamedSelection pdVals, out uint pcFetched);
		
		[DispId(2)]
		void Skip([In]uint ulNum);
		
		[DispId(3)]
		void Reset();
		
		[DispId(4)]
		void Clone([Out, MarshalAs(UnmanagedType.Interface)]out IPmEnumNamedSelections ppEnumSels);
	}
}
