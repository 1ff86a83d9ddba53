/*
 * Binds to a dual COM interface describing a face read-only: a face index, the id of an element,
 * the face's nodes as ICAENodes, and an element type code. Members are reached by vtable in
 * declaration order when early-bound, or by DispIds 1 to 4 through IDispatch.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("6bac3429-5a39-494c-ab87-ef95919ed091")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ICAEFace
{
    [DispId(1)]
    int FaceIndex
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }

    [DispId(2)]
    int ElementId
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }

    [DispId(3)]
    ICAENodes Nodes
    {
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }

    /// <summary>
    /// ElementType is a plain integer; no enum gives meaning to its values here.
    /// </summary>
    [DispId(4)]
    int ElementType
    {
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        get;
    }
}
