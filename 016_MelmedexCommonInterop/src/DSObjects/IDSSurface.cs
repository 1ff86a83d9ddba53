/*
 * Wraps a native surface object in a COM interface called through vtable slots. Point and facet
 * data crosses as raw nint buffers, with the counts in separate int arguments, so the caller
 * allocates, keeps alive and frees every buffer, and the marshaler copies nothing through them.
 * Each mesh call, including clearSurfaceMesh and get_hasSurfaceMesh, takes the same IsProbe int as
 * its first argument.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[ComImport]
	[Guid("54AE1442-7DB3-49A8-B1FB-9AE21E32C50D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSSurface
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCoordinateSystemSelection(ref uint CSSystemSelectionID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isSuppressed(ref sbyte pbIsSuppressed);

		/// <summary>
		/// The nint goes across as a bare address with no length attached; NumPoints is the only
		/// count the call receives, and the memory must stay valid until the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void setSurfacePoints([In] int IsProbe, [In] int NumPoints, [In] nint ppPoints);

		/// <summary>
		/// [Out] has no effect on an nint passed by value: the pointer itself never comes back, so
		/// results can arrive only through the memory it addresses, while pNumPoints travels in
		/// both directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getSurfacePoints([In] int IsProbe, [In][Out] ref int pNumPoints, [Out] nint ppPoints);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void setSurfaceFacets([In] int IsProbe, [In] int NumFacets, [In] nint ppNumVertex, [In] nint ppFacetPts, [In] nint ppFacetElementIDs, [In] nint ppFacetBodyIDs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getSurfaceFacets([In] int IsProbe, [In][Out] ref int pNumFacets, [Out] nint ppNumVertex, [Out] nint ppFacetPts, [Out] nint ppFacetElementIDs, [Out] nint ppFacetBodyIDs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void clearSurfaceMesh([In] int IsProbe);

		/// <summary>
		/// The int return comes from the native method's final out parameter; a failing HRESULT is
		/// thrown as an exception, since no member here uses PreserveSig.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_hasSurfaceMesh([In] int IsProbe);

		/// <summary>
		/// numP and numFacets are out, so nothing is sent in for them, and the list object is
		/// passed as a COM interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getSurfaceData([In] int IsProbe, [In][MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pIDSListInt_bodyIDs, [In] int kavg, out int numP, [Out] nint ppPoints, out int numFacets, [Out] nint ppNumVertex, [Out] nint ppFacetPts, [Out] nint ppFacetEIDs, [Out] nint ppFacetBIDs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setCylindricalCSysRadius([In] double radius);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCylindricalCSysRadius([In][Out] ref double radius);
	}
}
