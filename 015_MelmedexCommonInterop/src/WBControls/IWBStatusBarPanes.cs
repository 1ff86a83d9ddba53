/*
 * Exposes a native status bar's pane list as an enumerable COM dual interface. It has a count, a
 * default indexer and an enumerator, plus calls to add, remove and clear panes and to resize them.
 * Items read through the indexer or foreach arrive as object and need a cast to IWBStatusBarPane,
 * while Add returns that interface directly. All calls forward through InternalCall stubs to the
 * native collection.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.WBControls;

[System.Runtime.InteropServices.GuidAttribute("d7a15027-170b-43c1-a4c8-9f0f67e9a00f")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
public interface IWBStatusBarPanes : System.Collections.IEnumerable
{
    
    /// <summary>
    /// Count is pointer-sized (nint) and is hidden from editor member lists by EditorBrowsable
    /// Never, but it can still be called normally.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(1)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    nint Count
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
    
    /// <summary>
    /// DispId 0 makes this the default member, so late-bound code can index the collection without
    /// naming a property. The index and the result both travel as VARIANTs, and the native object
    /// decides how it interprets the index value.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(0)]
    object this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
    {
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        get;
    }
    
    /// <summary>
    /// DispId -4 is the standard new-enumerator ID. The custom marshaler wraps the native
    /// IEnumVARIANT as an IEnumerator, and new hides the inherited GetEnumerator so that foreach
    /// goes through this one.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version" +
        "=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();
    
    /// <summary>
    /// Takes an int position and returns the created pane already typed as IWBStatusBarPane, so no
    /// cast is needed here.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(2)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IWBStatusBarPane Add([System.Runtime.InteropServices.InAttribute()] int index);
    
    [System.Runtime.InteropServices.DispIdAttribute(3)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clear();
    
    /// <summary>
    /// Takes a plain int with no In attribute, unlike Add, although for a by-value int the
    /// marshaling direction is inward either way.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(4)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Remove(int index);
    
    /// <summary>
    /// Takes no arguments and returns nothing, so its whole effect happens on the native side.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(5)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Resize();
}
#pragma warning restore CS1591
