/*
 * Declares a COM collection of edge-uses with a count, an unsigned default indexer and foreach
 * support; unlike the edge collection, it exposes no method for adding items.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[ComImport]
	[Guid("bd26f488-f922-4ed8-9afe-899f3b104b69")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrEdgeUseColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(0)]
		IABrEdgeUse this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The custom marshaler adapts the native IEnumVARIANT returned for the new-enum DispId
		/// into a managed IEnumerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
