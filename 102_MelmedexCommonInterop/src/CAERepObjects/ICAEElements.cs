/*
 * A dual COM collection of ICAEElement objects, with an unsigned Count, a default indexer taking a
 * uint, and an Add method that passes an element in as an interface pointer.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("17e52756-fd38-4f05-af80-4a9a039d8afa")]
    public interface ICAEElements
    {
        [DispId(1)]
        uint Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(1)] get; }

        [DispId(0)]
        ICAEElement this[[In] uint lNum] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(0)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Add returns nothing, so a rejected element shows up only as an exception from the
        /// failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.Interface), In] ICAEElement piParam);
    }
}
