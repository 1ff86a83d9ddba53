/*
 * Describes a dual COM collection of IAnsLegendRule objects that can create, add, remove, index
 * and clear rules. It supports foreach through the IEnumVARIANT custom marshaler on GetEnumerator.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Collections;


    [Guid("d9c66079-fc36-462e-9717-4b9939877b87")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsLegendRuleColl : IEnumerable
    {
        [DispId(1)]
        void Add([MarshalAs(UnmanagedType.Interface), In] IAnsLegendRule pVal);
        
        [DispId(2)]
        void Remove([MarshalAs(UnmanagedType.Interface), In] IAnsLegendRule pVal);
        
        /// <summary>
        /// Count is declared after Add and Remove, so its vtable slot comes third. Reordering these
        /// members would misroute vtable calls even though the DispIds stay the same.
        /// </summary>
        [DispId(3)]
        uint Count { get; }
        
        [DispId(0)]
        IAnsLegendRule this[[In] uint index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        IAnsLegendRule CreateRule();
        
        [DispId(5)]
        void Clear();
    }
}
