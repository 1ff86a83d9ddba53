/*
 * Wraps a COM string collection. Each member is an extern call that the runtime forwards to the
 * COM object whose class identifier is the Guid on the class. The DispId values let late-bound
 * IDispatch callers reach the same members. Strings cross the boundary as BSTRs, and enumeration
 * is adapted so foreach works over the collection.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{


	/// <summary>
	/// _AnsBSTRCollClass
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("68163f86-4c04-4527-b6e7-bd746abec716")]
	[ComImport]
	public class _AnsBSTRCollClass : IAnsBSTRColl,
														System.Collections.IEnumerable
	{

		[DispId(1)]
		public virtual extern uint Count
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			get;
		}

		/// <summary>
		/// DispId 0 makes the indexer the COM default member, so late-bound callers can index the
		/// object without naming a property.
		/// </summary>
		[DispId(0)]
		public virtual extern string this[[In] uint lNum]
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// DispId -4 is the COM new-enumerator id. The custom marshaler turns the returned
		/// IEnumVARIANT into a .NET IEnumerator, which IEnumerable needs for foreach to work.
		/// </summary>
		[DispId(-4)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler,
                       MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
public virtual extern global::System.Collections.IEnumerator GetEnumerator();


[DispId(2)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public virtual extern void Add([In, MarshalAs (UnmanagedType.BStr)] string  bsNewVal);

[DispId(3)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public virtual extern void RemoveAt(uint Index);

[DispId(4)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public virtual extern void Clear();

[DispId(5)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public virtual extern uint get_FindItem([In, MarshalAs (UnmanagedType.BStr)] string  bszItem);
	}
}
