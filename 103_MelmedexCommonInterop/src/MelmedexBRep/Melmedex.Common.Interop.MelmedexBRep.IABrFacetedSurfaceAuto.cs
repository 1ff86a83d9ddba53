/*
 * Declares a dual COM interface that exposes a faceted surface to automation clients as counts
 * plus collections. Late-bound callers can therefore read indices, vertex coordinates, normals and
 * topology ids without handling raw buffers.
 */
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("87b7c207-dc92-4b98-8327-4f861f5de868")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFacetedSurfaceAuto
{
    [System.Runtime.InteropServices.DispId(1)]
    uint NumberOfIndices { get; }

    [System.Runtime.InteropServices.DispId(2)]
    uint NumberOfVertices { get; }

    [System.Runtime.InteropServices.DispId(3)]
    uint NumberOfTopoIds { get; }

    /// <summary>
    /// Indices and TopoIds are unsigned-int collections, while Vertices and Normals are double
    /// collections; these types do not fix how many doubles make one vertex.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    IAnsUINTColl Indices { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(5)]
    IAnsDoubleColl Vertices { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(6)]
    IAnsDoubleColl Normals { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(7)]
    IAnsUINTColl TopoIds { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
}
