/*
 * Wraps a native vertex collection as a dual COM interface that also implements IEnumerable, so
 * managed code can count, index, append to and foreach over its vertices.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport]
    [Guid("d0733d63-1ba0-456b-98fe-d913d9e8631f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrVertexColl : global::System.Collections.IEnumerable
    {
        [DispId(1)]
        uint Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddVertex([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrVertex piVertex);
        /// <summary>
        /// DispId 0 makes the indexer the default member, so late-bound clients can index the
        /// collection directly. The index is unsigned, so it cannot be negative.
        /// </summary>
        [DispId(0)]
        Melmedex.Common.Interop.MelmedexBRep.IABrVertex this[[In] uint lNum]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// DispId -4 marks the standard new-enumerator member. The custom marshaler turns the
        /// native IEnumVARIANT into a managed IEnumerator, which is what lets foreach work over the
        /// collection.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new global::System.Collections.IEnumerator GetEnumerator();
    }
}
