/*
 * Pairs corner-node and mid-node IAnsMINTColl lists in a sequential struct whose two fields must
 * keep the native order.
 */
using Melmedex.Common.Interop.HydraMesh;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPrimeMesh;

[StructLayout(LayoutKind.Sequential)]
public struct PrimeNodeIdList
{
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _CornerNodes;
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _MidNodes;
}
