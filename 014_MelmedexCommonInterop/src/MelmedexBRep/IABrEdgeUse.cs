/*
 * Declares a dual COM interface for reading one edge use from native code: its edge and loop, its
 * partner, next and previous uses, two integer flags and the owning surface bodies. Each member is
 * a read-only property whose getter runs in the native object, and interface results arrive as
 * runtime-callable wrappers.
 */
namespace Melmedex.Common.Interop.MelmedexBRep;

using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Dual, so early-bound callers reach these getters through the vtable while late-bound callers use
/// IDispatch with the DispIds below.
/// </summary>
[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("b468201d-14f7-4ab8-9d0c-fd245c983f4a")]
public interface IABrEdgeUse
{
    [DispId(1)]
    IABrEdge Edge { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2)]
    IABrLoop Loop { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(3)]
    IABrEdgeUse Partner { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(4)]
    IABrEdgeUse Next { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(5)]
    IABrEdgeUse Previous { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Comes back as a plain int with no bool marshalling, so callers get the raw integer value.
    /// </summary>
    [DispId(6)]
    int IsOpposedToEdge { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

    [DispId(7)]
    int IsParamReversed { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

    [DispId(8)]
    IABrSurfaceBodyColl OwnerBodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
}
