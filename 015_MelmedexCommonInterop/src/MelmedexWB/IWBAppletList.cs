/*
 * Declares the COM dual interface for a collection of applets that are addressed mostly by name.
 * Callers can look an applet up, initialize, activate, deactivate or terminate it, and resize the
 * active one. The collection also offers an indexed Item and an enumerator, so foreach works.
 * Names go out as BSTRs, and every call is carried out by the native object through the runtime.
 * Declaration order must match the native vtable.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport()]
    [Guid("42058C55-3296-4ABB-969F-8300EC8C1556")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBAppletList : IEnumerable
    {

        #region Get - Public Methods

        /// <summary>
        /// This plain method takes the applet name and returns a late-bound IDispatch object; the
        /// get_WBApplet method below returns the same lookup as a typed IApplet interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(1)]
        object get_Applet([MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// These name-based operations return nothing, so any failure the native side reports
        /// arrives only as an exception raised from the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void ActivateApplet([MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void DeactivateApplet([MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        void InitializeApplet([MarshalAs(UnmanagedType.BStr)] string bsName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        void TerminateApplet([MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// Because the result is marshaled as an interface rather than IDispatch, callers get a
        /// typed reference without late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(6)]
        IApplet get_WBApplet([MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// Only the currently active applet is affected; the four integers are passed through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        void ResizeActiveApplet([In] int left, [In] int top, [In] int width, [In] int height);
        [DispId(8)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)] get; }
        /// <summary>
        /// Default member with dispatch id 0; the index goes out as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        IApplet Item([In, MarshalAs(UnmanagedType.Struct)] object i_vntIndex);
        /// <summary>
        /// The custom marshaler turns the native IEnumVARIANT into an IEnumerator for the inherited
        /// IEnumerable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        IEnumerator GetEnumerator();

        #endregion

        #region Public Methods

        /// <summary>
        /// The result marshals from VARIANT_BOOL, so callers can test whether a name is known
        /// before calling the name-based operations.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        bool AppletInstalled([In, MarshalAs(UnmanagedType.BStr)] string bsName);
        /// <summary>
        /// The option is sent as a VARIANT, so the caller may pass any VARIANT-compatible value, or
        /// null, which marshals as an empty VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        void ActivateAppletInTab([In, MarshalAs(UnmanagedType.BStr)] string bsAppletName, [In, MarshalAs(UnmanagedType.BStr)] string bsTabKey, [In, MarshalAs(UnmanagedType.Struct)] object vtOption);

        #endregion

        #region Get Set - Public Methods

        /// <summary>
        /// Read-only, typed as IApplet, with a single getter slot.
        /// </summary>
        [DispId(12)]
        IApplet ActiveApplet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(12)] get; }

        #endregion

    }
}
