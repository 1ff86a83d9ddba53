/*
 * Declares the managed view of a native COM collection of IABrEdge objects, which can be read by
 * Count, by the default indexer or by foreach, and grown with AddEdge.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("be7e56e8-68ec-46ba-9b39-d04cffe98367")]
    [ComImport]
    public interface IABrEdgeColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void AddEdge([MarshalAs(UnmanagedType.Interface)] IABrEdge piEdge);
        /// <summary>
        /// DispId 0 makes this indexer the default member, so late-bound clients can reach it
        /// without naming it.
        /// </summary>
        [DispId(0)]
        IABrEdge this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId -4 marks the standard new-enum member, and the custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator so that foreach works.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
