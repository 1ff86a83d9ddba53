/*
 * Wraps a COM collection of vertices that can be counted, indexed by a uint position, appended to
 * and walked with foreach. Every member forwards through IABrVertexColl.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), 
	 Guid("662864e3-9ce1-428f-be63-a5b4304cc275")]
	public class _MelmedexVertexCollClass : IABrVertexColl, IEnumerable
	{
		[DispId(1)]
		public virtual extern uint Count {[MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get;}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		public virtual extern void AddVertex([MarshalAs(UnmanagedType.Interface)] IABrVertex piVertex);

		/// <summary>
		/// DispId 0 makes this the default member for late-bound callers. The signature does not
		/// fix whether positions start at zero or one.
		/// </summary>
		[DispId(0)]
		public virtual extern IABrVertex this[[In] uint lNum] {[MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get;}

		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The custom marshaler turns the returned IEnumVARIANT into
		/// an IEnumerator, which is what lets foreach walk the vertices.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}
}
