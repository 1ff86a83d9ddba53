/*
 * A dual COM interface with one read-only property, which returns the edge's nodes as an ICAENodes
 * interface pointer wrapped for managed use.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2055b9c8-f0fc-464e-a5b9-f71bfad9f55c")]
    public interface ICAEEdge
    {
        [DispId(1)]
        ICAENodes Nodes { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.Interface)] get; }

    }
}
