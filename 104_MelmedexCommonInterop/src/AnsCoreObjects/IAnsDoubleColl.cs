/*
 * Declares a dual COM collection of doubles. It can be counted, read by 32-bit unsigned index,
 * appended to, cleared and searched for a value, and it can be walked with foreach through
 * IEnumerable.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region using

    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion

    [ComImport]
    [Guid("0BC421AD-9601-478C-A336-07669AB20572")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDoubleColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the object
        /// directly.
        /// </summary>
        [DispId(0)]
        double this[[MarshalAs(UnmanagedType.U4)] [In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] get; }

        /// <summary>
        /// DispId -4 marks the enumerator member, and the custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator. The new keyword hides the inherited IEnumerable method
        /// so that this marshalled version is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.R8)] [In] double dNewVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        uint get_FindItem([MarshalAs(UnmanagedType.R8)] [In] double bszItem);
    }
}
