/*
 * Gives .NET code a typed view of a native COM collection of IWBConfigurationComponent objects,
 * such as the children a component returns: callers count, index, enumerate, add, remove or clear
 * entries, each call forwarded to the native object. Members are bound to vtable slots by
 * declaration order and to IDispatch by DispId, so neither may be reordered or renumbered on this
 * side alone.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport]
	[Guid("4E36BB14-22CC-4E54-9AFE-0EAEA4699FA8")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBConfigurationComponentColl : System.Collections.IEnumerable
	{
		[DispId(1)]
		uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
		/// <summary>
		/// DispId 0 makes the indexer the default member, so late-bound callers can index the
		/// collection directly.
		/// </summary>
		[DispId(0)]
		IWBConfigurationComponent this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// DispId -4 is the COM enumerator; the marshaler turns the returned IEnumVARIANT into an
		/// IEnumerator, and new makes foreach use it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In, MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piConfigurationComponent);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void RemoveComponent([In, MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piConfigurationComponent);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void RemoveIndex([In] uint idx);
	}
}
