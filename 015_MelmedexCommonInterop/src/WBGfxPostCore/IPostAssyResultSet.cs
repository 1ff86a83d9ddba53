/*
 * Declares the managed binding to a dual COM interface for a collection of the per-assembly result
 * objects declared alongside it. Items are reached by a VARIANT index, Count or enumeration, and
 * added or removed by part id, optionally qualified by a stream id. Further members reset the
 * collection, set its active state, mark deformations dirty, read an auto scale factor and clear
 * or clean up mesh data for one prototype id.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxPostCore;

/// <summary>
/// As a dual interface bound by Guid, member order must match the native vtable, so reordering
/// declarations breaks calls.
/// </summary>
[ComImport]
[Guid("cfc6e9e6-6633-4c18-84c4-fb55ccaaa2ec")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IPostAssyResultSet : System.Collections.IEnumerable
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();

    /// <summary>
    /// DispId 0 is the default member and the index travels as a VARIANT.
    /// </summary>
    [DispId(0)]
    IPostAssyResult this[[In, MarshalAs(UnmanagedType.Struct)] object index]
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [DispId(1)]
    int Count
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
    }
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPostAssyResult Add([MarshalAs(UnmanagedType.I4), In] int partid);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void init();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void activate(int isActive);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void Remove([MarshalAs(UnmanagedType.I4), In] int partid);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void Clear();
    /// <summary>
    /// Pairs with RemoveWithStrmID; both take the stream id before the part id.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IPostAssyResult AddWithStrmID(
      [MarshalAs(UnmanagedType.I4), In] int strmID,
      [MarshalAs(UnmanagedType.I4), In] int partid);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void RemoveWithStrmID([MarshalAs(UnmanagedType.I4), In] int strmID, [MarshalAs(UnmanagedType.I4), In] int partid);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    void setDeformationIsDirty();
    [DispId(11)]
    double deformationAutoScaleFactor
    { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        get;
    }
    /// <summary>
    /// Unlike the int ids elsewhere, protoID here is an unsigned 32-bit value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    void clearMeshPart([MarshalAs(UnmanagedType.U4), In] uint protoID);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    void cleanUpPart([MarshalAs(UnmanagedType.U4), In] uint protoID);
}
