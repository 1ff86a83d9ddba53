/*
 * Wraps a native collection of shells so that managed code can read Count, index it, and iterate
 * it with foreach through the IEnumerable base.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    [Guid("37d47e6b-e361-4004-8ce9-6602e9e2f045")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrShellColl : System.Collections.IEnumerable
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 makes this the default member for late-bound clients. The valid lNum range
        /// comes from the native object.
        /// </summary>
        [DispId(0)]
        IABrShell this[[In] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard enumerator ID, and the custom marshaler adapts the native
        /// IEnumVARIANT into the IEnumerator that foreach needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }
}
