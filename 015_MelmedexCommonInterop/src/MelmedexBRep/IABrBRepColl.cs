/*
 * Gives managed code a count, a uint-indexed getter and foreach enumeration over a native,
 * dual-interface collection of BRep objects.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2c7314ef-3629-4096-b525-3871d4219971"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrBRepColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0)]
        IABrBRep this[[In] uint lNum] { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM; the custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator, and new hides IEnumerable.GetEnumerator so foreach binds
        /// here.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
