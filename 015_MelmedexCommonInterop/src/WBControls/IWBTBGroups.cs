/*
 * Exposes a native list of groups as an enumerable COM dual interface. Item and Add both return
 * IWBTBGroup directly, while foreach yields plain objects that need a cast. Item and Remove take
 * the group's index as a VARIANT by reference, and Add takes a name and a caption, both as BSTRs.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBControls;

[System.Runtime.InteropServices.GuidAttribute("e26d53e0-5dec-4af2-a391-41f11c30d596")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
public interface IWBTBGroups : System.Collections.IEnumerable
{
    
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Count
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// Typed counterpart of IWBTBControls.Item. It has the same DispId 0 and the same by-reference
    /// VARIANT index, but the result is marshaled as an interface and wrapped as IWBTBGroup.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IWBTBGroup Item([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object i_pvntIndex);
    
    /// <summary>
    /// Enumeration yields object items through the IEnumVARIANT wrapper, unlike Item, which is
    /// typed.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version" +
        "=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
    
    /// <summary>
    /// The name is passed first and the text second. Both are strings, so swapping them still
    /// compiles, and named arguments guard against that.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IWBTBGroup Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string i_bstrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string i_bstrText);
    
    /// <summary>
    /// Takes the same ref VARIANT index as Item, so the caller passes a variable rather than a
    /// literal.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object i_pvntIndex);
}
#pragma warning restore CS1591
