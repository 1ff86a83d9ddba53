/*
 * Presents a native list of strings as an enumerable COM dual interface. Unlike the image
 * collection, reads and removals use an int position and the indexer returns items typed as
 * string, marshaled from BSTRs. Add is the only member that takes a VARIANT, for its position
 * argument, and it returns an int from the native side. Enumeration still goes through the generic
 * VARIANT-based enumerator.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBControls;

[System.Runtime.InteropServices.GuidAttribute("ff0c1719-4752-47a2-9f4a-f18a4738d00d")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
public interface IWBStrings : System.Collections.IEnumerable
{
    
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Count
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// The default member (DispId 0) takes an int index, so C# gets a typed string indexer, and a
    /// null BSTR arrives as null.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    string this[[System.Runtime.InteropServices.InAttribute()] int lIndex]
    {
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }
    
    /// <summary>
    /// foreach yields object items through the custom marshaler, so they need a cast to string even
    /// though the indexer is typed.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version" +
        "=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
    
    /// <summary>
    /// The text goes in as a BSTR and the position as a VARIANT, so callers must supply an object
    /// even when they hold an int. The returned int comes straight from the native call.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    int Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrText, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vntIndex);
    
    /// <summary>
    /// Takes a plain int rather than a VARIANT, so it cannot accept every kind of value that Add
    /// allows for its position.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Remove([System.Runtime.InteropServices.InAttribute()] int lIndex);
    
    [System.Runtime.InteropServices.DispIdAttribute(6)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clear();
}
#pragma warning restore CS1591
