/*
 * Dual COM interface over a shell that reaches up to its body and down to its faces, edges and
 * oriented faces. It also reports whether the shell is closed or void, its volume and its face
 * use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("45b6a23f-dac8-4b2b-8493-a8fc2177dfe8")]
public interface IABrShell
{
    [DispId(1)]
    IABrFaceColl Faces { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2)]
    IABrEdgeColl Edges { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(3)]
    IABrSurfaceBody Body { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// IsClosed and IsVoid are 32-bit integer flags rather than marshalled bools, so callers test
    /// them against zero.
    /// </summary>
    [DispId(4)]
    Int32 IsClosed { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] get; }

    [DispId(5)]
    Int32 IsVoid { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] get; }

    [DispId(6)]
    double Volume { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] get; }

    [DispId(7)]
    IABrFaceUse Use { [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Each entry is an IABrOrientedCell, whose Cell and Sense pair a face with an unsigned sense
    /// value.
    /// </summary>
    [DispId(8)]
    IABrOrientedCellColl OrientedFaces { [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

};
