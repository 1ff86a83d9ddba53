/*
 * Describes a dual COM collection of 32-bit integers indexed by an unsigned index. GetEnumerator
 * is marshaled from IEnumVARIANT, so foreach yields each item as an object.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Collections;


    [Guid("2c07573c-c31a-4b89-a97e-9e4385241e3c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsIntColl : IEnumerable
    {
        [DispId(1)]
        uint Count { get; }
        
        [DispId(0)]
        int this[[In] uint lNum] { get; }
        
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        
        [DispId(2)]
        void Add([In] int iNewVal);
        
        /// <summary>
        /// get_FindItem is declared as a method, not a property, so it holds its own vtable slot
        /// between Add and Clear. Callers pass the int argument directly and get a uint back.
        /// </summary>
        [DispId(3)]
        uint get_FindItem([In] int bszItem);
        
        [DispId(4)]
        void Clear();
    }
}
