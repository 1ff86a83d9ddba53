/*
 * Declares a dual COM interface through which managed code reaches a native collection of legend
 * styles. Styles are looked up by string key or by index, removed, applied to or reset on an
 * IMelvirenLegendTarget, saved to and loaded from a multiplatform stream, and imported from or
 * exported to a named file. The runtime forwards each member call to the wrapped COM object, so no
 * managed implementation exists here. Because the interface is dual, each DispId must match the
 * native dispatch IDs for late-bound callers, and the declaration order must match the native
 * vtable for early-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelvirenCoreObjects
{
    /// <summary>
    /// The Guid must equal the native interface's IID. Casting a COM object to this type queries
    /// for that IID and throws InvalidCastException if the object does not expose it.
    /// </summary>
    [ComImport]
    [Guid("b17b6315-0064-4da2-a521-ffbf364d7798")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMelvirenLegendStyleManager
    {
        /// <summary>
        /// DispIds need not be contiguous, but each must be the one the native type assigns. No
        /// member uses PreserveSig, so a failing HRESULT surfaces as an exception.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Remove([In, MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the manager
        /// directly by its BSTR key.
        /// </summary>
        [DispId(0)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsLegendStyle this[[In, MarshalAs(UnmanagedType.BStr)] string guid]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(4)]
        uint Count
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Together with Count, index access lets callers walk the styles without knowing their
        /// string keys.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsLegendStyle get_ItemByIndex([In] uint index);

        /// <summary>
        /// pTarget crosses as an interface pointer, so the argument must be a COM object or a
        /// managed class that the runtime can expose as IMelvirenLegendTarget.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ApplyRule([In, MarshalAs(UnmanagedType.Interface)] IMelvirenLegendTarget pTarget);

        [DispId(7)]
        string DefaultStyle
        {
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(10)]
        string CommonDirectory
        {
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(10)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(11)]
        string CommonLocaleDirectory
        {
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveStyles([In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadStyles([In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);

        /// <summary>
        /// With no MarshalAs, a bool marshals as VARIANT_BOOL in COM interface methods, where
        /// native true is -1. The same applies to bFull and bApply.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool NameExists([In, MarshalAs(UnmanagedType.BStr)] string bsName);

        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ResetStyle([In, MarshalAs(UnmanagedType.Interface)] IMelvirenLegendTarget pTarget, [In] bool bFull);

        [DispId(24)]
        global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStyleDeleted
        {
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ImportStyles([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate pOverWriteCallback, [In] bool bApply);

        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExportStyles([In, MarshalAs(UnmanagedType.BStr)] string bsFileName, [In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pStyles);

        /// <summary>
        /// Host is marshaled as IDispatch in both directions, so any assigned object must support
        /// late binding.
        /// </summary>
        [DispId(27)]
        object Host
        {
            [DispId(27)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(27)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(28)]
        string ImportedStyle
        {
            [DispId(28)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(28)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// This pair shares DispId 29 and acts as one indexed property keyed by a
        /// LegendStyleDefaultOptions value. IDispatch tells a put from a get by invoke kind, so
        /// both methods must keep the same number.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void set_LegendStyleDefaultOptions([In] LegendStyleDefaultOptions option, [In] int _value);

        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int get_LegendStyleDefaultOptions([In] LegendStyleDefaultOptions option);
    }
}
