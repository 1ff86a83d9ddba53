/*
 * Binds a COM 3D edge that reports integer ids and flags, a full label, end coordinates, length
 * and per-end vertex data. It lists its vertices and matching edges as a count plus a native
 * pointer and reaches adjacent faces and vertices by index. The count-and-pointer methods take the
 * count by reference and return an address that has to be read with Marshal.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
  using Melmedex.Common.Interop.idldsgelib;
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("daa725c5-8c54-4057-8c92-d772cc511f63")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGMGE_Edge3d
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTombStone([In] [Out] ref int val);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getAnsGP([In] [Out] ref uint val);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getId([In] [Out] ref int val);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void clearBlendData();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getFullId([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] eLabel);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getEndCoords(out idlDSGePoint3d p1, out idlDSGePoint3d p2, out uint nVertices);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getLength([In] [Out] ref double val);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getVertexCoord([In] int endNum, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pt);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getVertexGeomPtr([In] int numEnd, out int Vertex);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getVertexGeomTagPtr([In] int numEnd, out agmTypes.ansGeomTag Vertex);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getVertices([In] [Out] ref int n_vertices, out IntPtr vertices);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMatchingEdges([In] [Out] ref int n_matches, out IntPtr matches);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getDSRefId([In] [Out] ref uint val);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getHidden([In] [Out] ref int val);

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
