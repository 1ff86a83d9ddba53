namespace Melmedex.Common.Interop.DSPartMgrTypes;

using System.Runtime.InteropServices;

/// <summary>
/// ByValArray with SizeConst=3 inlines three doubles in the struct; xyz must hold exactly three
/// elements, or marshalling fails or truncates.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
public struct AnsPlaneVector
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
    public double[] xyz;
}
/// <summary>
/// The values follow declaration order starting at 0, so inserting a member shifts every later
/// value on both sides of the interop boundary.
/// </summary>
public enum eAttributeType
{
    kAttributeType_Empty,
    kAttributeType_Double,
    kAttributeType_Integer,
    kAttributeType_String,
    kAttributeType_Boolean,
    kAttributeType_DoubleColl,
    kAttributeType_XML,
    kAttributeType_UINTColl,
    kAttributeType_BSTRColl,
}
/// <summary>
/// These are bit flags, and AllStates (7) is Active|Suppressed|Disabled; zero has no name.
/// </summary>
public enum eEntityState
{
    kEntityStateActive = 1,
    kEntityStateSuppressed = 2,
    kEntityStateDisabled = 4,
    kEntityStateAllStates = 7,
    psDisplay = 8,
    // The simulation labeler's save: the entities a simulation keeps; its own bit.
    Simulation = 16,
    // The component states CyroTra's component query (035) also tells: none known (no state bit), and
    // deleted, its own bit after Simulation.
    eEntityState_UNKNOWN = 0,
    eEntityState_DELETED = 32,
    // SyreNor's save of the layout only: its own bit after eEntityState_DELETED.
    OnlyLayoutRelated = 64,
    // The block modeler's save of the whole part manager (091 HexaBlocking): every entity state.
    esAll = kEntityStateAllStates,
}
public enum ePMAttributeType
{
    kpmAttriType_UNKNOWN,
    kpmAttriType_Generic,
    kpmAttriType_MATRL_PROP,
    kpmAttriType_COORD_SYS,
    kpmAttriType_COORD_SYS_SPHERICAL,
    kpmAttriType_COORD_SYS_CYLINDRICAL,
    kpmAttriType_CROSS_SEC,
    kpmAttriType_OFFSET,
    kpmAttriType_OFFSET_2,
    kpmAttriType_ALIGNMENT,
    kpmAttriType_ALIGNMENT_2,
    kpmAttriType_BODY_NAME,
    kpmAttriType_NAME_SEL_ABS,
    kpmAttriType_MOTION_XFORM,
    kpmAttriType_SHEET_THICK,
    kpmAttriType_SPOT_WELD,
    kpmAttriType_NON_TOPO_SPOT_WELD,
    kpmAttriType_VIRTUAL_FACE,
    kpmAttriType_VIRTUAL_EDGE,
    kpmAttriType_VIRTUAL_EDGE_SPLIT,
    kpmAttriType_VIRTUAL_FACE_SPLIT,
    kpmAttriType_VIRTUAL_HARD_VERTEX,
    kpmAttriType_VIRTUAL_FACE_DELETE,
    kpmAttriType_VIRTUAL_HARD_ENTITY_REMOVAL,
    kpmAttriType_ENCLOSURE,
    kpmAttriType_SYMMETRY,
    kpmAttriType_WORKPOINT,
    kpmAttriType_OLD_PART_NAME,
    kpmAttriType_EDA_MAT_ASSIGNED,
    kpmAttriType_LOAD_FORCE,
    kpmAttriType_PROBLEMATIC_FACE,
    kpmAttriType_BAFFLE,
    kpmAttriType_FACE_THICKNESS,
    kpmAttriType_VARIABLE_FACE_THICKNESS,
    kpmAttriType_DM_LABEL,
    kpmAttriType_DM_GEOMTAG,
    kpmAttriType_DM_MODEL_ID,
    kpmAttriType_COLOR_ABS,
    kpmAttriType_PARENT_ASSEMBLY,
    kpmAttriType_ENTITY_NAME,
    kpmAttriType_MODEL_DOCS,
    kpmAttriType_SLICE_PLANE,
    kpmAttriType_VARIABLE_THICKNESS,
    kpmAttriType_SURFACE_OFFSET,
    kpmAttriType_SHARED_TOPO,
    kpmAttriType_NAMED_SELECTION_COLOR_ABS,
    kpmAttriType_REFERENCE_POINT,
    kpmAttriType_REFERENCE_POINT_NAME,
    kpmAttriType_REFERENCE_POINT_TYPE,
    kpmAttriType_REFERENCE_POINT_XYZ,
    kpmAttriType_MA_FLAG,
    kpmAttriType_MA_SOURCE_IDENTIFIER,
    kpmAttriType_MA_SOURCE_TYPE,
    kpmAttriType_MA_CAD_SOURCE,
    kpmAttriType_MA_BODY_TRANSFER_ID,
    kpmAttriType_MA_PART_TRANSFER_ID,
    kpmAttriType_AXIAL_OFFSET,
    kpmAttriType_SHEET_THICK_ID,
    kpmAttriType_SHEET_THICK_OFFSET,
    kpmAttriType_LINE_MODELTYPE,
    kpmAttriType_CAD_SOURCES,
    kpmAttriType_BODY_DATATYPE,
    kpmAttriType_MATRL_NAME,
    kpmAttriType_MA_VERSION,
    kpmAttriType_LATTICE_DENSITY,
    kpmAttriType_MA_MIRROR_TRANSFORM_FLAG,
    kpmAttriType_GRANTA_MATRL_PROP,
    kpmAttriType_CAD_WELD_DEFN,
    kpmAttriType_BODY_SOURCE,
    // Attributes that carry one value of a plain type: a string, an integer, a double, a vector.
    ePMAttributeTypeCharStr,
    ePMAttributeTypeInt,
    ePMAttributeTypeScalarDbl,
    ePMAttributeTypeVector,
    /// <summary>
    /// The final member is a sentinel count that follows the last real attribute type, so new types
    /// must be added above it to keep its meaning.
    /// </summary>
    kpmAttri_PM_MAX_Attri,
    // Other names of the attribute types above.
    ePMAttributeTypeGeneric = kpmAttriType_Generic,
    ePMAttributeTypeMaterialProperty = kpmAttriType_MATRL_PROP,
    ePMAttributeTypeCrossSectionDefinition = kpmAttriType_CROSS_SEC,
    ePMAttributeTypeCrossSectionOffset = kpmAttriType_OFFSET,
    ePMAttributeTypeCrossSectionAlignment = kpmAttriType_ALIGNMENT,
    ePMAttributeTypeSheetThickness = kpmAttriType_SHEET_THICK,
    ePMAttributeTypeThicknessOffset = kpmAttriType_SHEET_THICK_OFFSET,
    ePMAttributeTypeSharedTopology = kpmAttriType_SHARED_TOPO,
    ePMAttributeTypeFaceThickness = kpmAttriType_FACE_THICKNESS,
    ePMAttributeTypeFluidEnclosure = kpmAttriType_ENCLOSURE,
    ePMAttributeTypeBaffleBodyFlag = kpmAttriType_BAFFLE,
    ePMAttributeTypeAxialOffsetFlag = kpmAttriType_AXIAL_OFFSET,
    ePMAttributeTypeLineModelType = kpmAttriType_LINE_MODELTYPE,
    ePMAttributeTypeSmartWeldString = kpmAttriType_CAD_WELD_DEFN,
    ePMAttributeTypePointAttribute = kpmAttriType_WORKPOINT,
}
public enum eParameterType
{
    kParameterType_Unknown,
    kParameterType_Integer,
    kParameterType_Length,
    kParameterType_Radius,
    kParameterType_Diameter,
    kParameterType_Angle,
    kParameterType_Distance,
    kParameterType_Offset,
    kParameterType_Thickness,
    REALNUMBER,
    INVALID_PARAMETER = kParameterType_Unknown,
    INTEGERNUMBER = kParameterType_Integer,
    PM_PT_INTEGER = kParameterType_Integer,
    LENGTH = kParameterType_Length,
    ANGLE = kParameterType_Angle,
    INPUT = kParameterType_Offset,
    eInt = kParameterType_Integer,
    eLength = kParameterType_Length,
    eAngle = kParameterType_Angle,
    eDimensionlessDouble = REALNUMBER,
    ePositiveLength = REALNUMBER + 1,
    eNonNegativeLength,
    eLengthVector,
    ePointCoordinate,
    eDesignPoint,
}
public enum eSurfaceOffsetType
{
    eSurfaceOffsetType_Middle,
    eSurfaceOffsetType_Top,
    eSurfaceOffsetType_Bottom,
    eSurfaceOffsetType_UserDefined,
}
public enum eWireBodyType
{
    eWireBody_Beam,
    eWireBody_Fluid,
    eWireBody_Pipe,
    eWireBody_Link,
    eWireBody_Spring,
    eWireBody_Cable,
    // The wire body kinds CyroTra's beam data (035) sends: no kind, round hollow and rectangular bars,
    // a pipe (eWireBody_Pipe), round hollow and solid cables; numbered after the kinds above.
    PM_WIRE_BODY_UNDEFINED = -1,
    PM_WIRE_BODY_PIPE = eWireBody_Pipe,
    PM_WIRE_BODY_BAR_ROUND_HOLLOW = 6,
    PM_WIRE_BODY_BAR_RECTANGULAR = 7,
    PM_WIRE_BODY_CABLE_ROUND_HOLLOW = 8,
    PM_WIRE_BODY_CABLE_ROUND_SOLID = 9,
    // The ship-structure line model types SyreNor gives beams (girth, weak and strong axis stiffeners, side wall,
    // base and link frames), numbered after the kinds above.
    eNGardingCS = 10,
    eSTiffener = 11,
    eNStiffener = 12,
    eRingFrameCS = 13,
    eBottomPanelCS = 14,
    eDeckPanelCS = 15,
}
