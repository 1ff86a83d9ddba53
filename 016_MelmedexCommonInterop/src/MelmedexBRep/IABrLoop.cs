/*
 * Dual COM interface over a loop that links back to its face. It exposes the loop's edges three
 * ways: as edge uses, as plain edges and as oriented cells. It also reports an outer-loop flag, a
 * classification from the shared BRep types, and a degenerate vertex.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelmedexBRepTypes;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("cb9de182-9fcd-48e9-814f-cf1253b2f1a4")]
public interface IABrLoop
{
    [DispId(1)]
    IABrEdgeUseColl EdgeUses { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2)]
    IABrEdgeColl Edges { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(3)]
    IABrFace Face { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Returned as a 32-bit integer flag, not a marshalled bool, so callers compare it against
    /// zero.
    /// </summary>
    [DispId(4)]
    Int32 IsOuterLoop { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] get; }

    [DispId(5)]
    eABrFrameClass Classification { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] get; }

    [DispId(6)]
    IABrVertex DegenVertex { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(7)]
    IABrOrientedCellColl OrientedEdges { [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(8)]
    IntPtr ReOrderEdgesInLoop();
};
