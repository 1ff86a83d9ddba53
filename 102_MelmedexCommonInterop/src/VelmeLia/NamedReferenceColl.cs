/*
 * Declares two dual COM interfaces: a named reference collection that pairs a reference collection
 * with a name and an _eNamedReferenceCollSource value, and a collection of such named collections.
 * Both expose Count, an indexer at DispId 0 and an enumerator at DispId -4. DispId 0 makes the
 * indexer the COM default member, and foreach calls GetEnumerator, whose custom marshaler turns
 * the native IEnumVARIANT into a .NET IEnumerator. InitFromAnsReferenceColl fills contents, name
 * and source in a single call.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.InteropDomain;
using Melmedex.Common.Interop.CoreAutomationLib_v171;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.ANSObjectTypes;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.GeometryAbstractInterop;
using Melmedex.Common.Interop.ExtAPIObjectTypes;
using System.Security.Permissions;
namespace Melmedex.Common.Interop.VelmeLia
{
	#region NamedReferenceColl
	#region Forward interface declaration
	/// <summary>
    /// IAnsNamedReferenceColl
	/// </summary>
	#endregion
	[ComImport]
	[Guid("92045754-c571-4d10-9aa3-b6be55dfb6b5")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsNamedReferenceColl : AnsCoreObjects.IAnsReferenceColl, System.Collections.IEnumerable
    {
        /// <summary>
        /// A ComImport interface gets its vtable only from the members declared in it, not from
        /// IAnsReferenceColl or IEnumerable, so every slot the native object expects must be listed
        /// here in order; dropping or reordering one shifts every later slot.
        /// </summary>
        [DispId(1)]
		uint Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)]get; }
        [DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void AddReference([MarshalAs(UnmanagedType.Interface)]AnsCoreObjects.IAnsReference piReference);
        /// <summary>
        /// Indices are uint, so an int index needs an explicit cast, and a negative value wraps to
        /// a large positive one.
        /// </summary>
        [DispId(0)]
		AnsCoreObjects.IAnsReference this[[In]uint lNum] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)]get; }
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM; EnumeratorToEnumVariantMarshaler wraps the returned
        /// IEnumVARIANT so foreach works, with each element arriving as object.
        /// </summary>
        [DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator /*System.Collections.IEnumerator*/ GetEnumerator();
        /// <summary>
        /// Clone returns the base IAnsReferenceColl type, so reaching Name or Source on the result
        /// needs a cast to IAnsNamedReferenceColl, which succeeds only if the returned object
        /// supports it.
        /// </summary>
        [DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
		AnsCoreObjects.IAnsReferenceColl Clone();
        [DispId(4)]
		string Name { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In, MarshalAs(UnmanagedType.BStr)]set; }
        [DispId(5)]
		VelmeLia._eNamedReferenceCollSource Source { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [param:In]set; }
        [DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void InitFromAnsReferenceColl([In, MarshalAs(UnmanagedType.Interface)]AnsCoreObjects.IAnsReferenceColl piRefColl, [In, MarshalAs(UnmanagedType.BStr)]string bsName, [In]VelmeLia._eNamedReferenceCollSource val);
	}
	#endregion

	#region NamedReferenceCollColl
	#region Forward interface declaration
	/// <summary>
    /// IAnsNamedReferenceCollColl
	/// </summary>
	#endregion
	[ComImport]
	[Guid("2eb17747-47cb-491a-9b37-2816399d5049")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsNamedReferenceCollColl : System.Collections.IEnumerable
    {
        [DispId(1)]
		uint Count { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)]get; }
        [DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void AddNamedReferenceColl([MarshalAs(UnmanagedType.Interface)]VelmeLia.IAnsNamedReferenceColl piReferenceColl);
        /// <summary>
        /// The indexer returns a typed IAnsNamedReferenceColl, while the enumerator yields plain
        /// objects that need that cast.
        /// </summary>
        [DispId(0)]
		VelmeLia.IAnsNamedReferenceColl this[[In]uint lNum] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)]get; }
        [DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator /*System.Collections.IEnumerator*/ GetEnumerator();
	}
	#endregion
}
