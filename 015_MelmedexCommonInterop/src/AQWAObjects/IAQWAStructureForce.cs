/*
 * Describes, for .NET COM interop, an unmanaged object reached through a runtime-callable wrapper,
 * whose members cover tree-node state, table editing callbacks, and import settings for force and
 * length units. Managed code never implements these members: a COM object is cast to this
 * interface and every call goes through the wrapper. Strings cross as BSTRs and flags as
 * VARIANT_BOOL.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// The Guid is the interface ID sent in QueryInterface when a COM object is cast to this type;
	/// if it does not match the object's interface, the cast throws InvalidCastException. Because
	/// the interface is dual, early-bound calls use vtable slots in declaration order, so members
	/// must not be reordered, added or removed in the middle.
	/// </summary>
	[Guid("294ebe5c-877a-4d15-ac48-2ae604c656fe")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAQWAStructureForce
	{
		/// <summary>
		/// DispIds are used only for late-bound IDispatch calls; vtable calls ignore them.
		/// </summary>
		[DispId(11)]
		uint ID
		{
			// InternalCall leaves the accessor without a managed body, and the runtime routes the
			// call to the COM object.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}

		[DispId(12)]
		KAQWAClassID Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
		}

		/// <summary>
		/// The getter and setter share DispId 1, and IDispatch tells them apart by the property-get
		/// or property-put invoke flag.
		/// </summary>
		[DispId(1)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// The managed string is copied into a newly allocated BSTR for the call, and the
			// marshaler frees that BSTR afterward.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Interop marshals bool as VARIANT_BOOL by default, where true is -1 and false is 0.
		/// </summary>
		[DispId(24)]
		bool IsPropagated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			get;
		}

		[DispId(25)]
		bool IsLinked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
		}

		[DispId(23)]
		string LinkedItemName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(5)]
		string NameSuffix
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		string Hash
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(13)]
		string Image
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(14)]
		string SelectedImage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(15)]
		int ChildrenCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}

		/// <summary>
		/// The setter has no explicit MarshalAs, but string parameters on COM interface members
		/// default to BSTR, so it marshals like the others.
		/// </summary>
		[DispId(2)]
		string Visibility
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		/// <summary>
		/// The pDisp argument is passed as an IDispatch pointer, so the object given must be
		/// COM-visible through IDispatch.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		/// <summary>
		/// Enum properties marshal as their underlying integer value, so managed and native enum
		/// values must stay in step.
		/// </summary>
		[DispId(4)]
		KAQWAUpdateType UpdateType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

		[DispId(7)]
		bool ShowIfBetaOnly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			[param: In]
			set;
		}

		[DispId(20)]
		KAQWAIconState UptoDateState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
		}

		[DispId(21)]
		bool IsAnalysisSpecific
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			get;
		}

		[DispId(22)]
		bool IsHiddenFromTree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
		}

		/// <summary>
		/// This is declared as an indexed method, not a property, so it has its own vtable slot.
		/// The VARIANT result is unboxed to a managed object, and a COM interface inside it comes
		/// back as a wrapper.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Children([In] int i);

		/// <summary>
		/// Sender and arguments pass as raw IUnknown pointers, so the callee must query them for
		/// the interfaces it needs.
		/// </summary>
		[DispId(151)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAfterTableEdit([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

		[DispId(163)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnBeforeTablePaste([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

		/// <summary>
		/// Its DispId of 160 is lower than that of the member declared above it, yet it still
		/// occupies the next vtable slot, because the slot comes from declaration order and not
		/// from DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(160)]
		void OnAfterTablePaste([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

		[DispId(161)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnTableGotFocus([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

		[DispId(162)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnTableLostFocus([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

		[DispId(164)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnBeforeTableDelete([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

		[DispId(165)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAfterTableDelete([In][MarshalAs(UnmanagedType.IUnknown)] object pSender, [In][MarshalAs(UnmanagedType.IUnknown)] object pArgs);

		/// <summary>
		/// Takes no arguments and returns nothing, so any failure surfaces only as a COMException
		/// produced from the HRESULT.
		/// </summary>
		[DispId(152)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetupTable();

		[DispId(153)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CloseTable();

		[DispId(154)]
		string StructureForceFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(154)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(154)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(155)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StateCheck();

		/// <summary>
		/// The two XFT unit properties are separate from the CSV unit properties further down, so
		/// setting one pair leaves the other pair as it was.
		/// </summary>
		[DispId(156)]
		KAQWAForceUnit ImportXFTForceUnit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(156)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(156)]
			[param: In]
			set;
		}

		[DispId(157)]
		KAQWALengthUnit ImportXFTLengthUnit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(157)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(157)]
			[param: In]
			set;
		}

		/// <summary>
		/// A uint maps to an unsigned 32-bit value, so a managed caller cannot pass a negative
		/// count.
		/// </summary>
		[DispId(158)]
		uint NoOfStrsInXFT
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(158)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(158)]
			[param: In]
			set;
		}

		[DispId(159)]
		bool IsXFTImported
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(159)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(159)]
			[param: In]
			set;
		}

		[DispId(166)]
		string ImportCSVFileName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(166)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(166)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(167)]
		KAQWALengthUnit ImportCSVLengthUnit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(167)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(167)]
			[param: In]
			set;
		}

		[DispId(168)]
		KAQWAForceUnit ImportCSVForceUnit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(168)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(168)]
			[param: In]
			set;
		}

		/// <summary>
		/// The setter takes a plain bool, which is marshaled to VARIANT_BOOL just like the getter's
		/// result.
		/// </summary>
		[DispId(169)]
		bool IsImported
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(169)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(169)]
			[param: In]
			set;
		}
	}
}
