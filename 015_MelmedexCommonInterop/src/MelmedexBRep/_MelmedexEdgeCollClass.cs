/*
 * Wraps a native COM edge collection as a creatable managed class with no state of its own,
 * forwarding each extern member through IABrEdgeColl. Implementing IEnumerable makes the edges
 * usable in foreach via GetEnumerator.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate), GuidAttribute("a2eb273e-d539-43de-9a38-f3387fbdffad"), ComImportAttribute(), ClassInterfaceAttribute((short)0)]
	public class _MelmedexEdgeCollClass : IABrEdgeColl, IEnumerable
	{
		[DispIdAttribute((int)0x1)]
		public virtual extern uint Count
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x1)]
			get;
		}

		[DispIdAttribute((int)0x2), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void AddEdge([MarshalAs(UnmanagedType.Interface)] IABrEdge piEdge);

		/// <summary>
		/// As the default member with DispId 0, this indexer is what late-bound callers reach when
		/// indexing the collection, and the native side decides which lNum values are valid.
		/// </summary>
		[DispIdAttribute((int)0x0)]
		public virtual extern IABrEdge this[[In] uint lNum]
		{
			[DispIdAttribute((int)0x0), MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The custom marshaler turns the native IEnumVARIANT behind the standard new-enum DispId
		/// -4 into a managed IEnumerator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispIdAttribute((int)(-4)), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();
	}
}
