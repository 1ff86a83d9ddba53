/*
 * Wraps a native collection of IABrOrientedCell objects as a creatable COM class. Managed code can
 * count it, index it, add to it and walk it with foreach, and every member is forwarded to the
 * native object.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Collections;
using System.Security.Permissions;

[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("9063f330-1643-40d8-a71f-f17d537e790c")]
public class _OrientedCellCollClass : IABrOrientedCellColl, IEnumerable
{
    [DispId(1)]
    public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] get; }
    /// <summary>
    /// DispId 0 makes the indexer the default member for late-bound callers. The index is a uint,
    /// so a negative value cannot be passed, and range handling is left to the native side.
    /// </summary>
    [DispId(0)]
    public virtual extern IABrOrientedCell this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), 
    DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// DispId -4 is the standard new-enumerator slot. The custom marshaller wraps the native
    /// IEnumVARIANT in an IEnumerator, which is what lets foreach walk the cells.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern IEnumerator GetEnumerator();
    /// <summary>
    /// The cell goes to the native side as a COM interface pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId(11)]
    public virtual extern void AddCell([MarshalAs(UnmanagedType.Interface)] IABrOrientedCell piCell);
}
