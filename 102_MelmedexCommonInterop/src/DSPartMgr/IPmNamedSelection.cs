/*
 * Describes a dual interface for one named selection set: Name labels it, AddSelection takes a
 * part id and topology id pair, Selections returns an IPmSelectionColl, and Dimension is
 * read-only.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	
	[ComImport, Guid("D96B8A52-18D4-4127-961B-5BAA2A171773"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmNamedSelection
	{
		[DispId(1)]
		string Name
		{
			// The getter returns a BSTR, which the marshaler turns into a managed string.
			[DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get;
			[DispId(1)]set;
		}
		
		[DispId(2)]
		void AddSelection([In]uint ulPartId, [In]uint ulTopoId);
		
		[DispId(3)]
		IPmSelectionColl Selections
		{
			[DispId(3)][return: MarshalAs(UnmanagedType.Interface)]get;
		}

		[DispId(4)]
		int Dimension
		{
			[DispId(4)]get;
		}
	}
}
