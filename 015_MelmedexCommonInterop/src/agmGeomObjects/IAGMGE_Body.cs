/*
 * Declares the COM binding for a body reached through IUnknown. Callers read and set its
 * three-double colour and list its edges, vertices and edges to reverse as a count plus a native
 * pointer. They also step from the body to single faces, 3D edges and vertices by index. Each
 * method binds to a native slot in declaration order, so members must not be reordered, inserted
 * or removed.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  [Guid("58239a84-9b43-43f3-8e5a-2c537c132859")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAGMGE_Body
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getColor([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] color);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setColor([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] color);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNextBodyColor([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] color);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getEdges([In] [Out] ref int n_edges, out IntPtr edges);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getVertices([In] [Out] ref int n_vertices, out IntPtr vertices);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getEdgesToReverse([In] [Out] ref int numREdges, out IntPtr revEdges);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getEdgesAnsGeomTagToReverse([In] [Out] ref int numREdges, out IntPtr revEdges);

    [MethodImpl(MethodImplOptions.InternalCall)]
    agmTypes.ansBodyType GetBodyType();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAGMGE_Face getFace([In] int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAGMGE_Edge3d getEdge3d([In] int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAGMGE_Vertex getVertex([In] int index);
  }
}
