namespace Melmedex.Common.Interop.HydraMesh;

// enums

public enum AuxElemTypeEnum : int
{
    /// <summary>
    /// Zero means no type is set; the defined auxiliary types share their numbers with
    /// ElementTypeEnum (23 to 27).
    /// </summary>
    AUX_ELEM_UNDEFINED,
    AUX_ELEM_POINT = 23,
    AUX_ELEM_GENERAL = 24,
    AUX_ELEM_EMAG_LINE = 25,
    AUX_ELEM_EMAG_ARC = 26,
    AUX_ELEM_EMAG_CIRCLE = 27,
    /// <summary>
    /// Value 100 selects every auxiliary type in a query and is not the type of any single element.
    /// </summary>
    AUX_ELEM_ALL = 100,
}

/// <summary>
/// Selects which element categories a clear operation removes; zero removes them all.
/// </summary>
public enum ClearMeshEnum : int
{
    CLEAR_ALL,
    CLEAR_VOL_ELEM_ONLY = 1,
    CLEAR_FACE_ELEM_ONLY = 2,
    CLEAR_EDGE_ELEM_ONLY = 3,
    CLEAR_AUX_ELEM_ONLY = 4,
}

/// <summary>
/// Mesh display state; zero means the mesh is fully visible.
/// </summary>
public enum DisplayMeshStateEnum : int
{
    DISPLAY_STATE_MESH_VISIBLE,
    DISPLAY_STATE_MESH_HIDDEN = 1,
    DISPLAY_STATE_MESH_PARTIAL = 2,
    DISPLAY_STATE_MESH_PARTIAL_INT = 3,
}

/// <summary>
/// Values 19 to 22 match ElementTypeEnum; values of 100 and above are filter categories for
/// queries, not concrete element types.
/// </summary>
public enum EdgeElemTypeEnum : int
{
    EDGE_ELEM_UNDEFINED,
    EDGE_ELEM_LINE_2 = 19,
    EDGE_ELEM_LINE_3 = 20,
    EDGE_ELEM_BEAM_3 = 21,
    EDGE_ELEM_BEAM_4 = 22,
    EDGE_ELEM_ALL = 100,
    EDGE_ELEM_BOUNDARY = 102,
    EDGE_ELEM_ON_TOPOLOGY = 103,
    EDGE_ELEM_LINE = 104,
    EDGE_ELEM_BEAM = 105,
    EDGE_ELEM_LINEAR = 106,
    EDGE_ELEM_HIGH_ORD = 107,
    EDGE_ELEM_ALL_EXT = 108,
}

/// <summary>
/// Chooses which edge measure is computed: the length, the second length value, or the midpoint.
/// </summary>
public enum EdgePropertyEnum : int
{
    EDGE_PROP_LENGTH,
    EDGE_PROP_LENGTH2 = 1,
    EDGE_PROP_MID_POINT = 2,
}

/// <summary>
/// Selects how much of an element record is filled in; zero leaves it undefined and 1 requests all
/// of it.
/// </summary>
public enum ElementInfoEnum : int
{
    ELEM_INFO_UNDEFINED,
    ELEM_INFO_ALL = 1,
    ELEM_INFO_NODELIST = 2,
    ELEM_INFO_ATTELEMLIST = 3,
    ELEM_INFO_TYPE = 4,
    ELEM_INFO_NODELIST_TYPE = 5,
}

/// <summary>
/// Order of a mesh: linear, quadratic, or 3 when both are present.
/// </summary>
public enum ElementOrderEnum : int
{
    ELEM_ORD_UNDEFINED,
    ELEM_ORD_LINEAR = 1,
    ELEM_ORD_QUADRATIC = 2,
    ELEM_ORD_MIXED = 3,
}

/// <summary>
/// Master list of element types; the edge, face and auxiliary enums reuse these numbers for their
/// concrete types.
/// </summary>
public enum ElementTypeEnum : int
{
    ELEM_TYPE_UNDEFINED,
    ELEM_TYPE_TET_4 = 1,
    ELEM_TYPE_TET_10 = 2,
    ELEM_TYPE_HEX_8 = 3,
    ELEM_TYPE_HEX_20 = 4,
    ELEM_TYPE_WEDGE_6 = 5,
    ELEM_TYPE_WEDGE_15 = 6,
    ELEM_TYPE_PYRAMID_5 = 7,
    ELEM_TYPE_PYRAMID_13 = 8,
    ELEM_TYPE_POLYHEDRA = 9,
    ELEM_TYPE_TRI_3 = 10,
    ELEM_TYPE_TRI_6 = 11,
    ELEM_TYPE_QUAD_4 = 12,
    ELEM_TYPE_QUAD_8 = 13,
    ELEM_TYPE_PENTAGON_5 = 14,
    ELEM_TYPE_HEXAGON_6 = 15,
    ELEM_TYPE_HEPTAGON_7 = 16,
    ELEM_TYPE_OCTAGON_8 = 17,
    ELEM_TYPE_POLYGON = 18,
    ELEM_TYPE_LINE_2 = 19,
    ELEM_TYPE_LINE_3 = 20,
    ELEM_TYPE_BEAM_3 = 21,
    ELEM_TYPE_BEAM_4 = 22,
    ELEM_TYPE_POINT = 23,
    ELEM_TYPE_GENERAL = 24,
    ELEM_TYPE_EMAG_LINE = 25,
    ELEM_TYPE_EMAG_ARC = 26,
    ELEM_TYPE_EMAG_CIRCLE = 27,
    /// <summary>
    /// Value 28 is one past the last concrete type, so it can size a table indexed by type; 100 is
    /// the wildcard that selects all types.
    /// </summary>
    ELEM_TYPE_COUNT = 28,
    ELEM_TYPE_ALL = 100,
}

/// <summary>
/// Values 10 to 18 match ElementTypeEnum; values of 100 and above are face filter categories and
/// shell variants.
/// </summary>
public enum FaceElemTypeEnum : int
{
    FACE_ELEM_UNDEFINED,
    FACE_ELEM_TRI_3 = 10,
    FACE_ELEM_TRI_6 = 11,
    FACE_ELEM_QUAD_4 = 12,
    FACE_ELEM_QUAD_8 = 13,
    FACE_ELEM_PENTAGON_5 = 14,
    FACE_ELEM_HEXAGON_6 = 15,
    FACE_ELEM_HEPTAGON_7 = 16,
    FACE_ELEM_OCTAGON_8 = 17,
    FACE_ELEM_POLYGON = 18,
    FACE_ELEM_ALL = 100,
    FACE_ELEM_SHEET = 101,
    FACE_ELEM_INT_TO_VOL = 102,
    FACE_ELEM_EXT_TO_VOL = 103,
    FACE_ELEM_ALL_EXT = 104,
    FACE_ELEM_TRI = 105,
    FACE_ELEM_QUAD = 106,
    FACE_ELEM_LINEAR = 107,
    FACE_ELEM_HIGH_ORD = 108,
    FACE_ELEM_ATT_TO_VOL = 109,
    FACE_ELEM_TRI_SHELL_3 = 110,
    FACE_ELEM_TRI_SHELL_6 = 111,
    FACE_ELEM_QUAD_SHELL_4 = 112,
    FACE_ELEM_QUAD_SHELL_8 = 113,
    FACE_ELEM_NON_CONFORMAL = 114,
    FACE_ELEM_SHARED_INTF_REG = 115,
    FACE_ELEM_NOT_SHARED_INTF_REG = 116,
}

// structs

public struct AuxMeshInfo
{
    // A count of all the elements in the mesh (and still equals to accumulated sum of all elem type counts below)
    public ulong _NumElements;

    // Count of all POINT elements of Midpoint type in the model
    public ulong _NumPoint;

    // Count of all EMAG_LINE elements in the model
    public ulong _NumEmagLine;

    // Count of all EMAG_ARC elements in the model
    public ulong _NumEmagArc;

    // Count of all EMAG_CIRCLE elements in the model
    public ulong _NumEmagCircle;

    // Count of all GENERAL elements in the model
    public ulong _NumGeneral;
}

/// <summary>
/// Record for one auxiliary element, such as a point or an electromagnetic line, arc or circle.
/// </summary>
public struct AuxiliaryElementInfo
{
    // Element Id of a line element
    public ulong _ElemId;

    // Collection of Node Id which make up the line element (only one in case of points)
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _IdList;

    // Collection of number of Node Id per group (for internal use only)
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _NumIdPerGroup;

    // Indicate the line element elements type
    public AuxElemTypeEnum _ElementType;

    // Gives the reference topology of the element
    public DSRefData _TopologyId;

    // For internal use only
    public int _HasSharedNode;
}

/// <summary>
/// Record for one edge element, together with the face elements attached to it.
/// </summary>
public struct EdgeElementInfo
{
    // Edge element id
    public ulong _ElemId;

    // Collection of Node Id which make up the edge element
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _IdList;

    // Gives the reference topology of the element
    public DSRefData _TopologyId;

    // Indicate the edge element type
    public EdgeElemTypeEnum _ElementType;

    // If an edge element is part of a surface then _AttFaceIdList stores list of all the corresponding surface element Id as attached to the current element either 
    //side (internal/external)
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _AttFaceIdList;

    // For internal use only
    public int _HasSharedNode;
}

/// <summary>
/// Edge mesh statistics; _NumElements counts every edge element, across all edge types.
/// </summary>
public struct EdgeMeshInfo
{
    // All edge elements count
    public ulong _NumElements;

    // LINE_3 elements count
    public ulong _NumLine3;

    // LINE_2 elements count
    public ulong _NumLine2;

    // BEAM_3 elements count
    public ulong _NumBeam3;

    // BEAM_4 elements count
    public ulong _NumBeam4;
}

/// <summary>
/// Fixed-size element record for graphics; its inline arrays hold at most 10 nodes.
/// </summary>
public struct ElemInfoGraphics
{
    // Element Id
    public uint _NumId;

    /// <summary>
    /// Inline array of exactly 10 node ids; the element type decides how many of them are used, for
    /// example 4 for TET_4.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public uint[] _NodeIdList;

    // Vertices coordinates (x, y, z)
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
    public float[] _CoordList;

    /// <summary>
    /// The element type decides how many entries of _NodeIdList and _CoordList hold real data.
    /// </summary>
    public ElementTypeEnum _ElementType;

    // Define the Mesher attribute val. Mesher attribute is set by mesher for regions, geometries which identifies the region/geometry distinctly. Sector is given as "M.Sector". 
    public float _MeshAttrVal;
}

/// <summary>
/// Record for one face element, with the volume and edge elements attached to it.
/// </summary>
public struct FaceElementInfo
{
    // Face element id
    public ulong _ElemId;

    // Collection of Node Id which make up the surface element
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _IdList;

    // Gives the reference topology of the element
    public DSRefData _TopologyId;

    // Indicate the surface element type
    public FaceElemTypeEnum _ElementType;

    /// <summary>
    /// Inline array of exactly 2 entries, one for each side of the face; the marshaller requires
    /// the managed array to have this length.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public ulong[] _AttVolId;

    /// <summary>
    /// Ids of the edge elements attached to this face.
    /// </summary>
    [MarshalAs(UnmanagedType.Interface)]
    public IAnsMINTColl _AttEdgeIdList;

    // For internal use only
    public int _HasSharedNode;
}

/// <summary>
/// Face mesh statistics, broken down by face type.
/// </summary>
public struct FaceMeshInfo
{
    // All surface element count
    public ulong _NumElements;

    // TRI_6 element count
    public ulong _NumTri6;

    // TRI_SHELL_6 element count
    public ulong _NumTriShell6;

    // QUAD_8 element count
    public ulong _NumQuad8;

    // QUAD_SHELL_8 element count
    public ulong _NumQuadShell8;

    // TRI_3 element count
    public ulong _NumTri3;

    // TRI_SHELL_3 element count
    public ulong _NumTriShell3;

    // QUAD_4 element count
    public ulong _NumQuad4;

    // QUAD_SHELL_4 element count
    public ulong _NumQuadShell4;

    // PENTAGON_5 element count
    public ulong _NumPentagon;

    // HEXAGON_6 element count
    public ulong _NumHexagon;

    // HEPTAGON_7 element count
    public ulong _NumHeptagon;

    // OCTAGON_8 element count
    public ulong _NumOctagon;

    // POLYGON element count
    public ulong _NumPolygon;

    // NON CONFORMAL element count
    public ulong _NumNonConformalElements;
}

/// <summary>
/// A topology entity is identified by its Id and PartId together; the same Id can appear in
/// different parts.
/// </summary>
public struct FullRefId
{
    // Topology entity Id
    public uint _Id;

    // Part Id
    public uint _PartId;

    // Mesh reference type on "Assembly model" (NONE indicates same as model entity type, EXTERNAL indicates its not applicable because of contextual meshing)
    public DSRefType _RefType;
}

/// <summary>
/// Combines node, edge, face, volume and auxiliary statistics into one record; the field order has
/// to match the native layout.
/// </summary>
public struct HydraMeshInfo
{
    /// <summary>
    /// Field order must match the native struct layout, because sequential layout maps each field
    /// by position.
    /// </summary>
    public NodeMeshInfo _NodeMeshInfo;
    public EdgeMeshInfo _EdgeMeshInfo;
    public FaceMeshInfo _FaceMeshInfo;
    public VolumeMeshInfo _VolMeshInfo;
    public AuxMeshInfo _AuxMeshInfo;
}

// interfaces

// Collection of DSRefData objects.
[global::System.Runtime.InteropServices.GuidAttribute("ef713324-9d7f-4d02-969d-8d261a917753")]
[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface IAnsDSRefDataColl
{

    /// <summary>Returns the number of items in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    ulong Count { get; }

    /// <summary>Adds an item to this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    void Add([In] DSRefData iNewVal);

    /// <summary>Returns the position of the specified item in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    ulong get_FindItem([In] DSRefData bszItem);

    /// <summary>Removes all items in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    void Clear();

    /// <summary>Returns the item at the specified index.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    DSRefData get_Item([In] ulong index);

    /// <summary>Sorts the items in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    void Sort();
}

// Collection of 64-bit unsigned integer values.
[global::System.Runtime.InteropServices.GuidAttribute("f76d86d9-c55e-40d6-a505-c7c7f0915266")]
[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface IAnsMINTColl
{

    /// <summary>Returns the number of items in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    ulong Count { get; }

    /// <summary>Adds an item to this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    void Add([In] ulong iNewVal);

    /// <summary>Returns the position of the specified item in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    ulong get_FindItem([In] ulong bszItem);

    /// <summary>Removes all items in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    void Clear();

    /// <summary>Returns the item at the specified index.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    ulong get_Item([In] ulong index);

    /// <summary>Sorts the items in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    void Sort();
}

// Internal use only.
[global::System.Runtime.InteropServices.GuidAttribute("68568894-26c6-477b-8932-3ed9454b392f")]
[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface IAnsPointDataColl
{

    /// <summary>Returns the number of items in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    ulong Count { get; }

    /// <summary>Adds an item to this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    void Add([In] PointData iNewVal);

    /// <summary>Returns the position of the specified item in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    ulong get_FindItem([In] PointData bszItem);

    /// <summary>Removes all items in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    void Clear();

    /// <summary>Returns the item at the specified index.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    PointData get_Item([In] ulong index);

    /// <summary>Sorts the items in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    void Sort();

    /// <summary>Adds a point given by its x, y and z values.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(7)]
    void AddXYZ([In] double xVal, [In] double yVal, [In] double zVal);
}

// Base interface for element info collections.
[global::System.Runtime.InteropServices.GuidAttribute("9bfded5e-9598-41cc-a9f9-f572b7daa229")]
[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface IBaseInfoColl
{

    /// <summary>Returns the number of elements in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    ulong Count();

    /// <summary>Removes the element with the specified ID, if it exists.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    void Remove([In] ulong id);

    /// <summary>Removes all elements in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    void Clear();

    /// <summary>Resets a cursor to the first element in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    void IterReset();

    /// <summary>Advances a collection cursor to the next element in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    void IterNext();

    /// <summary>Determines whether a collection cursor is valid.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    void IsIterValid(out int isValid);

    /// <summary>Gets the sorted unique elements in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(7)]
    void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl idList);
}

// Base interface for mesh collections.
[global::System.Runtime.InteropServices.GuidAttribute("11ecaf09-5186-4782-8146-023aa743df42")]
[global::System.Runtime.InteropServices.ComImport]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface IBaseMeshColl
{

    /// <summary>Returns the number of mesh elements in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(1)]
    void Count(out uint iNumItems);

    /// <summary>Removes the element with the specified ID, if it exists.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(2)]
    void Remove([In] uint id);

    /// <summary>Removes all elements in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(3)]
    void Clear();

    /// <summary>Resets a cursor to the first element in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(4)]
    void IterReset();

    /// <summary>Advances a collection cursor to the next element in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(5)]
    void IterNext();

    /// <summary>Determines whether a collection cursor is valid.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(6)]
    void IsIterValid(out int isValid);

    /// <summary>Gets the mesh element IDs in this collection.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(7)]
    void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl idList);

    /// <summary>Determines whether the element with the specified ID is a mesh element in the model.</summary>
    [global::System.Runtime.InteropServices.DispIdAttribute(8)]
    void DoesIdExist([In] uint id, out int isExist);
}
