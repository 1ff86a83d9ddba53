/*
 * Describes one loop of a face as a COM dual interface. The loop can be walked as edge uses, as
 * plain edges or as oriented edges, and it links back to its owning face. Every getter is
 * forwarded to the native object and returns collections as interface pointers. Member order and
 * DispIds must match the native type library for both vtable and dispatch callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.MelmedexBRepTypes;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    [Guid("a610cf08-ffca-495b-a818-c9543f107272")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrLoop
    {
        [DispId(1)]
        IABrEdgeUseColl EdgeUses
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        IABrEdgeColl Edges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(3)]
        IABrFace Face
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Comes back as a plain int, with no bool marshaling applied.
        /// </summary>
        [DispId(4)]
        int IsOuterLoop
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        eABrFrameClass Classification
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// Returned as a vertex interface pointer, separate from the edge collections above.
        /// </summary>
        [DispId(6)]
        IABrVertex DegenVertex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        IABrOrientedCellColl OrientedEdges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Unlike the other members, this returns a raw IntPtr. No managed wrapper is created for
        /// it, so interpreting the value is left to the caller.
        /// </summary>
        [DispId(8)]
        IntPtr ReOrderEdgesInLoop();
    }
}
