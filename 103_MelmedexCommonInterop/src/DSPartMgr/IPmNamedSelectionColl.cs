/*
 * Wraps a native collection of IPmNamedSelection objects in a dual COM interface that also works
 * with foreach. Selections are read by position through the indexer or looked up by name with
 * Find, and new ones are appended with Add.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSPartMgr {
    [ComImport]
    [Guid("C313A8CD-3ACC-4195-B679-C92C7498FC7B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelectionColl : IEnumerable {
        [DispId(1)]
        uint Count {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0 marks this indexer as the default member, so late-bound callers reach it
        /// without naming it.
        /// </summary>
        [DispId(0)]
        IPmNamedSelection this[[In] uint lNum] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enumerator id, and the custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator. The new modifier hides IEnumerable.GetEnumerator, so
        /// foreach goes through this COM slot.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] IPmNamedSelection dNewVal);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPmNamedSelection Find([In] [MarshalAs(UnmanagedType.BStr)] string bsSelName);
    }
}
