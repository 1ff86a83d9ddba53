/*
 * Describes a dual COM collection of IDispatch objects with a count, a default indexer, Add and
 * Clear. Its COM enumerator reaches foreach through a custom marshaler.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Collections;


    [Guid("3293dcef-9fea-4c15-91f9-c9293f3b6e6e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsIDispColl : IEnumerable
    {
        [DispId(1)]
        uint Count { get; }
        
        [DispId(0)]
        object this[[In] uint lNum] { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The marshaler turns the returned IEnumVARIANT into a
        /// managed IEnumerator, and new redeclares the inherited method so it takes this vtable
        /// slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.IDispatch), In] object dNewVal);
        
        [DispId(3)]
        void Clear();
    }
}
