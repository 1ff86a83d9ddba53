/*
 * Declares a COM dual interface of helper calls that take a file path, element shape or type
 * codes, or face indices, and return enum or struct results, plus a write-only StringTable
 * property. No member carries a DispId, and managed calls reach each member through its vtable
 * slot in declaration order.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
    [ComImport]
    [Guid("6454a687-c0c4-47ef-99dd-6976879bd552")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEUtils
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        _eSourceType DetermineFileType([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        _sTypeInfo get_TypeInfoForShape([In] int lShape, [In] bool vbFlag, [In] int lOption);

        [MethodImpl(MethodImplOptions.InternalCall)]
        _eContactElementType get_ContactType(int lElemType, bool vbIsTarget, int lNumNodesOnFace);

        /// <summary>
        /// The face index is passed by reference, so the COM object reads the caller's value and
        /// may overwrite it in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ConvertFaceIndex([In] _eSourceType eSourceTypeFrom, [In] _eSourceType eSourceTypeTo, [In] int lElementType, [In][Out] ref int plFaceIndex);

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AllocPropArrays([In] int n, [In] IntPtr bstr, IntPtr stringsOut, IntPtr cookies, [In][Out] IntPtr cVals);

        object StringTable { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
    }
}
