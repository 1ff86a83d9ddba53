/*
 * A dual COM collection of ICAEEdge objects with an unsigned Count, a default indexer and an Add
 * method. Count and the indexer both use uint, so a loop needs no signed cast.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("17aeeb79-7386-4180-aa51-d6d73d5a0b40")]
    public interface ICAEEdges
    {
        [DispId(1)]
        uint Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(1)] get; }

        /// <summary>
        /// DispId 0 makes this the default member, so late-bound clients can index the collection
        /// directly.
        /// </summary>
        [DispId(0)]
        ICAEEdge this[[In] uint lNum] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.Interface), In] ICAEEdge piParam);
    }
}
