/*
 * Wraps a native collection of status images as an enumerable COM dual interface. Indexing,
 * adding, removing and modifying all pass the index and the value as VARIANTs, so the C# compiler
 * checks no element or key type. Whether a given value is accepted is settled by the native object
 * when the call runs. Entries are read back as object through the default indexer or foreach, and
 * Clear empties the collection in one call.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBControls;

[System.Runtime.InteropServices.GuidAttribute("bdcc311e-232a-4543-bd7c-3f288f146a44")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
public interface IWBStatusImageColl : System.Collections.IEnumerable
{
    
    /// <summary>
    /// A plain int here, unlike the pointer-sized Count of IWBStatusBarPanes.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Count
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// This is the default member under DispId 0. Its parameter is named vntIndex while Remove and
    /// Modify name theirs vtIndex, which matters only to callers using named arguments.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    object this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntIndex]
    {
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        get;
    }
    
    /// <summary>
    /// The custom marshaler turns the native IEnumVARIANT into an IEnumerator, and each element
    /// arrives as object.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version" +
        "=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
    
    /// <summary>
    /// DispIds jump from 1 to 4 here. Late-bound callers depend on these exact numbers, so they
    /// must not be renumbered to close the gap. Add returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntValue);
    
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtIndex);
    
    /// <summary>
    /// Takes the position first and the new value second, both as VARIANTs. Because both are
    /// object, swapping them still compiles, so the order has to be checked at each call.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Modify([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntValue);
    
    [System.Runtime.InteropServices.DispIdAttribute(7)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clear();
}
#pragma warning restore CS1591
