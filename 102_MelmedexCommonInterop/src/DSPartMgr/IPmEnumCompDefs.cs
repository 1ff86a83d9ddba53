/*
 * Declares the native cursor over IPmCompDef objects; Skip and Reset move the position that Next
 * reads from, and Clone copies it.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComImport, Guid("FD1716EC-2089-4297-ABBB-30C148FBC538"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumCompDefs
	{
		/// <summary>
		/// pcFetched reports how many definitions came back; zero marks the end.
		/// </summary>
		[DispId(1)]
		void Next([In]uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)]out IPmCompDef ppiCompDefs, out uint pcFetched);
		
		[DispId(2)]
		void Skip([In]uint ulNum);
		
		[DispId(3)]
		void Reset();
		
		[DispId(4)]
		void Clone([Out, MarshalAs(UnmanagedType.Interface)]out IPmEnumCompDefs ppEnumCompDefs);
	}
}
