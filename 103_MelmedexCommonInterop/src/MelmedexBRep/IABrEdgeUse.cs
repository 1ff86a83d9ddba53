/*
 * Declares the dual COM interface for one use of an edge, giving its edge, its loop, a partner
 * use, the neighbouring uses and the owning bodies. Because it is dual, clients bind either
 * through the vtable, which follows the declared member order, or through IDispatch by DispId, so
 * reordering members or renumbering DispIds breaks one of the two.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3CCC61EB-61C4-42E9-8D3F-E02C08FA9A8E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrEdgeUse
    {
        [DispId(1)]
        IABrEdge Edge { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(2)]
        IABrLoop Loop { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(3)]
        IABrEdgeUse Partner { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Next and Previous hand back other edge uses, so a caller can walk the chain in either
        /// direction.
        /// </summary>
        [DispId(4)]
        IABrEdgeUse Next { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        IABrEdgeUse Previous { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Both orientation flags come back as a raw int with no conversion to bool.
        /// </summary>
        [DispId(6)]
        int IsOpposedToEdge { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

        [DispId(7)]
        int IsParamReversed { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(8)]
        IABrSurfaceBodyColl OwnerBodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
