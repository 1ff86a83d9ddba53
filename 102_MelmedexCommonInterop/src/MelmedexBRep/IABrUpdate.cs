/*
 * Declares a vtable-only COM interface that pushes new geometry or facet data into a native object
 * as flat integer and double buffers, each paired with an element count.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport]
    [Guid("35DDC356-8E4C-4F76-90FB-9A0CFC01CDB3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrUpdate
    {
        /// <summary>
        /// Each ref parameter stands for the first element of an array, which is pinned for the
        /// call; the native side reads the count of elements that follow it, so the array must hold
        /// at least that many.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateGeometry([In] eABrTopoType eType, [In] int intSize, [In] ref int iArray, [In] int dblSize, [In] ref double dArray);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateFacets([In] int indexSize, [In] ref int indexArray, [In] int pointSize, [In] ref double pPoints, [In] ref double pNormals);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateIsoTopologicGeometry([In] eABrTopoType eType, [In] int intSize, [In] ref int iArray, [In] int dblSize, [In] ref double dArray, [In] ref double pNormals);
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateIsoTopologicFacets([In] int indexSize, [In] ref int indexArray, [In] int pointSize, [In] ref double pPoints, [In] ref double pNormals);
    }
}
