/*
 * Declares two COM dual interfaces. The first is a record linking a source object and event name
 * to a sink object and callback name under a string key. The second is a collection of those
 * records with Add, Remove, Clear, indexed access and enumeration.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.WBControls
{
	[ComImport()]
	[Guid("DA82D491-1457-4DEC-B22C-DAC2F6C1F363")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBEventSink
	{

		// Properties:
		[DispId(1)]
		string Key { [DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get; [param: In, MarshalAs(UnmanagedType.BStr)][DispId(1)]set; }
		[DispId(2)]
		object SourceObject {[DispId(2)][return: MarshalAs(UnmanagedType.IDispatch)]get;}
		[DispId(3)]
		string SourceEventName {[DispId(3)][return: MarshalAs(UnmanagedType.BStr)]get;}
		[DispId(4)]
		object SinkObject {[DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)]get;}
		[DispId(5)]
		string CallbackFunctionName {[DispId(5)][return: MarshalAs(UnmanagedType.BStr)]get;}
	}

	[ComImport()]
	[Guid("A13DE9A8-0CD4-4443-A0B4-393097924170")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBEventSinks : IEnumerable
	{
		// Properties:
		[DispId(1)]
		int         Count { [DispId(1)]get; [param: In][DispId(1)]set; }
		/// <summary>
		/// DispId 0 is DISPID_VALUE, which makes this the default member, so late-bound callers can
		/// index the collection directly; the index travels as a VARIANT.
		/// </summary>
		[DispId(0)]
		IWBEventSink this[ [In, MarshalAs(UnmanagedType.Struct)]object Index ]{ [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; [param: In, MarshalAs(UnmanagedType.Interface)][DispId(0)] set; }

		// Methods:
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBEventSink Add([In, MarshalAs(UnmanagedType.Struct)] ref object Key, [In, MarshalAs(UnmanagedType.IDispatch)] object pSourceObject,
							 [In, MarshalAs(UnmanagedType.BStr)] string bstrSourceEventName, [In, MarshalAs(UnmanagedType.IDispatch)] object pSinkObject,
							 [In, MarshalAs(UnmanagedType.BStr)] string bstrCallbackFunctionName);
		[DispId(3)]
		void Clear();
		/// <summary>
		/// These explicit accessors share DispId 4 and pass the index by reference as a VARIANT,
		/// separately from the DispId 0 indexer.
		/// </summary>
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBEventSink get_Item( [In, MarshalAs(UnmanagedType.Struct)]ref object Index );
		[DispId(4)]
		void set_Item( [In, MarshalAs(UnmanagedType.Struct)]ref object Index, [In, MarshalAs(UnmanagedType.Interface)] IWBEventSink ppWBEventSink );
		[DispId(5)]
		void Remove([In, MarshalAs(UnmanagedType.Struct)] ref object Index);
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM; the custom marshaler turns the returned IEnumVARIANT into
		/// an IEnumerator so foreach works, and new hides the inherited IEnumerable method.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
