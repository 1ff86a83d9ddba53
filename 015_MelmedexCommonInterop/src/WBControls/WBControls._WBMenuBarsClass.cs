/*
 * Wraps a COM collection of menu bars with a count, indexed lookup, enumeration, and add and
 * remove operations. Add takes a name as a BSTR and returns an IWBMenuBar, while Item and Remove
 * take a VARIANT index. Because the class implements IEnumerable, foreach can walk the collection
 * through GetEnumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[ComImport]
	[Guid("f4e40729-ab65-4742-aa1f-74651bf8f2c1")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBMenuBarsClass : IWBMenuBars, IEnumerable
	{
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// DispId 0 makes this the default member, so late-bound callers can index the collection
		/// directly. The index is passed as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBMenuBar Item([In][MarshalAs(UnmanagedType.Struct)] object i_vntIndex);

		/// <summary>
		/// DispId -4 marks the standard enumerator member. The custom marshaler turns the COM
		/// IEnumVARIANT that it returns into an IEnumerator for managed callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBMenuBar Add([In][MarshalAs(UnmanagedType.BStr)] string i_bstrName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Remove([In][MarshalAs(UnmanagedType.Struct)] object i_vntIndex);
	}
}
