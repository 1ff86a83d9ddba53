/*
 * Describes a native 3D edge through COM. Its flags and identifiers are read into ref ints or
 * uints, alongside its end coordinates, its length and per-end vertex data. Counted vertex and
 * matching-edge lists come back behind raw pointers, and faces and vertices can be reached by
 * index as interfaces. getNumFaces gives the face count, while vertices are addressed either by
 * end number or by index.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using Melmedex.Common.Interop.idldsgelib;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("daa725c5-8c54-4057-8c92-d772cc511f63")]
    public interface IAGMGE_Edge3d
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTombStone([In, Out] ref int val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAnsGP([In, Out] ref uint val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getId([In, Out] ref int val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearBlendData();
        /// <summary>
        /// This method is declared without parameters and hidden from IntelliSense, yet it still
        /// holds a vtable slot. Removing it would shift every method after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getFullId();
        /// <summary>
        /// Writes both end points as idlDSGePoint3d structs and the vertex count into nVertices.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEndCoords(out idlDSGePoint3d p1, out idlDSGePoint3d p2, out uint nVertices);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getLength([In, Out] ref double val);
        /// <summary>
        /// The caller allocates the three-double array that receives the chosen end's coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertexCoord([In] int endNum, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pt);
        /// <summary>
        /// The same end yields an int from getVertexGeomPtr and an ansGeomTag from
        /// getVertexGeomTagPtr, so pick the form the next call expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertexGeomPtr([In] int numEnd, out int Vertex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertexGeomTagPtr([In] int numEnd, out ansGeomTag Vertex);
        /// <summary>
        /// As with the body lists, the count comes back by reference and the data only as an
        /// address, which must be read with Marshal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertices([In, Out] ref int n_vertices, out IntPtr vertices);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMatchingEdges([In, Out] ref int n_matches, out IntPtr matches);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDSRefId([In, Out] ref uint val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHidden([In, Out] ref int val);
        /// <summary>
        /// The answer arrives through an out int rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsCircleOrEllipse(out int circOrEll);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getNumFaces();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Face getFace([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Vertex getVertex([In] int index);
    }
}
