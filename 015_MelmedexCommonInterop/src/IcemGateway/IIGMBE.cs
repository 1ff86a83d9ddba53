/*
 * Declares a dual COM interface that loads a file given by root name and format string, exposes
 * read-only counts of nodes, edges, faces, bodies and four volume element kinds, and returns each
 * entity's data by id through ref parameters. No count or getter takes a file argument, so each
 * reads whatever the implementing object currently holds. Node, edge, face and body ids and counts
 * are int, while the four element kinds use uint for both ids and counts.
 */
using System;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// As with the other gateway interfaces, the Guid must match the native IID, and member order
    /// fixes the vtable slots.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("4efa8979-1516-4b43-be77-0295dd841656")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IIGMBE
    {
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadFile(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string bRootName, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string bFormat);
        
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnloadFile();
        
        /// <summary>
        /// The DispId appears both on the property and on its getter. The properties are get-only,
        /// so each is a single propget slot in the vtable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int num_nodes { [System.Runtime.InteropServices.DispId(3)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        [System.Runtime.InteropServices.DispId(4)]
        int num_edges { [System.Runtime.InteropServices.DispId(4)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        [System.Runtime.InteropServices.DispId(5)]
        int num_faces { [System.Runtime.InteropServices.DispId(5)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// The element counts are uint. Comparing them with an int loop index promotes both sides
        /// to long, so a uint index keeps the loop in one type and matches the uint ids of
        /// get_tetra and the related getters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        uint num_tetras { [System.Runtime.InteropServices.DispId(6)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        [System.Runtime.InteropServices.DispId(7)]
        uint num_pyras { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        [System.Runtime.InteropServices.DispId(8)]
        uint num_wedges { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        [System.Runtime.InteropServices.DispId(9)]
        uint num_hexas { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        [System.Runtime.InteropServices.DispId(10)]
        int num_bodies { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Every ref argument is a pointer written back by native code and must be assigned before
        /// the call. coord crosses as a pointer to one double with no length attached, so the
        /// signature fixes no element count for it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_node(
            int nodeId, 
            ref int dimension, 
            ref uint topoId, 
            ref int onNonTet, 
            ref int isElement, 
            ref int isMidside, 
            ref double coord);
        
        /// <summary>
        /// conn, like coord in get_node, is a pointer to a single int with no declared length.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_edge(
            int edgeId, 
            ref int dimension, 
            ref uint topoId, 
            ref int onQuadOrTri, 
            ref int conn);
        
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_face(
            int faceId, 
            ref int dimension, 
            ref uint topoId, 
            ref int isTri, 
            ref int onNonTet, 
            ref int nodes);
        
        /// <summary>
        /// numNodes comes back beside nodes, but nodes is a ref to a single int with no size. The
        /// returned count is therefore the only size information this signature carries.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_tetra(
            uint tetraId, 
            ref uint famId, 
            ref int numNodes, 
            ref int nodes);
        
        /// <summary>
        /// get_pyra, get_wedge and get_hexa have the same shape as get_tetra and keep the parameter
        /// name tetraId. COM passes arguments by position, so the name matters only to C# named
        /// arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_pyra(
            uint tetraId, 
            ref uint famId, 
            ref int numNodes, 
            ref int nodes);
        
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_wedge(
            uint tetraId, 
            ref uint famId, 
            ref int numNodes, 
            ref int nodes);
        
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void get_hexa(
            uint tetraId, 
            ref uint famId, 
            ref int numNodes, 
            ref int nodes);
        
        /// <summary>
        /// The body id is an int and the topology id comes back as a uint through the ref.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getBodyTopoId(int bodyId, ref uint topoId);
    }
}
