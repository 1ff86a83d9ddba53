/*
 * Vertices are held in a dual COM collection with a count, an add method, an indexer and an
 * enumerator.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[Guid("204f6371-93f5-45cf-9ac8-4417601ec57b")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IABrVertexColl : IEnumerable
{
	[DispId(1)]
	uint Count
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	void AddVertex([MarshalAs(UnmanagedType.Interface)] IABrVertex piVertex);

	/// <summary>
	/// DispId 0 makes the indexer the default member for automation clients.
	/// </summary>
	[DispId(0)]
	IABrVertex this[[In] uint lNum]
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	/// <summary>
	/// DispId -4 marks the standard COM enumerator, and the custom marshaler wraps the returned
	/// IEnumVARIANT as an IEnumerator so that foreach works; new hides the inherited IEnumerable
	/// method.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(-4)]
	[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	new IEnumerator GetEnumerator();
}
