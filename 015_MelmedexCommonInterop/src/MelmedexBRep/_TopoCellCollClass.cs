/*
 * Wraps a native collection of IABrTopoCell objects as a creatable COM class. Managed code can
 * count it, index it with a uint, add to it and walk it with foreach, and every member is
 * forwarded to the native object.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Collections;
using System.Security.Permissions;

[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("1e42a2ed-c34d-4fab-b765-de123defca4f")]
public class _TopoCellCollClass : IABrTopoCellColl, IEnumerable
{
    [DispId(1)]
    public virtual extern uint Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] get; }
    /// <summary>
    /// DispId 0 makes the indexer the default member for late-bound callers. Range checking of the
    /// uint index is left to the native side.
    /// </summary>
    [DispId(0)]
    public virtual extern IABrTopoCell this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    /// <summary>
    /// DispId -4 marks the new-enumerator slot. The custom marshaller turns the native IEnumVARIANT
    /// into an IEnumerator so foreach works.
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
    public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IABrTopoCell piParam);
}
