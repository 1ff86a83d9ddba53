/*
 * Describes a dual COM collection of IAnsLegendLabel items that can be indexed, enumerated, added
 * to, cleared and counted. It extends IEnumerable so managed code can use foreach on it. COM
 * callers see the standard default-member and new-enum dispatch ids.
 */
namespace Melmedex.Common.Interop.WBGfxControls;

[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("76525f05-e4a4-448c-b630-9a8dfbf4d8c6")]
public interface IAnsLegendLabelColl : global::System.Collections.IEnumerable
{
    /// <summary>
    /// DispId 0 is the dispatch default member, so late-bound callers can index the collection
    /// without naming a method. The index is a uint, so negative values cannot be passed.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(0)]
    IAnsLegendLabel this[[global::System.Runtime.InteropServices.In] uint lNum]
    {
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(0)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// DispId -4 is the standard new-enum id. The custom marshaler turns the IEnumVARIANT the
    /// server returns into an IEnumerator, and `new` hides the inherited IEnumerable.GetEnumerator
    /// so foreach binds to this one.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.Runtime.InteropServices.DispId(-4)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    new global::System.Collections.IEnumerator GetEnumerator();

    [global::System.Runtime.InteropServices.DispId(2)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Add([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsLegendLabel piParam);

    [global::System.Runtime.InteropServices.DispId(3)]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Clear();

    /// <summary>
    /// Count's DispId 1 sits between the indexer's 0 and Add's 2 even though Count is declared
    /// last, so DispIds do not follow declaration order here.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(1)]
    uint Count
    {
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
}
