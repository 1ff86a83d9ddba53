/*
 * Exposes the faceted-surface data through a dual COM interface, so late-bound clients can reach
 * each member by DispId as well as by vtable. Counts come back as unsigned values, and the data
 * arrives as collection objects rather than through caller-filled buffers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("e9041d41-e299-445b-9dff-99c11890dcbe")]
public interface IABrFacetedSurfaceAuto
{
    [DispId(1)]
    UInt32 NumberOfIndices { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

    [DispId(2)]
    UInt32 NumberOfVertices { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; }

    [DispId(3)]
    UInt32 NumberOfTopoIds { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; }

    /// <summary>
    /// Indices and TopoIds arrive as unsigned-integer collections, and Vertices and Normals as
    /// double collections; each getter is marshalled as a COM interface pointer.
    /// </summary>
    [DispId(4)]
    IAnsUINTColl Indices { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(5)]
    IAnsDoubleColl Vertices { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(6)]
    IAnsDoubleColl Normals { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(7)]
    IAnsUINTColl TopoIds { [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
};
