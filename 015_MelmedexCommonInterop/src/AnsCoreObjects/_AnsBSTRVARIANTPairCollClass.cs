/*
 * Wraps a COM collection of key and value pair objects, which can be read by count and index or by
 * foreach, grown with Add and emptied with Clear. Items cross as COM interface pointers typed as
 * IAnsBSTRVARIANTPair, the interface that _AnsBSTRVARIANTPairClass implements, so pairs built from
 * that class can be passed to Add.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{


	/// <summary>
	/// _AnsBSTRVARIANTPairCollClass
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("ebf5ee0d-5cf8-4ebe-961e-6f8de397a005")]
	[ComImport]
	public class _AnsBSTRVARIANTPairCollClass : IAnsBSTRVARIANTPairColl,
														System.Collections.IEnumerable
	{

		[DispId(1)]
		public virtual extern uint Count
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(1)]
			get;
		}

		[DispId(0)]
		public virtual extern IAnsBSTRVARIANTPair this[[In] uint lNum]
		{
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
      [DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// As in the string collection, DispId -4 with the enumerator marshaler lets foreach walk
		/// the items. Each element comes back as a plain object that must be cast to the pair
		/// interface.
		/// </summary>
		[DispId(-4)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler,
                       MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
public virtual extern global::System.Collections.IEnumerator GetEnumerator();


[DispId(2)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public virtual extern void Add([In, MarshalAs (UnmanagedType.Interface)] IAnsBSTRVARIANTPair  piPart);

[DispId(3)]
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
public virtual extern void Clear();
	}
}
