/*
 * Declares the COM dual interface for a native collection of window controls, which can be
 * counted, looked up, enumerated, added and removed. Item and Add return late-bound IDispatch
 * objects rather than a typed interface, so callers cast them or use dynamic to reach the control.
 * Item and Remove take their index as a VARIANT passed by reference, and Add takes a WindowType
 * value plus a name, an ID and two size VARIANTs.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBControls;

[System.Runtime.InteropServices.GuidAttribute("566916e4-e73d-424b-8714-ec4629307312")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
public interface IWBTBControls : System.Collections.IEnumerable
{
    
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    int Count
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// Item is a method, not an indexer, though DispId 0 still makes it the default member for
    /// late-bound callers. Because the parameter is ref, C# callers must pass a variable, not a
    /// literal. With In also applied, the marshaler sends the VARIANT inward only.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    object Item([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object i_pvntIndex);
    
    /// <summary>
    /// As in the other collections, new hides the inherited enumerator so foreach uses DispId -4
    /// and the IEnumVARIANT wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version" +
        "=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
    
    /// <summary>
    /// Returns the new control as IDispatch. Width and height are declared as object, so their
    /// accepted types and units are left to the native side, while the name crosses as a BSTR and
    /// the ID as an int.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    object Add([System.Runtime.InteropServices.InAttribute()] WindowType i_wt, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string i_bstrName, [System.Runtime.InteropServices.InAttribute()] int i_lID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntWidth, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object i_vntHeight);
    
    /// <summary>
    /// Uses the same by-reference VARIANT index as Item, so one variable can serve both calls.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object i_pvntIndex);
}
#pragma warning restore CS1591
