/*
 * Declares a managed proxy for a COM class, created through the class ID in the Guid attribute,
 * whose members the runtime forwards to IIGMBE on the wrapped object. LoadFile takes a root name
 * and a format string, and UnloadFile takes no arguments. The read-only count properties and the
 * get_ methods read nodes, edges, faces, four element kinds and bodies, each by numeric id. Every
 * getter returns its data through ref parameters, so the server writes into the caller's
 * variables. The managed class keeps no copy of any of this data.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// ComImport with this Guid makes `new _IGMBEClass()` create the COM object for that class ID.
    /// TypeLibType flag 2 is TypeLibTypeFlags.FCanCreate, and ClassInterfaceType.None means the
    /// members are reached only through IIGMBE.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("EFDC1B8F-6AA1-4C8E-BC9A-5A5D08FCF776")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _IGMBEClass : IIGMBE
    
    {
        /// <summary>
        /// Both strings are converted to BSTRs for the call. The method returns no status value, so
        /// a failure can only surface as a COMException from the HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void LoadFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bRootName, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bFormat);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void UnloadFile();
        
        /// <summary>
        /// Each count property has an extern getter only, and every read is a fresh call into the
        /// COM server. Code that loops up to a count should read it into a local once rather than
        /// on every pass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int num_nodes {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int num_edges {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int num_faces {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
        
        /// <summary>
        /// The element counts (tetras, pyras, wedges, hexas) are uint, while the node, edge, face
        /// and body counts are int. Comparing one against the other needs a cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern uint num_tetras {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern uint num_pyras {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern uint num_wedges {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern uint num_hexas {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern int num_bodies {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
        }
        
        /// <summary>
        /// The id is an int, matching the int type of num_nodes. Each output is a ref to one
        /// variable. coord in particular is a ref to a single double, so the managed caller
        /// receives exactly one value through it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void get_node(int nodeId, ref int dimension, ref uint topoId, ref int onNonTet, ref int isElement, ref int isMidside, ref double coord);
        
        /// <summary>
        /// Same pattern as get_node: an int id in and ref outputs. conn is a ref to a single int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void get_edge(int edgeId, ref int dimension, ref uint topoId, ref int onQuadOrTri, ref int conn);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void get_face(int faceId, ref int dimension, ref uint topoId, ref int isTri, ref int onNonTet, ref int nodes);
        
        /// <summary>
        /// The element getters take a uint id, matching the uint element counts. They share one
        /// shape: famId, numNodes, and nodes as a ref to a single int. get_pyra, get_wedge and
        /// get_hexa below name their id parameter tetraId as well.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void get_tetra(uint tetraId, ref uint famId, ref int numNodes, ref int nodes);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void get_pyra(uint tetraId, ref uint famId, ref int numNodes, ref int nodes);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void get_wedge(uint tetraId, ref uint famId, ref int numNodes, ref int nodes);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void get_hexa(uint tetraId, ref uint famId, ref int numNodes, ref int nodes);
        
        /// <summary>
        /// bodyId is an int, matching num_bodies, and the result is written into topoId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern void getBodyTopoId(int bodyId, ref uint topoId);
    }
}
