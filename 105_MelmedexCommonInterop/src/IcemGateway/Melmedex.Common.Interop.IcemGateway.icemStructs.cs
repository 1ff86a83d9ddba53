/*
 * Declares the value structs that the hexa meshing gateway exchanges with native code. Each struct
 * uses sequential layout, so field order and field types fix the native memory image. Numbers and
 * fixed-size ByValArray blocks are copied inline, BStr strings travel as BSTR pointers, and
 * IAnsUINTColl fields travel as COM interface pointers. IntPtr fields hold raw native addresses
 * that the marshaler never follows. Some structs embed another by value, such as _sIcemMsg inside
 * _sIcemErrorWarningPassing and _sIcemPMEntityIDs inside _sIcemPMEntityIDList, so a change to the
 * inner layout shifts every outer field after it.
 */
namespace Melmedex.Common.Interop.IcemGateway
{
    using Melmedex.Common.Interop.AnsCoreObjects;

    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Style", "IDE1006")]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemEdgeMeshParams
    {
        /// <summary>
        /// nnodes is a 4-byte int followed by doubles, so sequential layout with default packing
        /// adds 4 bytes of padding and puts length at offset 8.
        /// </summary>
        public int nnodes;
        public double length;
        public double sp1;
        public double sp2;
        public double rat1;
        public double rat2;
        public double spmax;

        /// <summary>
        /// law travels as a BSTR pointer, so the struct holds an address rather than the characters
        /// themselves.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] public string law;
        public int pars_locked;
        public int nnodes_locked;

        /// <summary>
        /// The three ints are stored inline in the struct, not behind a pointer.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)] public int[] linked_edge;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemEdgeShape
    {
        public int numPoints;
        /// <summary>
        /// pointCoords and the three subEdge fields are raw addresses. Copying this struct copies
        /// only those addresses, so the arrays behind them have to be read separately, for example
        /// with Marshal.Copy, using the count fields as a guide.
        /// </summary>
        public System.IntPtr pointCoords;
        public int getDims;
        public int numSubEdges;
        public System.IntPtr subEdgeStartIdx;
        public System.IntPtr subEdgeNumPoints;
        public System.IntPtr subEdgeDim;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemEntityName
    {
        /// <summary>
        /// CharSet.Ansi makes each char a single byte in native memory, so val is a 1000-byte
        /// inline block. Calling new string(val) keeps all 1000 elements, including any trailing
        /// '\0' characters.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1000)] public char[] val;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemErrorWarningPassing
    {
        public int n_problems;
        /// <summary>
        /// problems is an _sIcemMsg stored by value rather than a pointer, so its whole size sits
        /// between n_problems and displayed.
        /// </summary>
        public _sIcemMsg problems;
        public int displayed;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaBlock
    {
        public int superb;
        public int id;
        /// <summary>
        /// structured and active are one-byte sbyte fields at offsets 8 and 9. ublock_num is
        /// aligned to the next 4-byte boundary at offset 12, leaving 2 padding bytes, and corners
        /// then fills offsets 16 to 47.
        /// </summary>
        public sbyte structured;
        public sbyte active;
        public int ublock_num;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)] public int[] corners;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaBlockingParams
    {
        public int mappingType;

        /// <summary>
        /// Each IAnsUINTColl field is marshaled as a COM interface pointer, and a null reference
        /// becomes a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] public IAnsUINTColl mappedSurfsList;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] public IAnsUINTColl sweptSurfsList;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] public IAnsUINTColl surfsList;

        /// <summary>
        /// defeature_tol, faceted_topo_tol and connect_tol are 4-byte floats rather than doubles,
        /// so native code reads them in single precision.
        /// </summary>
        public float defeature_tol;
        public float faceted_topo_tol;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] public string asf_mesh_file;

        public int incremental;

        public int create_ogrid;

        public int uns_face_type;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] public IAnsUINTColl bodyProjIdList;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] public IAnsUINTColl bodyMZTypeList;

        public float connect_tol;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaBodyInfo
    {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] public string guidStr;

        public uint partRefId;

        public uint bodyRefId;

        public double thickness;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaCutPlane
    {
        public int options;

        /// <summary>
        /// point and norm are three doubles each, stored inline at 24 bytes apiece. Because options
        /// is followed by 4 padding bytes, point starts at offset 8, norm at 32, and the struct is
        /// 56 bytes.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)] public double[] point;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)] public double[] norm;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaEdge
    {
        public int start_vnum;
        public int mid1_vnum;
        public int end_vnum;
        /// <summary>
        /// active is one byte at offset 12, and ncount is aligned to offset 16, so 3 padding bytes
        /// follow active and the struct is 20 bytes.
        /// </summary>
        public sbyte active;
        public int ncount;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaEdgeCurve
    {
        public int n_mid;
        public int rev;
        public int curve_type;
        public int link1;
        public int link2;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaElement
    {
        public Melmedex.Common.Interop.IcemGateway.eIcemElemTypes type;
        public int id;

        /// <summary>
        /// verts is 24 doubles (192 bytes) stored inline at offset 8, after type and id. quality, a
        /// 4-byte float, lands at offset 200, and padding to 8-byte alignment makes the struct 208
        /// bytes.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 24)] public double[] verts;

        public float quality;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaFace
    {
        public int id;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)] public int[] sides;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)] public int[] ngh_superb;
        public int nsmall;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)] public int[] small_face;
        public sbyte active;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaFaceElement
    {
        public Melmedex.Common.Interop.IcemGateway.eIcemElemTypes type;
        public int id;

        /// <summary>
        /// Holds 12 inline doubles (96 bytes) and has no quality field, so each element is 8 + 96 =
        /// 104 bytes.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 12)] public double[] verts;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaFaceElementArray
    {
        public int nelems;

        /// <summary>
        /// elems holds 512 _sIcemHexaFaceElement values inline, the same number as
        /// kIcemElementChunkSize. nelems is padded to 8 bytes, so the whole struct is 8 + 512 × 104
        /// = 53,256 bytes, and all of it is copied every time the struct is marshaled.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 512)] public Melmedex.Common.Interop.IcemGateway._sIcemHexaFaceElement[] elems;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaFacetMesh
    {
        public int nverts;
        public int ntris;
        /// <summary>
        /// vlocs and tris are raw addresses; only nverts and ntris travel as values.
        /// </summary>
        public System.IntPtr vlocs;
        public System.IntPtr tris;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaIdent
    {
        public int dimension;
        public int ident;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaInflationParams
    {
        /// <summary>
        /// sourceIds and bodyIds are COM interface pointers. Every other field is a plain int or
        /// double copied inline.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] public IAnsUINTColl sourceIds;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] public IAnsUINTColl bodyIds;

        public int dim;

        public int inflationOption;

        public double initialHeight;

        public double totalHeight;

        public double growthRate;

        public double transitionRatio;

        public int numLayers;

        public int maxLayers;

        public double firstAspectRatio;

        public double lastAspectRatio;

        public double aspectRatio;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaMeshInfo
    {
        public int outOfDate;
        public int numMeshNodes;

        /// <summary>
        /// 25 ints stored inline, the same count as kIcemElemTypes_N_ELEMENT_TYPES, so indices 0 to
        /// 24 line up with the eIcemElemTypes values below that count.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 25)] public int[] numElementsPerType;

        public double minElementQuality;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaMeshParams
    {
        public int fix_counts;
        public int fix_laws;
        public int fix_boundary;
        public int curve_bunching;
        public int copy_to_parallel;
        public int match_edges;
        public int set_free_mesh_types;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaMeshingFailureInfo
    {
        /// <summary>
        /// Both id lists are COM interface pointers, and hexaErrWarnType is a 4-byte enum whose
        /// zero value is kErrorNoError.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] public IAnsUINTColl unmeshedFaceIdsList;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] public IAnsUINTColl unmeshedBlockIdsList;

        public Melmedex.Common.Interop.IcemGateway.eIcemHexaErrWarnMessageType hexaErrWarnType;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaSBlock
    {
        public int superb;
        public int ident;
        public int n_sweep;
        public int n_loops;
        public sbyte source_face;
        public sbyte active;
        public int ublock_num;
        /// <summary>
        /// n_verts and loops are addresses, not counts or arrays. In a 64-bit process, the two
        /// sbyte fields sit at 16 and 17, ublock_num is at 20, n_verts is at 24, loops at 32,
        /// ngh_superb at 40 and ngh_pid at 48, for 56 bytes in all.
        /// </summary>
        public System.IntPtr n_verts;
        public System.IntPtr loops;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)] public int[] ngh_superb;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)] public int[] ngh_pid;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaUBlock
    {
        public int superb;
        public int ident;
        public sbyte active;
        public int nsuper_faces;
        public int nsblock_faces;
        /// <summary>
        /// In a 64-bit process, the int fields end at offset 20, so 4 padding bytes put super_faces
        /// at 24 and sblock_faces at 32, for a total of 40 bytes.
        /// </summary>
        public System.IntPtr super_faces;
        public System.IntPtr sblock_faces;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemHexaVertex
    {
        /// <summary>
        /// x, y and z fill offsets 0 to 23, num and is_super follow at 24 and 28, and the one-byte
        /// active at 32 is padded out to 40 bytes.
        /// </summary>
        public double x;
        public double y;
        public double z;
        public int num;
        public int is_super;
        public sbyte active;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemMsg
    {
        /// <summary>
        /// In a 64-bit process, the ushort error at offset 8 is followed by 2 padding bytes, so msg
        /// lands at 12, dim at 16, nprojids at 20 and projids at 24, for 32 bytes in all.
        /// </summary>
        public Melmedex.Common.Interop.IcemGateway.eIcemHexaActionType action;
        public Melmedex.Common.Interop.IcemGateway.eIcemHexaBasicType which;
        public ushort error;
        public Melmedex.Common.Interop.IcemGateway.eIcemHexaErrWarnMessageType msg;
        public int dim;
        public int nprojids;
        public System.IntPtr projids;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemPMEntityIDList
    {
        public int nEntities;
        /// <summary>
        /// entityIDs is a single _sIcemPMEntityIDs stored by value rather than a pointer.
        /// </summary>
        public Melmedex.Common.Interop.IcemGateway._sIcemPMEntityIDs entityIDs;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemPMEntityIDs
    {
        /// <summary>
        /// In a 64-bit process, dim is padded to 8 bytes so that the BSTR pointer name sits at
        /// offset 8, with refId at 16, topoId at 20 and a total of 24 bytes.
        /// </summary>
        public int dim;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] public string name;
        public uint refId;
        public uint topoId;
    }
}
