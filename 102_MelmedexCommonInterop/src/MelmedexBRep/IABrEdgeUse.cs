/*
 * Declares the managed view of a native COM object that ties one IABrEdge to one IABrLoop. It
 * exposes a partner use, the next and previous uses, two orientation flags and the surface bodies
 * that own it, so callers can walk around a loop through Next and Previous.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// As a ComImport interface, its members must keep this declaration order, because the runtime
    /// binds vtable slots by position.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("575eb3da-be7c-4af5-bae9-9d99929549a5")]
    [ComImport]
    public interface IABrEdgeUse
    {
        [DispId(1)]
        IABrEdge Edge { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        IABrLoop Loop { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        IABrEdgeUse Partner { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        IABrEdgeUse Next { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        IABrEdgeUse Previous { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Both flags come back as a raw int, so any conversion to bool is left to the caller.
        /// </summary>
        [DispId(6)]
        int IsOpposedToEdge { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(7)]
        int IsParamReversed { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8)]
        IABrSurfaceBodyColl OwnerBodies { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
