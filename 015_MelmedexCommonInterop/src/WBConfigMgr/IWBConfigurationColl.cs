/*
 * Gives .NET code a typed view of a native COM collection of IWBConfiguration objects: callers
 * read Count, fetch items by index, walk them with foreach, and add, remove or clear entries, with
 * each call forwarded to the native object. The runtime binds members to vtable slots in
 * declaration order and to IDispatch by DispId, so neither may change unless the native interface
 * changes too.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport]
	[Guid("168F9688-D3B1-4E0D-8B7B-230D5262862D")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBConfigurationColl : System.Collections.IEnumerable
	{
		[DispId(1)]
		uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
		[DispId(0)]
		IWBConfiguration this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// DispId -4 marks the standard COM enumerator; the custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, and new hides the inherited method so foreach gets this
		/// one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In, MarshalAs(UnmanagedType.Interface)] IWBConfiguration piConfiguration);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void RemoveConfiguration([In, MarshalAs(UnmanagedType.Interface)] IWBConfiguration piConfiguration);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void RemoveIndex([In] uint idx);
	}
}
