/*
 * Declares the managed view of a native COM body object. The object is reached through IUnknown
 * only, so the runtime calls each method by its vtable slot in the order declared here. Callers
 * can read colour triples, a body type, and counted lists of edges and vertices that come back
 * behind raw pointers. Faces, 3D edges and vertices can also be fetched one at a time by index,
 * each as a further COM interface.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Casting a COM object to this interface makes the runtime query it for this GUID. The GUID
    /// and the method order must both match the native definition, or calls land in the wrong slot.
    /// </summary>
    [ComImport, Guid("58239a84-9b43-43f3-8e5a-2c537c132859"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGMGE_Body
    {
        /// <summary>
        /// The caller allocates a double array of at least three elements, and SizeConst fixes the
        /// marshalled length at three.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getColor([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setColor([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNextBodyColor([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdges([In, Out] ref int n_edges, out IntPtr edges);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertices([In, Out] ref int n_vertices, out IntPtr vertices);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgesToReverse([In, Out] ref int numREdges, out IntPtr revEdges);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgesAnsGeomTagToReverse([In, Out] ref int numREdges, out IntPtr revEdges);
        [MethodImpl(MethodImplOptions.InternalCall)]
        ansBodyType GetBodyType();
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
