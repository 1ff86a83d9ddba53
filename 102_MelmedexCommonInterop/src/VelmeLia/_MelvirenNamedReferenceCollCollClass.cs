/*
 * Declares a creatable COM wrapper over IAnsNamedReferenceColl items. Count and the uint indexer
 * read the items, AddNamedReferenceColl passes one in, and GetEnumerator lets foreach walk them.
 * The runtime forwards each extern stub to the native object created from the Guid below.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Melmedex.Common.Interop.VelmeLia
{
	[ComImport]
	[Guid("8A1A41EB-E496-42E8-8322-E6A249054B82")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _MelvirenNamedReferenceCollCollClass : IAnsNamedReferenceCollColl, IEnumerable
	{
		[DispId(1)]
		public virtual extern uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// This parameter has no In attribute, but a by-value interface parameter is marshaled
		/// in-only by default.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddNamedReferenceColl([MarshalAs(UnmanagedType.Interface)] IAnsNamedReferenceColl piReferenceColl);

		[DispId(0)]
		public virtual extern IAnsNamedReferenceColl this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DISPID_NEWENUM together with EnumeratorToEnumVariantMarshaler turns the native
		/// enumerator into a .NET IEnumerator for foreach.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}
}
