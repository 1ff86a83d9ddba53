/*
 * Declares the native cursor over IPmPart objects; each Next call hands back a part and a fetch
 * count in pcFetch.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// InterfaceIsIUnknown means no IDispatch, so the DispId values here play no role in binding.
	/// </summary>
	[ComImport, Guid("FB3A9EB6-0BAA-49BE-A6B3-DEE5FA5EC74A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumParts
	{
		[DispId(1)]
		void Next([In]uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)]out IPmPart piPart, out uint pcFetch);
		
		[DispId(2)]
		void Skip([In]uint ulNum);
		
		[DispId(3)]
		void Reset();
		
		[DispId(4)]
		void Clone([Out, MarshalAs(UnmanagedType.Interface)]out IPmEnumParts pEnumParts);
	}
}
