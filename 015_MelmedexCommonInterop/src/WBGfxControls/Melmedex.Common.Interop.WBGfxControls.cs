/*
 * Declares managed bindings to native COM types: a tab collection, a legend label, an IWBGfxTriad
 * object and a window control with splits, key and mouse events and native handles. Every member
 * is extern with MethodImplOptions.InternalCall, so there is no managed body and the runtime
 * forwards each call to the COM object behind the wrapper. Strings cross as BSTRs, ref object
 * arguments as VARIANTs, and interface arguments as COM interface pointers. These signatures use
 * default HRESULT translation, so a failure code returned by the server surfaces as an exception
 * rather than as a return value.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using Melmedex.Common.Interop.AnsCoreObjects;

	#pragma warning disable 1591


	/// <summary>
	/// A dual interface, so callers can bind either through the vtable or late through IDispatch
	/// using the DispIds. A ComImport interface maps members to vtable slots in declaration order,
	/// so reordering or inserting members here would make calls land on the wrong native method.
	/// </summary>
	[ComImport()]
	[Guid("2774f846-be5b-49d8-a20b-6db5a3a4203c")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBTabs : IEnumerable
	{
		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// DispId 0 makes Item the default member for late-bound callers. The index travels as a
		/// VARIANT by reference, so it must first be boxed into a local object variable. Which
		/// index values are accepted, and what a missing entry returns, is decided by the COM
		/// server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBTab Item([In] [MarshalAs(UnmanagedType.Struct)] ref object Index);

		/// <summary>
		/// DispId -4 is the standard enumerator id. The custom marshaler wraps the server's
		/// IEnumVARIANT as an IEnumerator, which is what makes foreach over the inherited
		/// IEnumerable work.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Key and Text are both VARIANTs passed by reference, like the index of Item. The result
		/// comes back as an IWBTab interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBTab Add([In] [MarshalAs(UnmanagedType.Struct)] ref object Key, [In] [MarshalAs(UnmanagedType.Struct)] ref object Text);

		/// <summary>
		/// Remove takes its index in the same boxed VARIANT form as Item.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void Remove([In] [MarshalAs(UnmanagedType.Struct)] ref object Index);
	}
	/// <summary>
	/// TypeLibType(2) is TypeLibTypeFlags.FCanCreate, which marks the coclass as creatable.
	/// Constructing the class activates the COM object registered under this Guid.
	/// ClassInterfaceType.None means members are reached through IAnsLegendLabel rather than
	/// through a generated class interface.
	/// </summary>
	[ComImport()]
	[TypeLibType(2)]
	[Guid("a22299af-01c2-43e8-bbd7-3e6d7a012b5a")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _AnsLegendLabelClass : IAnsLegendLabel
	{
		/// <summary>
		/// Text, and Key below, are marshaled as BSTRs in both directions, so the runtime allocates
		/// and frees a native string on every get and set.
		/// </summary>
		[DispId(1)]
		public virtual extern string Text
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Color is an IntPtr, which is blittable and passed through without conversion.
		/// EditorBrowsable Never only hides it from IntelliSense; it stays callable.
		/// </summary>
		[DispId(2)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern IntPtr Color
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		public virtual extern string Key
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Getter only, so the IAnsBSTRColl object itself cannot be replaced from managed code.
		/// </summary>
		[DispId(4)]
		public virtual extern IAnsBSTRColl SubLabels
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	/// <summary>
	/// Every method returns void. Values come back only through out parameters, as in
	/// GetVisibility, GetDrawable and HitDetect, or through HRESULT failures raised as exceptions.
	/// </summary>
	[ComImport()]
	[TypeLibType(2)]
	[Guid("32a0ac4a-5373-427d-8866-8818456f763c")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBGfxTriadClass : IWBGfxTriad
	{
		/// <summary>
		/// The container is passed as a COM interface pointer. A managed implementation is
		/// therefore seen by the server through a COM callable wrapper, not as the managed object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSink([In] [MarshalAs(UnmanagedType.Interface)] IWBGfxTriadContainer pContainer);

		/// <summary>
		/// The stream is marshaled as a bare IUnknown, so any COM object is accepted and no type
		/// check happens on the managed side. SetPosition and HitDetect take their stream the same
		/// way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Draw([In] [MarshalAs(UnmanagedType.IUnknown)] object pStream3d);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetVisibility([In] int bVis);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVisibility(out int pbVis);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Regen([In] int bDataOnly);

		/// <summary>
		/// The drawable comes back as an IUnknown wrapped in a runtime callable wrapper. Casting it
		/// to a specific interface performs a QueryInterface, which throws if the object does not
		/// support that interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDrawable([MarshalAs(UnmanagedType.IUnknown)] out object ppDrawable);

		/// <summary>
		/// A ref double marshals as a pointer to one double, and the signature carries no length.
		/// To pass several values, pass ref to an array's first element, sized to what the server
		/// reads.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPosition([In] [MarshalAs(UnmanagedType.IUnknown)] object pStream3d, [In] int ipos, [In] ref double xyz);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetStyle([In] int istyle);

		/// <summary>
		/// x and y go in as plain ints, and the result is written to hit. Its values are defined by
		/// the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HitDetect([In] [MarshalAs(UnmanagedType.IUnknown)] object strm, [In] int x, [In] int y, out int hit);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetView([In] int iview);

		/// <summary>
		/// Like SetPosition, this passes only a pointer to the first double. The caller must supply
		/// the whole contiguous block, for example ref to element 0 of an array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TransformBy([In] ref double mtrx4x4);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ChangeCursor();

		/// <summary>
		/// The handle crosses as a raw IntPtr, so the runtime does no lifetime management for it.
		/// The caller must keep it valid for as long as the server may use it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddCursor([In] CURSOR_TYPE cur, [In] IntPtr handle);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DestroyDrawable();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ShowTextLabel();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HideTextLabel();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDynamicViewing([In] int bDynamicViewing);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResetUpForAqwa();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetRotationSmoothMode([In] int iSmooth);
	}
	/// <summary>
	/// The negative DispIds are the standard OLE control ids: BackColor -501, hWnd -515, TabStop
	/// -516, MousePointer -521 and MouseIcon -522. The positive ids belong to this control.
	/// </summary>
	[ComImport()]
	[TypeLibType(2)]
	[Guid("c8b5d7a5-d594-42f3-b9da-aa00ba818f19")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBGfxWindowClass : IWBGfxWindow
	{
		[DispId(-501)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern IntPtr BackColor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-501)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-501)]
			[param: In]
			set;
		}

		/// <summary>
		/// Window uses the standard window-handle DispId, while HWND further down has the control's
		/// own DispId 5. Both return an IntPtr.
		/// </summary>
		[DispId(-515)]
		public virtual extern IntPtr Window
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-515)]
			get;
		}

		[DispId(-516)]
		public virtual extern bool TabStop
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-516)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-516)]
			[param: In]
			set;
		}

		[DispId(-521)]
		public virtual extern int MousePointer
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-521)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-521)]
			[param: In]
			set;
		}

		[DispId(-522)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern IntPtr MouseIcon
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-522)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(-522)]
			[param: In]
			set;
		}

		/// <summary>
		/// Takes no arguments, carries no DispId and, like MouseIcon, is hidden from IntelliSense.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void Let_MouseIcon();

		/// <summary>
		/// HDC, width and height are read-only. Each read is a fresh call into the server.
		/// </summary>
		[DispId(1)]
		public virtual extern IntPtr HDC
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		public virtual extern int width
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		public virtual extern int height
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Split([In] int direction);

		[DispId(5)]
		public virtual extern IntPtr HWND
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void RemoveSplit();

		[DispId(7)]
		public virtual extern int isSplit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		/// <summary>
		/// Splittable has only a setter, so its current value cannot be read back through this
		/// wrapper.
		/// </summary>
		[DispId(8)]
		public virtual extern int Splittable
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In]
			set;
		}

		[DispId(9)]
		public virtual extern string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Sends text as a BSTR under its own DispId 10, which is separate from the Caption setter
		/// at DispId 9.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DispId(10)]
		public virtual extern void setCaption([MarshalAs(UnmanagedType.BStr)] string text);

		[DispId(11)]
		public virtual extern bool Use3DMotionController
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void ActivateSplitWindow([In] int winId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void SetPreferredListener([In] [MarshalAs(UnmanagedType.IUnknown)] object pUnkPreferedListener);

		/// <summary>
		/// Each event is a getter-only IAnsDelegate property rather than a .NET event, so the
		/// delegate object cannot be replaced from managed code. The key and mouse events use ids
		/// 0x500001 to 0x500007, while the events from OnMouseLeave on use sequential ids starting
		/// at 14.
		/// </summary>
		[DispId(0x500001)]
		public virtual extern IAnsDelegate OnKeyDown
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0x500001)]
			get;
		}

		[DispId(0x500002)]
		public virtual extern IAnsDelegate OnKeyUp
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x500002)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x500003)]
		public virtual extern IAnsDelegate OnKeyPress
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x500003)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x500004)]
		public virtual extern IAnsDelegate OnMouseDown
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x500004)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x500005)]
		public virtual extern IAnsDelegate OnMouseMove
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x500005)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x500006)]
		public virtual extern IAnsDelegate OnMouseUp
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x500006)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x500007)]
		public virtual extern IAnsDelegate OnMouseWheel
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0x500007)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(14)]
		public virtual extern IAnsDelegate OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(15)]
		public virtual extern IAnsDelegate On3DMotion
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(16)]
		public virtual extern IAnsDelegate OnRemoveSingleSplit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(17)]
		public virtual extern IAnsDelegate OnResizeSplit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(18)]
		public virtual extern IAnsDelegate OnRepaintSplit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(19)]
		public virtual extern IAnsDelegate OnRemoveSplits
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(20)]
		public virtual extern IAnsDelegate OnFocusChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(21)]
		public virtual extern IAnsDelegate OnWindowSplit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(22)]
		public virtual extern IAnsDelegate OnLoaded
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(23)]
		public virtual extern IAnsDelegate OnRepaint
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(24)]
		public virtual extern IAnsDelegate OnResize
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(25)]
		public virtual extern IAnsDelegate OnContextMenuInternal
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// 0x1A is 26, so this keeps the run of ids between OnContextMenuInternal at 25 and
		/// On3DButtonUp at 27.
		/// </summary>
		[DispId(0x1A)]
		public virtual extern IAnsDelegate OnContextMenu
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0x1A)]
			get;
		}

		[DispId(27)]
		public virtual extern IAnsDelegate On3DButtonUp
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(27)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(28)]
		public virtual extern IAnsDelegate OnDoubleClick
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Unlike most window members here, IsAnimating is both readable and writable.
		/// </summary>
		[DispId(29)]
		public virtual extern bool IsAnimating
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			[param: In]
			set;
		}

		/// <summary>
		/// CountSplits, HasVerticalSplit and HasHorizontalSplit are getter-only queries with ids 30
		/// to 32. CountSplits returns an int, while the other two return bool.
		/// </summary>
		[DispId(30)]
		public virtual extern int CountSplits
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30)]
			get;
		}

		[DispId(31)]
		public virtual extern bool HasVerticalSplit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(31)]
			get;
		}

		[DispId(32)]
		public virtual extern bool HasHorizontalSplit
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(32)]
			get;
		}
	}
	#pragma warning restore 1591
}
