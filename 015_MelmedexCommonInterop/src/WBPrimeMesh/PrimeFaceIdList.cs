/*
 * Groups four IAnsMINTColl element lists, one per face element kind, in a sequential struct. Its
 * field order must match the native layout.
 */
using Melmedex.Common.Interop.HydraMesh;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPrimeMesh;

[StructLayout(LayoutKind.Sequential)]
public struct PrimeFaceIdList
{
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _Tri3ElemList;
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _Tri6ElemList;
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _Quad4ElemList;
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _Quad8ElemList;
};
