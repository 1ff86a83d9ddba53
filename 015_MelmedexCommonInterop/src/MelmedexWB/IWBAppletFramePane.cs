/*
 * Declares the managed view of a native COM dual interface for an applet frame pane, bound by the
 * interface GUID so the runtime can call an existing native object through either its vtable or
 * IDispatch. No member has a managed body; the InternalCall and Runtime flags hand every call to
 * the runtime's COM call path. Strings cross as BSTR, and object results cross as IDispatch,
 * IUnknown or VARIANT as each MarshalAs states. A failing HRESULT surfaces as an exception because
 * no member uses PreserveSig. Declaration order must match the native vtable, so reordering,
 * inserting or removing members breaks vtable calls.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    /// <summary>
    /// The GUID must equal the native interface id, or the cast from a COM object to this interface
    /// fails its QueryInterface.
    /// </summary>
    [ComImport()]
    [Guid("054Cf2A6-143F-4526-9DAA-AEBDCCA06B18")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBAppletFramePane
    {

        #region Get - Public Methods

        /// <summary>
        /// The control string goes out as a BSTR and the handler as an IDispatch pointer; the
        /// result arrives as a late-bound object that the caller must cast or call through
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(1)]
        object LoadControl([In, MarshalAs(UnmanagedType.BStr)] string controlStr, [In, MarshalAs(UnmanagedType.IDispatch)] object pIBrowserUIHandler);
        /// <summary>
        /// Read-only: only a getter is declared, so it takes one vtable slot.
        /// </summary>
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)] get; }

        #endregion

        #region Get Set - Public Methods

        /// <summary>
        /// Each get and set accessor occupies its own vtable slot in declaration order, getter
        /// first, so accessors cannot be dropped or swapped.
        /// </summary>
        [DispId(3)]
        string PaneName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// A bool on a COM interface marshals by default as VARIANT_BOOL, so native true is -1 and
        /// false is 0.
        /// </summary>
        [DispId(6)]
        bool CaptionVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)] [param: In] set; }
        [DispId(7)]
        bool CloseButtonVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)] [param: In] set; }
        [DispId(8)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(9)]
        void SetMinSize([In] int minWidth, [In] int minHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        void CreateTabCtrl();
        [DispId(11)]
        object TabCtrl { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(11)] get; }
        /// <summary>
        /// Returned as a raw IUnknown wrapped in a runtime callable wrapper; casting it to a
        /// specific COM interface performs a QueryInterface.
        /// </summary>
        [DispId(12)]
        object ControlUnknown { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IUnknown)] [DispId(12)] get; }
        [DispId(13)]
        bool Transient { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(13)] [param: In] set; }
        [DispId(14)]
        object CommandContainer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(14)] get; }
        [DispId(15)]
        bool CommandContainerVisible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(15)] [param: In] set; }
        [DispId(16)]
        bool Hidden { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(16)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(17)]
        void Select();
        /// <summary>
        /// Marshaled according to the declared PaneVisibilityMode type, with one getter slot and
        /// one setter slot.
        /// </summary>
        [DispId(18)]
        PaneVisibilityMode VisibilityMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(18)] [param: In] set; }
        /// <summary>
        /// Only a getter exists, so callers read the returned interface and cannot replace it
        /// through this member.
        /// </summary>
        [DispId(24)]
        IAnsDelegate OnResize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(24)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(25)]
        bool IsFloating { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(25)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(26)]
        void ToggleDocking();
        /// <summary>
        /// The name is kept as declared, because late-bound callers resolve members by name and by
        /// dispatch id.
        /// </summary>
        [DispId(27)]
        object CommandBarsGlobalSetttings { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(27)] get; }
        [DispId(28)]
        object CommandBars { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(28)] get; }
        /// <summary>
        /// The native window handle comes back as an IntPtr with no wrapper, so nothing on the
        /// managed side manages its lifetime.
        /// </summary>
        [DispId(29)]
        IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(29)] get; }
        [DispId(30)]
        object Pane { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(30)] get; }
        [DispId(31)]
        bool HasCommandBarsLoaded { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(31)] get; }
        [DispId(32)]
        string Caption { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(32)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(32)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Marshaled as a VARIANT in both directions, so any VARIANT-compatible value can be stored
        /// and read back.
        /// </summary>
        [DispId(33)]
        object Tag { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] [DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(33)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// The four integers go to the native side unchanged; no checking happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(34)]
        void Float([In] int left, [In] int top, [In] int width, [In] int height);
        /// <summary>
        /// A plain integer with no enum type attached, so callers pass the raw value the native
        /// side expects.
        /// </summary>
        [DispId(35)]
        int Options { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(35)] [param: In] set; }

        #endregion

    }
}
