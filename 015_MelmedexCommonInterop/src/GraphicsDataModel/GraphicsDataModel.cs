using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.ComponentModel;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    /// <summary>
    /// This class is a COM import. Every extern member with InternalCall has no managed body, so
    /// each call goes to the native object. Build() is how the finished node comes back to managed
    /// code.
    /// </summary>
    [ComImport, Guid("6ad9625b-ad4b-4a2f-bace-c5718e62accb"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _ScenegraphTransformNodeBuilderClass : IScenegraphTransformNodeBuilder, IScenegraphNodeBuilder
    {
        /// <summary>
        /// The builder properties have setters and no getters. A value can be written to the native
        /// side but never read back from it.
        /// </summary>
        extern public virtual string Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        extern public virtual idldsgelib.idlDSGeMatrix3d Transform { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The child is passed as a COM interface pointer and is not copied into managed memory.
        /// </summary>
        extern public virtual IScenegraphNode Child { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// The built node is returned as an interface pointer, and its lifetime is governed by COM
        /// reference counting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IScenegraphTransformNode Build();

        /// <summary>
        /// This explicit implementation satisfies IScenegraphNodeBuilder. It keeps the same BStr
        /// marshalling as the public Tag, so callers holding only the base interface can set the
        /// tag. Keep the two declarations in step.
        /// </summary>
        extern string Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, Guid("b245da6c-6cc7-4b69-b12c-068e3414bad5"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _ScenegraphTexturedTriTessellationNodeBuilderClass : IScenegraphTexturedTriTessellationNodeBuilder, IScenegraphNodeBuilder
    {
        extern public virtual string Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The textures are passed as a shared native float array and are not marshalled as a
        /// managed array.
        /// </summary>
        extern public virtual ISharedFloatArray Textures { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        extern public virtual IScenegraphTriTessellationNode Child { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IScenegraphTexturedTriTessellationNode Build();

        extern string Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, Guid("383a21ef-0452-4b45-9526-60149cba52f0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _ScenegraphTriTessellationResultNodeBuilderClass : IScenegraphTriTessellationResultNodeBuilder, IScenegraphNodeBuilder
    {
        extern public virtual string Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Coords, Normals and Indices use the same shared-array types as the plain tessellation
        /// builder. Disps and Results are the extra inputs for a result overlay.
        /// </summary>
        extern public virtual ISharedFloatArray Coords { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        extern public virtual ISharedFloatArray Normals { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        extern public virtual ISharedUIntArray Indices { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        extern public virtual ISharedFloatArray Disps { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        extern public virtual ISharedFloatArray Results { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IScenegraphTriTessellationResultNode Build();

        extern string Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("fc47b3f6-1436-40ae-9f9c-a3705bc97c36"), ClassInterface(ClassInterfaceType.None)]
    public class _ScenegraphTriTessellationNodeBuilderClass : IScenegraphTriTessellationNodeBuilder, IScenegraphNodeBuilder
    {
        extern public virtual string Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        extern public virtual ISharedFloatArray Coords { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        extern public virtual ISharedFloatArray Normals { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        extern public virtual ISharedUIntArray Indices { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IScenegraphTriTessellationNode Build();

        extern string Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, Guid("a63e14d3-cfe5-4966-a154-fb8c72a48d72"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _ScenegraphText2DNodeBuilderClass : IScenegraphText2DNodeBuilder, IScenegraphNodeBuilder
    {
        extern public virtual string Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        extern public virtual string Text { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The colour is sent to the native side as a plain int.
        /// </summary>
        extern public virtual int Color { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Position is a method and not a property because it takes two screen coordinates at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern public virtual void Position([In] int xPos, [In] int yPos);

        extern public virtual IGraphicsFont Font { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern public virtual IScenegraphText2DNode Build();

        extern string Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder.Tag { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
    }
}

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// These structs use the default sequential layout. The order and types of the fields must
    /// match the native record, or every field after a change is read at the wrong offset.
    /// </summary>
    public struct FaceElementInfo
    {
        public ulong _ElemId;

        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _IdList;

        public DSRefData _TopologyId;

        public Melmedex.Common.Interop.HydraMesh.FaceElemTypeEnum _ElementType;

        /// <summary>
        /// With ByValArray the marshaller copies exactly 2 elements inline. The managed array must
        /// be allocated with at least 2 entries before it is passed to native code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ulong[] _AttVolId;

        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _AttEdgeIdList;

        /// <summary>
        /// The flag is an int and not a bool, so it keeps a 4-byte native size.
        /// </summary>
        public int _HasSharedNode;
    }

    public struct EdgeElementInfo
    {
        public ulong _ElemId;

        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _IdList;

        public DSRefData _TopologyId;

        public Melmedex.Common.Interop.HydraMesh.EdgeElemTypeEnum _ElementType;

        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _AttFaceIdList;

        public int _HasSharedNode;
    }

    public struct FullRefId
    {
        public uint _Id;

        public uint _PartId;

        public DSRefType _RefType;
    }

    /// <summary>
    /// This record holds data for one element in fixed-size inline buffers instead of
    /// interface-based collections.
    /// </summary>
    public struct ElemInfoGraphics
    {
        public uint _NumId;

        /// <summary>
        /// There are 10 inline node slots. The largest fixed node count in ElementTypeEnum that
        /// fits is 10, for TET_10.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] _NodeIdList;

        /// <summary>
        /// The 30 floats match the 10 node slots times three coordinates each. For example, node 2
        /// uses entries 6, 7 and 8.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public float[] _CoordList;

        public ElementTypeEnum _ElementType;

        public float _MeshAttrVal;
    }

    public struct AuxiliaryElementInfo
    {
        public ulong _ElemId;

        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _IdList;

        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _NumIdPerGroup;

        public Melmedex.Common.Interop.HydraMesh.AuxElemTypeEnum _ElementType;

        /// <summary>
        /// In this struct _TopologyId comes after _ElementType, which is the reverse of the face
        /// and edge records. The native layout follows this order.
        /// </summary>
        public DSRefData _TopologyId;

        public int _HasSharedNode;
    }

    public struct EdgeMeshInfo
    {
        public ulong _NumElements;

        public ulong _NumLine3;

        public ulong _NumLine2;

        public ulong _NumBeam3;

        public ulong _NumBeam4;

        public ulong _NumEdge2;

        public ulong _NumEdge3;
    }

    public struct FaceMeshInfo
    {
        public ulong _NumElements;

        public ulong _NumTri6;

        public ulong _NumTriShell6;

        public ulong _NumQuad8;

        public ulong _NumQuadShell8;

        public ulong _NumTri3;

        public ulong _NumTriShell3;

        public ulong _NumQuad4;

        public ulong _NumQuadShell4;

        public ulong _NumPentagon;

        public ulong _NumHexagon;

        public ulong _NumHeptagon;

        public ulong _NumOctagon;

        public ulong _NumPolygon;

        public ulong _NumNonConformalElements;
    }

    public struct AuxMeshInfo
    {
        public ulong _NumElements;

        public ulong _NumPoint;

        public ulong _NumEmagLine;

        public ulong _NumEmagArc;

        public ulong _NumEmagCircle;

        public ulong _NumGeneral;
    }

    /// <summary>
    /// This struct aggregates the per-category statistics. Its field order must match the native
    /// struct.
    /// </summary>
    public struct HydraMeshInfo
    {
        public Melmedex.Common.Interop.HydraMesh.NodeMeshInfo _NodeMeshInfo;

        public Melmedex.Common.Interop.HydraMesh.EdgeMeshInfo _EdgeMeshInfo;

        public Melmedex.Common.Interop.HydraMesh.FaceMeshInfo _FaceMeshInfo;

        public Melmedex.Common.Interop.HydraMesh.VolumeMeshInfo _VolMeshInfo;

        public Melmedex.Common.Interop.HydraMesh.AuxMeshInfo _AuxMeshInfo;
    }

    /// <summary>
    /// The implicit values count up from 0. LINE_2 is 19, POINT is 23 and EDGE_2 is 28. The edge,
    /// face and aux enums below reuse these exact numbers, so inserting or reordering a member here
    /// breaks the correspondence.
    /// </summary>
    public enum ElementTypeEnum
    {
        ELEM_TYPE_UNDEFINED,
        ELEM_TYPE_TET_4,
        ELEM_TYPE_TET_10,
        ELEM_TYPE_HEX_8,
        ELEM_TYPE_HEX_20,
        ELEM_TYPE_WEDGE_6,
        ELEM_TYPE_WEDGE_15,
        ELEM_TYPE_PYRAMID_5,
        ELEM_TYPE_PYRAMID_13,
        ELEM_TYPE_POLYHEDRA,
        ELEM_TYPE_TRI_3,
        ELEM_TYPE_TRI_6,
        ELEM_TYPE_QUAD_4,
        ELEM_TYPE_QUAD_8,
        ELEM_TYPE_PENTAGON_5,
        ELEM_TYPE_HEXAGON_6,
        ELEM_TYPE_HEPTAGON_7,
        ELEM_TYPE_OCTAGON_8, 
        ELEM_TYPE_POLYGON,
        ELEM_TYPE_LINE_2,
        ELEM_TYPE_LINE_3,
        ELEM_TYPE_BEAM_3,
        ELEM_TYPE_BEAM_4,
        ELEM_TYPE_POINT, 
        ELEM_TYPE_GENERAL,
        ELEM_TYPE_EMAG_LINE, 
        ELEM_TYPE_EMAG_ARC,   
        ELEM_TYPE_EMAG_CIRCLE,
        ELEM_TYPE_EDGE_2,
        ELEM_TYPE_EDGE_3,
        /// <summary>
        /// COUNT comes to 30, which is the number of real types. ALL is placed at 100 so that it
        /// never collides with a type value.
        /// </summary>
        ELEM_TYPE_COUNT,
        ELEM_TYPE_ALL = 100
    }

    public enum ElementOrderEnum
    {
        ELEM_ORD_UNDEFINED,
        ELEM_ORD_LINEAR,
        ELEM_ORD_QUADRATIC,
        ELEM_ORD_MIXED
    }

    public enum ElementInfoEnum
    {
        ELEM_INFO_UNDEFINED,
        ELEM_INFO_ALL,
        ELEM_INFO_NODELIST,
        ELEM_INFO_ATTELEMLIST,
        ELEM_INFO_TYPE,
        ELEM_INFO_NODELIST_TYPE,
        // The spellings the V19 mesh API uses: ID asks for the element's id and type (what its
        // element wrappers read), the node-list spellings for its node numbers.
        ID = ELEM_INFO_TYPE,
        LIST_NODES = ELEM_INFO_NODELIST,
        AnsElemInfoNodeNums = ELEM_INFO_NODELIST
    }

    public enum ClearMeshEnum
    {
        CLEAR_ALL,                      //Clears all mesh including nodes
        CLEAR_VOL_ELEM_ONLY,            ///Clears only volume mesh
        CLEAR_FACE_ELEM_ONLY,           ///Clears only surface mesh
        CLEAR_EDGE_ELEM_ONLY,           ///Clears only edge mesh
        CLEAR_AUX_ELEM_ONLY,            ///Clears only aux elem mesh
        CLEAR_MESH_METRICS,             ///Clears global mesh metrics from the database
    }

    public enum EdgeElemTypeEnum
    {
        EDGE_ELEM_UNDEFINED,            /// Undefined edge element type
        /// <summary>
        /// The value 19 equals ELEM_TYPE_LINE_2, and the following members continue in step: LINE_3
        /// is 20, BEAM_3 is 21 and BEAM_4 is 22.
        /// </summary>
        EDGE_ELEM_LINE_2 = 19,          /// LINEAR order Edge element
        EDGE_ELEM_LINE_3,               /// QUAD order Edge element
        EDGE_ELEM_BEAM_3,               /// Beam 3 (2nd order) element
        EDGE_ELEM_BEAM_4,               /// Beam 4 (3rd order) element
        /// <summary>
        /// The value 28 equals ELEM_TYPE_EDGE_2, and EDGE_3 follows as 29.
        /// </summary>
        EDGE_ELEM_EDGE_2 = 28,          /// Edge 2 element
        EDGE_ELEM_EDGE_3,               /// Edge 3 element
        EDGE_ELEM_ALL = 100, /// All mesh element types
        /// <summary>
        /// Values from 102 upward are selection filters, not element types. Here 101 is unused and
        /// BOUNDARY through EDGE run from 102 to 109.
        /// </summary>
        EDGE_ELEM_BOUNDARY = 102,/// Edge elements that are on the boundary (ie. they do not have any attached face element)
        EDGE_ELEM_ON_TOPOLOGY,    /// Edge elements that are on a topology (includes boundaries)
        EDGE_ELEM_LINE,           /// Line 2 and Line 3 elements
        EDGE_ELEM_BEAM,           /// Bean 3 and Beam 4 elements
        EDGE_ELEM_LINEAR,         /// First order elements only - Line 2, Beam 3, Edge 2
        EDGE_ELEM_HIGH_ORD,       /// Second order elements only - Line 3, Beam 4, Edge 3
        EDGE_ELEM_ALL_EXT,        /// All edge element types
        EDGE_ELEM_EDGE,           /// Edge elememts only
        SYSTEM_EDGE_ELEMS = EDGE_ELEM_ALL // The V19 mesh API's spelling: every edge element of the mesh
    }

    public enum FaceElemTypeEnum
    {
        FACE_ELEM_UNDEFINED,         /// Undefined face element type
        /// <summary>
        /// The value 10 equals ELEM_TYPE_TRI_3, so the members up to POLYGON (18) match
        /// ElementTypeEnum.
        /// </summary>
        FACE_ELEM_TRI_3 = 10,        /// LINEAR order surface TRI element
        FACE_ELEM_TRI_6,             /// QUAD order surface TRI element
        FACE_ELEM_QUAD_4,            /// LINEAR order surface QUAD element
        FACE_ELEM_QUAD_8,            /// QUAD order surface QUAD element
        FACE_ELEM_PENTAGON_5,        /// LINEAR order surface PENTAGON element
        FACE_ELEM_HEXAGON_6,         /// LINEAR order surface HEXAGON element
        FACE_ELEM_HEPTAGON_7,        /// LINEAR order surface HEPTAGON element
        FACE_ELEM_OCTAGON_8,         /// LINEAR order surface OCTAGON element
        FACE_ELEM_POLYGON,           /// LINEAR order surface POLYGON element with more than 8 edges
        FACE_ELEM_ALL = 100, /// All mesh element types.
        /// <summary>
        /// From 101 upward the values are filters. The shell members (TRI_SHELL_3 is 110) have no
        /// counterpart in ElementTypeEnum even though they name element kinds.
        /// </summary>
        FACE_ELEM_SHEET = 101, /// All surface elements that are NOT shared with any volume region (tri/quad sheets)
        FACE_ELEM_INT_TO_VOL,     /// Surface elements that are shared with any volume region other than beam/bar
        FACE_ELEM_EXT_TO_VOL,     /// Surface elements that are bounded directly to at least one volume element
        FACE_ELEM_ALL_EXT,        /// All surface elements
        FACE_ELEM_TRI,            /// LINEAR order surface Tri elements
        FACE_ELEM_QUAD,           /// LINEAR order Quad elements
        FACE_ELEM_LINEAR,         /// LINEAR order elements only - Tri 3, Quad 4 Pentagon ...
        FACE_ELEM_HIGH_ORD,       /// HIGH order elements only - Tri 6, Quad 8, ...
        FACE_ELEM_ATT_TO_VOL,     /// Surface elements that are shared with at least one volume region
        FACE_ELEM_TRI_SHELL_3,    /// LINEAR order surface Tri Shells
        FACE_ELEM_TRI_SHELL_6,    /// QUAD order surface Tri Shells
        FACE_ELEM_QUAD_SHELL_4,   /// LINEAR order surface Quad Shells
        FACE_ELEM_QUAD_SHELL_8,    /// QUAD order surface Quad Shells
        FACE_ELEM_NON_CONFORMAL, /// Non-conformal meshing boundary face elements (both 1st and 2nd neighbors)
        FACE_ELEM_SHARED_INTF_REG,     /// FACE elements that has at least one other SOLID element sharing the same global nodes
        FACE_ELEM_NOT_SHARED_INTF_REG, /// FACE elements that does not  have at least one other SOLID element sharing the same global nodes. Used to access mesh faces in two FEGs created from the same mesh database and sharing different global nodes 
        SYSTEM_FACE_ELEMS = FACE_ELEM_ALL // The V19 mesh API's spelling: every face element of the mesh
    }

    public enum AuxElemTypeEnum
    {
        AUX_ELEM_UNDEFINED,	   /// Undefined Auxiliary element type
        /// <summary>
        /// The value 23 equals ELEM_TYPE_POINT, and the members continue through EMAG_CIRCLE as 27.
        /// </summary>
        AUX_ELEM_POINT = 23,    /// Point
        AUX_ELEM_GENERAL,       /// General mesh
        AUX_ELEM_EMAG_LINE,     /// radiation line
        AUX_ELEM_EMAG_ARC,      /// radiation arc
        AUX_ELEM_EMAG_CIRCLE,   /// radiation circle
        AUX_ELEM_ALL = 100 ///All mesh element types.
    }

    public struct TopoPartId
    {
        public int _PartId;

        public int _CollectionOrFeatureId;
    }

    public enum DisplayMeshStateEnum
    {
        DISPLAY_STATE_MESH_VISIBLE,
        DISPLAY_STATE_MESH_HIDDEN,
        DISPLAY_STATE_MESH_PARTIAL,
        DISPLAY_STATE_MESH_PARTIAL_INT
    }

    public enum EdgePropertyEnum
    {
        EDGE_PROP_LENGTH,       /// Length attribute
        EDGE_PROP_LENGTH2,      /// Length attribute 2
        EDGE_PROP_MID_POINT     /// Mid point attribute
    }

    public struct AxisAlignedBoxData
    {
        public Melmedex.Common.Interop.HydraMesh.PointData _MinCoord;

        public Melmedex.Common.Interop.HydraMesh.PointData _MaxCoord;
    }

    /// <summary>
    /// This dual interface can be called through the vtable or through IDispatch. The DispIds are
    /// part of the contract, so they must not be renumbered.
    /// </summary>
    [ComImport, Guid("f76d86d9-c55e-40d6-a505-c7c7f0915266"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsMINTColl
    {
        [DispId(1)]
        ulong Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In] ulong iNewVal);

        /// <summary>
        /// The get_ prefix is the method form of an indexed COM property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        ulong get_FindItem([In] ulong bszItem);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clear();

        [DispId(5)]
        ulong this[[In] ulong index] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void Sort();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7), EditorBrowsable(EditorBrowsableState.Never)]
        void GetArrayPtr([Out] IntPtr ppArr);

        /// <summary>
        /// The UINT members are 32-bit variants of the 64-bit Count, Add, FindItem and Item above.
        /// </summary>
        [DispId(10)]
        uint CountUINT { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void AddUINT([In] uint iNewVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        uint get_FindItemUINT([In] uint bszItem);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        uint get_ItemUINT([In] uint index);
    }

    [ComImport, Guid("ef713324-9d7f-4d02-969d-8d261a917753"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDSRefDataColl
    {
        [DispId(1)]
        ulong Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

        /// <summary>
        /// Each DSRefData is passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In] Melmedex.Common.Interop.idlDSLibrary.DSRefData iNewVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        ulong get_FindItem([In] Melmedex.Common.Interop.idlDSLibrary.DSRefData bszItem);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        Melmedex.Common.Interop.idlDSLibrary.DSRefData get_Item([In] ulong index);

        [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(6)]
        void Sort();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7), EditorBrowsable(EditorBrowsableState.Never)]
        void GetArrayPtr([Out] IntPtr ppArr);
    }
}
