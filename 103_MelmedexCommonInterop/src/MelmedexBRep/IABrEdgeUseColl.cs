/*
 * Declares a dual COM collection of edge uses that can be read by count and index or walked with
 * foreach.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("DA035E8C-B212-4A30-A82B-C195DEB8ADEA")]
    public interface IABrEdgeUseColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound clients.
        /// </summary>
        [DispId(0)]
        IABrEdgeUse this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enumerator slot, and the custom marshaler wraps the
        /// returned IEnumVARIANT as an IEnumerator, which lets foreach work through the IEnumerable
        /// base.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
