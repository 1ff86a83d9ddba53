/*
 * Extends IFEUtils with two calls that return a BSTR, one for a file path and one for an
 * application source string, and a second file-type call that takes a path.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// A COM interop interface does not inherit its base's vtable slots. Every IFEUtils member is
    /// therefore repeated first, in the base's exact order, before the three new members. Dropping
    /// or reordering them would shift the new members into the wrong slots.
    /// </summary>
    [ComImport]
    [Guid("1c32dda8-1a76-49e6-b939-419c9f661fb3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEUtils2 : IFEUtils
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        _eSourceType DetermineFileType([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        _sTypeInfo get_TypeInfoForShape([In] int lShape, [In] bool vbFlag, [In] int lOption);

        [MethodImpl(MethodImplOptions.InternalCall)]
        _eContactElementType get_ContactType(int lElemType, bool vbIsTarget, int lNumNodesOnFace);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertFaceIndex([In] _eSourceType eSourceTypeFrom, [In] _eSourceType eSourceTypeTo, [In] int lElementType, [In][Out] ref int plFaceIndex);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AllocPropArrays([In] int n, [In] IntPtr bstr, IntPtr stringsOut, IntPtr cookies, [In][Out] IntPtr cVals);

        object StringTable { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// Both the path argument and the result are BSTRs, so the runtime converts them to and
        /// from managed strings on each call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string DetermineFileProgId([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DetermineApplicationSourceProgId([In][MarshalAs(UnmanagedType.BStr)] string bsApplicationSource);

        [MethodImpl(MethodImplOptions.InternalCall)]
        _eSourceType DetermineFileType2([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);
    }
}
