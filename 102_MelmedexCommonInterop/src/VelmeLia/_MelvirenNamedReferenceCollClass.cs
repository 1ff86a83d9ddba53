/*
 * Declares a creatable COM wrapper that implements IAnsNamedReferenceColl, IAnsReferenceColl and
 * IEnumerable. Each member is an extern stub that the runtime forwards to the native object
 * created from the Guid below. Items are read by count, by uint index or by foreach through the
 * adapted COM enumerator. Name and Source are read-write dispatch properties.
 * InitFromMelvirenReferenceColl passes a collection, a name and a source value in one call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using Melmedex.Common.Interop.MelvirenCoreObjects;

namespace Melmedex.Common.Interop.VelmeLia
{
	[ComImport]
	[Guid("D03C163D-359F-45A5-AC04-1C9B0EF6699C")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(2)]
	public class _MelvirenNamedReferenceCollClass : IAnsNamedReferenceColl, global::Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl, IEnumerable
	{
		[DispId(1)]
		public virtual extern uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void AddReference([MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsReference piReference);

		/// <summary>
		/// DispId 0 makes this the COM default member, so late-bound indexing reaches it. The uint
		/// index rules out negative values, and no managed range check is made.
		/// </summary>
		[DispId(0)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsReference this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the native IEnumVARIANT as a
		/// .NET IEnumerator, and that is what makes foreach work on this class.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();

		/// <summary>
		/// The result is typed as IAnsReferenceColl, so Name and Source can only be reached through
		/// it after a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl Clone();

		[DispId(4)]
		public virtual extern string Name
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(5)]
		public virtual extern _eNamedReferenceCollSource Source
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			set;
		}

		/// <summary>
		/// bsName is marshaled as a BSTR, and the enum value is passed by value next to the
		/// collection pointer.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitFromMelvirenReferenceColl([In][MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsReferenceColl piRefColl, [In][MarshalAs(UnmanagedType.BStr)] string bsName, [In] _eNamedReferenceCollSource val);
	}
}
