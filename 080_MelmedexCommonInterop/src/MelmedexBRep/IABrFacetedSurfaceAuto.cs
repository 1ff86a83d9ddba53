using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    /// <summary>
    /// Dual interface: callable through a vtable or through IDispatch, so the Guid, member order
    /// and DispIds must stay as the native side defines them. The counts are unsigned, unlike the
    /// int sizes of the IUnknown faceted-surface calls.
    /// </summary>
    [Guid("b525e0f6-267c-49fa-a879-fbff965c2612")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrFacetedSurfaceAuto
    {
        //
        // Summary:
        //     Gets the number of indices.
        [DispId(1)]
        uint NumberOfIndices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        //
        // Summary:
        //     Gets the number of vertices.
        [DispId(2)]
        uint NumberOfVertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        //
        // Summary:
        //     Gets the number of topo IDs.
        [DispId(3)]
        uint NumberOfTopoIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        //
        // Summary:
        //     Gets the indices, fillment on demand.
        [DispId(4)]
        IAnsUINTColl Indices
        {
            // Filled on demand, so the first read of a collection may do the transfer work;
            // Number* gives the sizes without it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Gets the vertices, fillment on demand.
        [DispId(5)]
        IAnsDoubleColl Vertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Gets the normals, fillment on demand.
        [DispId(6)]
        IAnsDoubleColl Normals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Gets the topo IDs, fillment on demand.
        [DispId(7)]
        IAnsUINTColl TopoIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
