/*
 * Declares the native cursor over IPmParameter objects; IPmParameterColl also reaches these
 * objects by index and by name.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComImport, Guid("B7649FAC-21E4-4411-BA5B-82EDA96FEE5E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPmEnumParameters
	{
		[DispId(1)]
		void Next([In]uint ulNum, [Out, MarshalAs(UnmanagedType.Interface)]out IPmParameter ppiParams, out uint pcFetched);
		
		/// <summary>
		/// Moves past ulNum items without returning them.
		/// </summary>
		[DispId(2)]
		void Skip([In]uint ulNum);
		
		[DispId(3)]
		void Reset();
		
		[DispId(4)]
		void Clone([Out, MarshalAs(UnmanagedType.Interface)]out IPmEnumParameters ppEnumParams);
	}
}
