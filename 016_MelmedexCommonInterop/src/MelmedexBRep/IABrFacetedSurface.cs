/*
 * Declares a vtable-only COM interface over a faceted surface. One call reports the sizes of its
 * index, vertex and topology-id data, and another fills that data. The remaining calls read or set
 * a projection flag and subdivide loops. COM binds these methods by slot in declaration order, so
 * the members must not be reordered.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("c68ef75d-1e70-4985-b17a-914a4e92e7e1")]
public interface IABrFacetedSurface
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetFacetedSurfInfo(
        [Out] out Int32 numIndices,
        [Out] out Int32 numVertices,
        [Out] out Int32 numTopoIds);

    /// <summary>
    /// Its three count arguments mirror the three outputs of GetFacetedSurfInfo, so that call comes
    /// first to learn them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetFacetedSurfData(
        [In] Int32 numIndices,
        [In] Int32 numVertices,
        [In] Int32 numTopos,
        [Out] out Int32 pIndices,	
        [Out] out double pVertices,
        [Out] out double pNormals, 
        [Out] out uint pTopoIds, 
        [Out] out Int32 pNumTopoIds); 

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetProjectToUnderlyingGeometry(
        [In]Int32 bVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetProjectToUnderlyingGeometry(
        [Out] out Int32 pbVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SubdiviseLoops(
        [In] Int32 iNumSubdivision,
        [In] double dAngle);
};
