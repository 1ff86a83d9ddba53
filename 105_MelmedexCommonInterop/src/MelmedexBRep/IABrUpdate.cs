/*
 * Geometry and facet data are pushed into the native model as flat integer and double buffers
 * through vtable-only COM calls, where DispId values play no part.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelmedexBRepTypes;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[Guid("80f024ca-9d7c-4d94-8409-d3982d884cea")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrUpdate
{
	/// <summary>
	/// Each size argument pairs with the buffer that follows it; pass a reference to the first
	/// element of an array holding at least that many values.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1)]
	void UpdateGeometry([In] eABrTopoType eType, [In] int intSize, [In] ref int iArray, [In] int dblSize, [In] ref double dArray);

	/// <summary>
	/// Only pointSize is passed, and it covers both pPoints and pNormals.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	void UpdateFacets([In] int indexSize, [In] ref int indexArray, [In] int pointSize, [In] ref double pPoints, [In] ref double pNormals);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(3)]
	void UpdateIsoTopologicGeometry([In] eABrTopoType eType, [In] int intSize, [In] ref int iArray, [In] int dblSize, [In] ref double dArray, [In] ref double pNormals);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(4)]
	void UpdateIsoTopologicFacets([In] int indexSize, [In] ref int indexArray, [In] int pointSize, [In] ref double pPoints, [In] ref double pNormals);
}
