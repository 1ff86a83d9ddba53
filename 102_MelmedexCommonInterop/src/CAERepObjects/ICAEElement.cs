/*
 * A dual COM interface that exposes an element's integer Id, its nodes as ICAENodes and an integer
 * Type, all read-only.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("02035146-a925-45ba-932e-59b37fd32a84")]
    public interface ICAEElement
    {
        [DispId(1)]
        int Id { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(1)] get; }

        [DispId(2)]
        ICAENodes Nodes { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(2)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Type is returned as a raw int, and this declaration maps it to no enum.
        /// </summary>
        [DispId(3)]
        int Type { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(3)] get; }

    }
}
