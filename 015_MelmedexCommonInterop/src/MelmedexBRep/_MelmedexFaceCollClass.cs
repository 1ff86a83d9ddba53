/*
 * Wraps a COM collection of faces that can be counted, indexed by a uint position, appended to and
 * walked with foreach. Every member forwards through IABrFaceColl to the native object.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), 
	 Guid("d104ed9d-1e32-4baa-83f3-68b078750734")]
	public class _MelmedexFaceCollClass : IABrFaceColl, IEnumerable
	{
		/// <summary>
		/// Count is unsigned, so a loop index declared as uint avoids casts when it is passed to
		/// the indexer.
		/// </summary>
		[DispId(1)]
		public virtual extern uint Count {[MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get;}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		public virtual extern void AddFace([MarshalAs(UnmanagedType.Interface)] IABrFace piFace);

		/// <summary>
		/// DispId 0 makes this indexer the default member, so late-bound and scripting callers
		/// reach it without naming it. The signature does not fix whether positions start at zero
		/// or one.
		/// </summary>
		[DispId(0)]
		public virtual extern IABrFace this[[In] uint lNum] {[MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get;}

		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT
		/// returned by COM into an IEnumerator, and that is what makes foreach over the collection
		/// work.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}
}
