/*
 * A dual COM interface that describes one face: its FaceIndex, an ElementId and ElementType, and
 * the face's nodes as ICAENodes, all read-only.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("6bac3429-5a39-494c-ab87-ef95919ed091")]
    public interface ICAEFace
    {
        [DispId(1)]
        int FaceIndex { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(1)] get; }

        [DispId(2)]
        int ElementId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(2)] get; }

        /// <summary>
        /// Nodes comes back as an interface pointer. Because slots follow declaration order, Nodes
        /// is the third custom slot after IDispatch's methods.
        /// </summary>
        [DispId(3)]
        ICAENodes Nodes { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(3)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(4)]
        int ElementType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][DispId(4)] get; }

    }
}
