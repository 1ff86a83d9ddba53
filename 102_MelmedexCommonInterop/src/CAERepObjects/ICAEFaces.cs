/*
 * A dual COM collection of ICAEFace objects with an unsigned Count, a default uint indexer and an
 * Add method, laid out the same way as the edge and element collections.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("d75c5a7e-0cdb-4f4b-8783-f54bd5e1e71d")]
    public interface ICAEFaces
    {
        [DispId(1)]
        uint Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(1)] get; }

        [DispId(0)]
        ICAEFace this[[In] uint lNum] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The face is passed in as an interface pointer. Add returns nothing, so a failure arrives
        /// as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.Interface), In] ICAEFace piParam);
    }
}
