/*
 * Declares the managed shapes of values exchanged through COM marshaling with a native mesh
 * interface. The enums are integer codes for attribute ids, metric and colouring kinds, node,
 * element, region and file types, and selection modes. The sequential structs carry node, element,
 * count, metric, property and box data across the boundary. No code runs here: each struct's field
 * order and field types fix its native layout, so both sides read the same bytes. Several enums
 * add alias names that reuse earlier numbers, and some ranges line up by number between enums.
 */
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSTopoServerI;
using Melmedex.Common.Interop.DMIStructures;
using Melmedex.Common.Interop.DMIDataModel;

#pragma warning disable 0108, 0114, 0162, 0219, 0414, 0436, 1591

namespace Melmedex.Common.Interop.HydraMesh
{
    /// <summary>
    /// Numbers run without gaps from 0 to 147. default(MeshAttributeIdEnum) is MESH_ATTR_UNKNOWN,
    /// and so is an _AttrId left unset in MeshAttributeInfo.
    /// </summary>
    public enum  MeshAttributeIdEnum 
    {
        MESH_ATTR_UNKNOWN  =  0, 
        MESH_ATTR_MESH_STATE  =  1, 
        MESH_ATTR_CENTROID_X  =  2, 
        MESH_ATTR_CENTROID_Y  =  3, 
        MESH_ATTR_CENTROID_Z  =  4, 
        MESH_ATTR_INERTIA_XX  =  5, 
        MESH_ATTR_INERTIA_YY  =  6, 
        MESH_ATTR_INERTIA_ZZ  =  7, 
        MESH_ATTR_INERTIA_XY  =  8, 
        MESH_ATTR_INERTIA_YZ  =  9, 
        MESH_ATTR_INERTIA_ZX  =  10, 
        MESH_ATTR_CENTROID_INERTIA_XX  =  11, 
        MESH_ATTR_CENTROID_INERTIA_YY  =  12, 
        MESH_ATTR_CENTROID_INERTIA_ZZ  =  13, 
        MESH_ATTR_CENTROID_INERTIA_XY  =  14, 
        MESH_ATTR_CENTROID_INERTIA_YZ  =  15, 
        MESH_ATTR_CENTROID_INERTIA_ZX  =  16, 
        /// <summary>
        /// Nine entries, 17 to 25, whose two-digit suffix runs 00 to 22 row by row, so suffix rc
        /// maps to 17 + 3r + c. For example, 12 gives 17 + 3 + 2 = 22 and 21 gives 17 + 6 + 1 = 24.
        /// </summary>
        MESH_ATTR_PRINCIPAL_AXIS_00  =  17, 
        MESH_ATTR_PRINCIPAL_AXIS_01  =  18, 
        MESH_ATTR_PRINCIPAL_AXIS_02  =  19, 
        MESH_ATTR_PRINCIPAL_AXIS_10  =  20, 
        MESH_ATTR_PRINCIPAL_AXIS_11  =  21, 
        MESH_ATTR_PRINCIPAL_AXIS_12  =  22, 
        MESH_ATTR_PRINCIPAL_AXIS_20  =  23, 
        MESH_ATTR_PRINCIPAL_AXIS_21  =  24, 
        MESH_ATTR_PRINCIPAL_AXIS_22  =  25, 
        MESH_ATTR_NODE_END_RELEASE  =  26, 
        MESH_ATTR_FORCE_GRAPHICS_REDRAW  =  27, 
        MESH_ATTR_SYMMETRY_FOLDER_MESH  =  28, 
        MESH_ATTR_MATCH_NODE_MAP  =  29, 
        MESH_ATTR_MATCH_NODE_MAP_RELATIONSHIP  =  30, 
        MESH_ATTR_OLD_MESH_ID  =  31, 
        MESH_ATTR_THIN_MODEL_MESH  =  32, 
        MESH_ATTR_SHELL_AVERAGE_THICKNESS  =  33, 
        MESH_ATTR_2D_MESH_FLIPPED  =  34, 
        MESH_ATTR_CONDENSE_IDS_ON_MIGRATION  =  35, 
        MESH_ATTR_NAME_MAP_ID  =  36, 
        MESH_ATTR_MESHING_RETRY  =  37, 
        MESH_ATTR_BODY_MESH_HAS_ONE_HEX_THRU_THICKNESS  =  38, 
        MESH_ATTR_GASKET_MESH  =  39, 
        MESH_ATTR_MIN_METRIC_ELEMENT_IDS  =  40, 
        MESH_ATTR_ICEMCFD_PART_NAME  =  41, 
        MESH_ATTR_BODY_MESH_NAME  =  42, 
        MESH_ATTR_CORRUPT_INDEPENDENT_MESH  =  43, 
        MESH_ATTR_CONTAINS_SOURCE_MESH_FOR_INFLATION  =  44, 
        MESH_ATTR_GO_CART_PARENT_MESH  =  45, 
        MESH_ATTR_GO_CART_CHILD_MESH  =  46, 
        MESH_ATTR_GO_CART_NODE_ID  =  47, 
        MESH_ATTR_BODY_MESH_EXTENT  =  48, 
        MESH_ATTR_BODY_MESH_BAD  =  49, 
        MESH_ATTR_EXTERNALLY_COMPUTED_ORTHOGONAL_QUALITY  =  50, 
        MESH_ATTR_PART_MESH_NAME  =  51, 
        MESH_ATTR_PRECOMP_ICEMCFD_QUALITY  =  52, 
        MESH_ATTR_MESH_OPERATIONS_PERFORMED  =  53, 
        MESH_ATTR_MESHING_ACTIVE  =  54, 
        MESH_ATTR_INFLATION_NODE  =  55, 
        MESH_ATTR_SCATTERED_ASSEMBLY_MESH_FLAG  =  56, 
        MESH_ATTR_FRACTURE_BASE_MESH  =  57, 
        MESH_ATTR_DIRECT_SCOPE_NODE_ID  =  58, 
        MESH_ATTR_NEED_GENERATE_EXT_FACE  =  59, 
        MESH_ATTR_PART_BASE_MESH  =  60, 
        MESH_ATTR_CONNECTED_BASE_MESH  =  61, 
        MESH_ATTR_PART_CONNECTED_MESH  =  62, 
        MESH_ATTR_CRACK_NORMAL_COMP_X  =  63, 
        MESH_ATTR_CRACK_NORMAL_COMP_Y  =  64, 
        MESH_ATTR_CRACK_NORMAL_COMP_Z  =  65, 
        MESH_ATTR_CRACK_TANGENT_IS_LCOMP_X  =  66, 
        MESH_ATTR_CRACK_TANGENT_IS_LCOMP_Y  =  67, 
        MESH_ATTR_CRACK_TANGENT_IS_LCOMP_Z  =  68, 
        MESH_ATTR_ADD_MISSING_FACE_DATA  =  69, 
        MESH_ATTR_MESH_METRIC__ELEMENT_VISIBILITY  =  70, 
        MESH_ATTR_SHOW_MESH_METRIC__ELEMENT_VISIBILITIES  =  71, 
        MESH_ATTR_MESH_METRIC_VISIBLE_COUNT  =  72, 
        /// <summary>
        /// Entries 73 to 82 track MetricTypeEnum 1 to 10 at a fixed offset of 72, so
        /// METRIC_TYPE_SKEWNESS (9) becomes 81 here. The offset stops at 82: 83 is
        /// MESH_ATTR_BEAM_LENGTH, not an edge length metric.
        /// </summary>
        MESH_ATTR_METRIC_ELEM_QUALITY  =  73, 
        MESH_ATTR_METRIC_ASPECT_RATIO  =  74, 
        MESH_ATTR_METRIC_JACOBIAN_RATIO  =  75, 
        MESH_ATTR_METRIC_JACOBIAN_RATIO_CORNER_NODES  =  76, 
        MESH_ATTR_METRIC_JACOBIAN_RATIO_GAUSS_POINTS  =  77, 
        MESH_ATTR_METRIC_WARPING_FACTOR  =  78, 
        MESH_ATTR_METRIC_PARALLEL_DEVIATION  =  79, 
        MESH_ATTR_METRIC_MAX_CORNER_ANGLE  =  80, 
        MESH_ATTR_METRIC_SKEWNESS  =  81, 
        MESH_ATTR_METRIC_ORTHO_ANGLE  =  82, 
        MESH_ATTR_BEAM_LENGTH  =  83, 
        MESH_ATTR_SURFACE_AREA  =  84, 
        MESH_ATTR_VOLUME_RATIO  =  85, 
        MESH_ATTR_VOLUME  =  86, 
        MESH_ATTR_NUM_SURFACE  =  87, 
        MESH_ATTR_SHAPE_METRIC  =  88, 
        MESH_ATTR_ELEMENT_VOLUME  =  89, 
        MESH_ATTR_METRIC_CHARACTERISTIC_LENGTH  =  90, 
        MESH_ATTR_MESH_METRIC_MIN  =  91, 
        MESH_ATTR_MESH_METRIC_MAX  =  92, 
        MESH_ATTR_MESH_METRIC_SUM  =  93, 
        MESH_ATTR_MESH_METRIC_TOTAL  =  94, 
        MESH_ATTR_MESH_METRIC_LENGTH  =  95, 
        MESH_ATTR_HEX8_METRIC  =  96, 
        MESH_ATTR_HEX20_METRIC  =  97, 
        MESH_ATTR_PYRAMID5_METRIC  =  98, 
        MESH_ATTR_PYRAMID13_METRIC  =  99, 
        MESH_ATTR_QUAD4_METRIC  =  100, 
        MESH_ATTR_QUAD8_METRIC  =  101, 
        MESH_ATTR_TET4_METRIC  =  102, 
        MESH_ATTR_TET10_METRIC  =  103, 
        MESH_ATTR_TRI3_METRIC  =  104, 
        MESH_ATTR_TRI6_METRIC  =  105, 
        MESH_ATTR_WEDGE6_METRIC  =  106, 
        MESH_ATTR_WEDGE15_METRIC  =  107, 
        MESH_ATTR_COLOR  =  108, 
        MESH_ATTR_SECONDARY_COLOR  =  109, 
        MESH_ATTR_MESH_VISIBILITY  =  110, 
        MESH_ATTR_ELEMENT_SHAPE_FOR_GRAPHICS  =  111, 
        MESH_ATTR_ELEMENT_DISPLAY_VALUE_FOR_GRAPHICS  =  112, 
        MESH_ATTR_ELEMENT_VISIBILITY_FOR_GRAPHICS  =  113, 
        MESH_ATTR_MA_MAX_ELEMID  =  114, 
        MESH_ATTR_MA_MAX_NODEID  =  115, 
        MESH_ATTR_SUPPRESSED_IND_MESH_NODE  =  116, 
        MESH_ATTR_GENERAL_AXIS_SYMMETRIC  =  117, 
        MESH_ATTR_TRACK_MESH_RENUMBER  =  118, 
        MESH_ATTR_LOCK_NODE_INTERVAL  =  119, 
        MESH_ATTR_LOCK_ELEM_INTERVAL  =  120, 
        MESH_ATTR_LOCK_MESH_DATA  =  121, 
        MESH_ATTR_AM_SUPPORT_DATA  =  122, 
        MESH_ATTR_MA_PARTMESH_TRANSFER_ID  =  123, 
        MESH_ATTR_MA_BODYMESH_TRANSFER_ID  =  124, 
        MESH_ATTR_ENGINEERING_MODEL_MESH  =  125, 
        MESH_ATTR_GENERAL_EXTRUDE_MESH  =  126, 
        MESH_ATTR_INDEPENDENT_SPOT_WELD  =  127, 
        MESH_ATTR_DEPENDENT_SPOT_WELD  =  128, 
        MESH_ATTR_WELD_ELEMENT_TYPE  =  129, 
        MESH_ATTR_SEAM_WELD  =  130, 
        MESH_ATTR_RELEASED_NODE_LIST  =  131, 
        MESH_ATTR_MESH_METRIC_SUMMARY  =  132, 
        MESH_ATTR_ACTIVE_MESH_METRIC_TYPE  =  133, 
        /// <summary>
        /// Entries 134 to 140 follow MetricTypeEnum 12 to 18 at an offset of 122, for example
        /// METRIC_TYPE_QUAD_WARP_ANGLE 18 + 122 = 140. MESH_ATTR_METRIC_EXPLICIT_CHAR_LENGTH (144)
        /// against METRIC_TYPE_EXPLICIT_CHAR_LENGTH (19) is an offset of 125, so no single formula
        /// converts between the two enums.
        /// </summary>
        MESH_ATTR_METRIC_EXPLICIT_ASPECT_RATIO  =  134, 
        MESH_ATTR_METRIC_EXPLICIT_TET_COLLAPSE  =  135, 
        MESH_ATTR_METRIC_TRI_ANGLE_MIN  =  136, 
        MESH_ATTR_METRIC_TRI_ANGLE_MAX  =  137, 
        MESH_ATTR_METRIC_QUAD_ANGLE_MIN  =  138, 
        MESH_ATTR_METRIC_QUAD_ANGLE_MAX  =  139, 
        MESH_ATTR_METRIC_QUAD_WARP_ANGLE  =  140, 
        MESH_ATTR_NORMAL_X  =  141, 
        MESH_ATTR_NORMAL_Y  =  142, 
        MESH_ATTR_NORMAL_Z  =  143, 
        MESH_ATTR_METRIC_EXPLICIT_CHAR_LENGTH  =  144, 
        MESH_ATTR_METRIC_MIN_EDGE_LENGTH  =  145, 
        MESH_ATTR_METRIC_MAX_EDGE_LENGTH  =  146, 
        MESH_ATTR_CUSTOM  =  147, 
    } // MeshAttributeIdEnum

    /// <summary>
    /// Sequential layout keeps the six fields in declared order, matching the native record field
    /// by field. Reordering or retyping any field shifts every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MeshAttributeInfo
    {
        public MeshAttributeIdEnum _AttrId;

        public MeshAttrTypeEnum _AttrType;

        /// double
        public double _DblVal;

        /// long
        public int _IntVal;

        /// BSTR->string
        [MarshalAs(UnmanagedType.BStr)]
        public string _StrVal;

        /// <summary>
        /// Marshaled as an IDispatch pointer, so an object placed here must expose IDispatch when
        /// the struct goes to native code. Null passes as a null pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.IDispatch)]
        public object _DispVal;
    } // MeshAttributeInfo

    /// <summary>
    /// Codes 1 to 11 equal MetricTypeEnum 1 to 11 member for member, with ELEM_QUALITY at 1 and
    /// MIN_EDGE_LENGTH at 11 in both, so a plain cast carries those across. At 12 they part:
    /// colouring has SURFACE_AREA, while metric has EXPLICIT_ASPECT_RATIO.
    /// </summary>
    public enum  MeshColoringEnum 
    {
        MESH_COLOR_DEFAULT  =  0, 
        MESH_COLOR_BY_ELEM_QUALITY  =  1, 
        MESH_COLOR_BY_ASPECT_RATIO  =  2, 
        MESH_COLOR_BY_JACOBIAN_RATIO  =  3, 
        MESH_COLOR_BY_JACOBIAN_RATIO_CORNER_NODES  =  4, 
        MESH_COLOR_BY_JACOBIAN_RATIO_GAUSS_POINTS  =  5, 
        MESH_COLOR_BY_WARPING_FACTOR  =  6, 
        MESH_COLOR_BY_PARALLEL_DEVIATION  =  7, 
        MESH_COLOR_BY_MAX_CORNER_ANGLE  =  8, 
        MESH_COLOR_BY_SKEWNESS  =  9, 
        MESH_COLOR_BY_ORTHO_ANGLE  =  10, 
        MESH_COLOR_BY_MIN_EDGE_LENGTH  =  11, 
        MESH_COLOR_BY_SURFACE_AREA  =  12, 
        MESH_COLOR_BY_VOLUME  =  13, 
        MESH_COLOR_BY_BEAM_LENGTH  =  14, 
        MESH_COLOR_BY_EDGE_CONNECTIVITY  =  15, 
        MESH_COLOR_BY_DYNA_ASPECT_RATIO  =  16, 
        MESH_COLOR_BY_DYNA_TET_COLLAPSE  =  17, 
        MESH_COLOR_BY_DYNA_TRI_MIN_ANGLE  =  18, 
        MESH_COLOR_BY_DYNA_TRI_MAX_ANGLE  =  19, 
        MESH_COLOR_BY_DYNA_QUAD_MIN_ANGLE  =  20, 
        MESH_COLOR_BY_DYNA_QUAD_MAX_ANGLE  =  21, 
        MESH_COLOR_BY_DYNA_WARP_ANGLE  =  22,
        // The mesh quality panel's spellings of the colourings above (appearance is the default colouring);
        // colouring by condition number is its own, after the last code.
        eAppearance = MESH_COLOR_DEFAULT,
        /// <summary>
        /// Each alias shares its number with the member it names. A switch therefore cannot have
        /// case labels for both names of one value, and ToString on such a value may return either
        /// spelling.
        /// </summary>
        eQuality = MESH_COLOR_BY_ELEM_QUALITY,
        eAspectRatio = MESH_COLOR_BY_ASPECT_RATIO,
        /// <summary>
        /// No alias is given for MESH_COLOR_BY_JACOBIAN_RATIO (3) or for codes 12 to 22, so those
        /// keep only their MESH_COLOR names.
        /// </summary>
        eJacobianRatioCornerNodes = MESH_COLOR_BY_JACOBIAN_RATIO_CORNER_NODES,
        eJacobianRatioGaussPoints = MESH_COLOR_BY_JACOBIAN_RATIO_GAUSS_POINTS,
        eWarpingFactor = MESH_COLOR_BY_WARPING_FACTOR,
        eParallelDeviation = MESH_COLOR_BY_PARALLEL_DEVIATION,
        eMaximumCornerAngle = MESH_COLOR_BY_MAX_CORNER_ANGLE,
        eSkewness = MESH_COLOR_BY_SKEWNESS,
        eOrthogonalQuality = MESH_COLOR_BY_ORTHO_ANGLE,
        eEdgeLength = MESH_COLOR_BY_MIN_EDGE_LENGTH,
        /// <summary>
        /// 23 here differs from MetricTypeEnum.eCondition_Number (22), so a cast between the two
        /// enums does not map condition number onto condition number. 23 cast to MetricTypeEnum
        /// names no member, and 22 cast to MeshColoringEnum is MESH_COLOR_BY_DYNA_WARP_ANGLE.
        /// </summary>
        eConditionNumber = 23
    } // MeshColoringEnum

    /// <summary>
    /// 0 is MESH_FILE_UNDEFINED, so a field or local that was never assigned reads as undefined
    /// rather than as a file format.
    /// </summary>
    public enum  MeshFileTypeEnum 
    {
        MESH_FILE_UNDEFINED  =  0, 
        MESH_FILE_TYPE_HYDRA  =  1, 
        MESH_FILE_TYPE_ACMO  =  2, 
        MESH_FILE_TYPE_NEUTRAL  =  3, 
        MESH_FILE_TYPE_ELEMENT_VIEWER  =  4, 
        MESH_FILE_TYPE_FLUENT  =  5, 
        MESH_FILE_TYPE_ICEM  =  6, 
        MESH_FILE_TYPE_EXT  =  7, 
        MESH_FILE_TYPE_PART_MGR  =  8, 
        // Saved to and read from a string stream rather than a file (the file name is not used); the next value.
        StringFile  =  9, 
    } // MeshFileTypeEnum

    /// <summary>
    /// No member has the value 1, so a 1 arriving from native code still casts but prints as "1".
    /// The default value 0 is MESH_DISPLAY_SUCCESS, so an unset state reads as success.
    /// </summary>
    public enum  MeshGraphicStateEnum 
    {
        MESH_DISPLAY_SUCCESS  =  0, 
        MESH_DISPLAY_PARTIAL  =  2, 
        MESH_DISPLAY_FAILED  =  3, 
        MESH_DISPLAY_IGNORED  =  4, 
    } // MeshGraphicStateEnum

    public enum  MeshGroupingEnum 
    {
        /// <summary>
        /// UNK is -1, below the 0 to 3 range of the named groupings, so default(MeshGroupingEnum)
        /// is MESH_GROUP_NONE, not unknown.
        /// </summary>
        MESH_GROUP_UNK  =  -1, 
        MESH_GROUP_NONE  =  0, 
        MESH_GROUP_CONNECTIVITY  =  1, 
        MESH_GROUP_BODY  =  2, 
        MESH_GROUP_FACE  =  3, 
    } // MeshGroupingEnum

    /// <summary>
    /// Five doubles then a 4-byte int make 44 bytes of fields. Sequential layout rounds this up to
    /// 48, so each element of an array keeps its doubles on 8-byte boundaries.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MeshMetricData
    {
        /// double
        public double _MaxMetric;

        /// double
        public double _MinMetric;

        /// double
        public double _Average;

        /// double
        public double _StdDev;

        /// double
        public double _Delta;

        /// long
        public int _IsMixed;
    } // MeshMetricData

    /// <summary>
    /// Holds the same numbers as MeshTypeEnum: -1 for unknown, then NODE 0, VOL 1, FACE 2, EDGE 3
    /// and AUX 4. A plain cast between the two enums keeps the matching name.
    /// </summary>
    public enum  MeshNSTypeEnum 
    {
        MESH_NS_TYPE_UNK  =  -1, 
        MESH_NS_TYPE_NODE  =  0, 
        MESH_NS_TYPE_VOL  =  1, 
        MESH_NS_TYPE_FACE  =  2, 
        MESH_NS_TYPE_EDGE  =  3, 
        MESH_NS_TYPE_AUX  =  4, 
    } // MeshNSTypeEnum

    /// <summary>
    /// In a 64-bit process the native record is 48 bytes: the double at 0, the int at 8, four bytes
    /// of padding, the BSTR pointer at 16 and the three inline doubles from 24. In a 32-bit process
    /// the pointer takes 4 bytes at 12 and the size is 40. _XYZVal must hold exactly three elements
    /// when marshaled, or marshaling fails with an ArgumentException.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MeshPropertyInfo
    {
        /// double
        public double _DblVal;

        /// int
        public int _IntVal;

        /// BSTR->string
        [MarshalAs(UnmanagedType.BStr)]
        public string _StrVal;

        /// double[3]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public double[] _XYZVal;
    } // MeshPropertyInfo

    /// <summary>
    /// No member has the value 3. The codes are plain values with no [Flags] attribute, and 5 and 6
    /// are not powers of two, so they do not combine as bits.
    /// </summary>
    public enum  MeshSelectionTypeEnum 
    {
        MESH_SEL_TYPE_UNDEFINED  =  0, 
        MESH_SEL_TYPE_CONNECTIVITY  =  1, 
        MESH_SEL_TYPE_NAMEDSELECTION  =  2, 
        MESH_SEL_TYPE_MESHMESH  =  4, 
        MESH_SEL_TYPE_MESHGROUP  =  5, 
        MESH_SEL_TYPE_VOLMESH  =  6, 
        MESH_SEL_TYPE_EXTFACETMESH  =  7, 
        MESH_SEL_TYPE_NODEMESH  =  8, 
        MESH_SEL_TYPE_EDGEMESH  =  9, 
        MESH_SEL_TYPE_FACEMESH  =  10, 
        MESH_SEL_TYPE_AUXMESH  =  11, 
        MESH_SEL_TYPE_ALLMESH  =  12, 
        MESH_SEL_TYPE_LOCATION  =  13, 
        MESH_SEL_TYPE_MESH_SELECTION_SET  =  14, 
    } // MeshSelectionTypeEnum

    /// <summary>
    /// Seven floats make a 28-byte record. Both three-element arrays are laid inline rather than as
    /// pointers, with _Radius at offset 24. Each array needs exactly three elements before
    /// marshaling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MeshSelectionInput
    {
        /// float[3]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public float[] _Coordinate;

        /// float[3]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
        public float[] _DirVector;

        /// float
        public float _Radius;
    } // MeshSelectionInput

    /// <summary>
    /// Contiguous codes 0 to 9, with 0 as the undefined default. Values cross marshaling as their
    /// underlying int, so added codes must keep the native numbering.
    /// </summary>
    public enum  MeshSourceTypeEnum 
    {
        MESH_SOURCE_TYPE_UNDEFINED  =  0, 
        MESH_SOURCE_TYPE_DSMESHER  =  1, 
        MESH_SOURCE_TYPE_TGLIB  =  2, 
        MESH_SOURCE_TYPE_BLOCKING  =  3, 
        MESH_SOURCE_TYPE_ACMO  =  4, 
        MESH_SOURCE_TYPE_EXT_MODEL  =  5, 
        MESH_SOURCE_TYPE_PMDB  =  6, 
        MESH_SOURCE_TYPE_EV  =  7, 
        MESH_SOURCE_TYPE_COPY  =  8, 
        MESH_SOURCE_TYPE_USER_DEFINED  =  9, 
    } // MeshSourceTypeEnum

    public enum  MeshTypeEnum 
    {
        MESH_TYPE_UNK  =  -1, 
        MESH_TYPE_NODE  =  0, 
        MESH_TYPE_VOL  =  1, 
        MESH_TYPE_FACE  =  2, 
        MESH_TYPE_EDGE  =  3, 
        MESH_TYPE_AUX  =  4, 
    } // MeshTypeEnum

    /// <summary>
    /// Four doubles, 32 bytes with no padding. These bytes match the first four fields of
    /// MeshMetricData one for one; that struct adds _Delta and _IsMixed and measures 48 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MetricSummary
    {
        /// double
        public double _MaxMetric;

        /// double
        public double _MinMetric;

        /// double
        public double _AvgMetric;

        /// double
        public double _StdDeviation;
    } // MetricSummary

    /// <summary>
    /// Canonical codes run 0 to 21 without gaps. The alias groups below reuse those numbers, so
    /// Enum.GetNames lists every spelling and a shared number has several names.
    /// </summary>
    public enum  MetricTypeEnum 
    {
        METRIC_TYPE_UNKNOWN  =  0, 
        METRIC_TYPE_ELEM_QUALITY  =  1, 
        METRIC_TYPE_ASPECT_RATIO  =  2, 
        METRIC_TYPE_JACOBIAN_RATIO  =  3, 
        METRIC_TYPE_JACOBIAN_RATIO_CORNER_NODES  =  4, 
        METRIC_TYPE_JACOBIAN_RATIO_GAUSS_POINTS  =  5, 
        METRIC_TYPE_WARPING_FACTOR  =  6, 
        METRIC_TYPE_PARALLEL_DEVIATION  =  7, 
        METRIC_TYPE_MAX_CORNER_ANGLE  =  8, 
        METRIC_TYPE_SKEWNESS  =  9, 
        METRIC_TYPE_ORTHO_ANGLE  =  10, 
        METRIC_TYPE_MIN_EDGE_LENGTH  =  11, 
        METRIC_TYPE_EXPLICIT_ASPECT_RATIO  =  12, 
        METRIC_TYPE_EXPLICIT_TET_COLLAPSE  =  13, 
        METRIC_TYPE_TRI_ANGLE_MIN  =  14, 
        METRIC_TYPE_TRI_ANGLE_MAX  =  15, 
        METRIC_TYPE_QUAD_ANGLE_MIN  =  16, 
        METRIC_TYPE_QUAD_ANGLE_MAX  =  17, 
        METRIC_TYPE_QUAD_WARP_ANGLE  =  18, 
        METRIC_TYPE_EXPLICIT_CHAR_LENGTH  =  19, 
        METRIC_TYPE_CHARACTERISTIC_LENGTH  =  20, 
        METRIC_TYPE_MAX_EDGE_LENGTH  =  21, 
        // The mesh quality legend's spellings of the metrics above.
        EquiQuality  =  METRIC_TYPE_ELEM_QUALITY, 
        AspectRatio  =  METRIC_TYPE_ASPECT_RATIO, 
        /// <summary>
        /// The legend group gives aliases only for codes 1 to 11. Codes 12 to 21 keep only their
        /// METRIC_TYPE names.
        /// </summary>
        Jacobian  =  METRIC_TYPE_JACOBIAN_RATIO, 
        JacobianCornerNodes  =  METRIC_TYPE_JACOBIAN_RATIO_CORNER_NODES, 
        JacobianForGaussLocations  =  METRIC_TYPE_JACOBIAN_RATIO_GAUSS_POINTS, 
        WarpingFactor  =  METRIC_TYPE_WARPING_FACTOR, 
        ParallelDev  =  METRIC_TYPE_PARALLEL_DEVIATION, 
        MaxAngle  =  METRIC_TYPE_MAX_CORNER_ANGLE, 
        Skew  =  METRIC_TYPE_SKEWNESS, 
        Orthogonal  =  METRIC_TYPE_ORTHO_ANGLE, 
        EdgeLength  =  METRIC_TYPE_MIN_EDGE_LENGTH, 
        // The mesh quality panel's spellings of the same metrics; the condition number is its own,
        // after the last code (as MeshColoringEnum.eConditionNumber is).
        MetricType_Unknown  =  METRIC_TYPE_UNKNOWN, 
        /// <summary>
        /// The panel group starts at 0 with MetricType_Unknown. Apart from the unknown code, it
        /// names the same numbers as the legend group, skipping 4 (handled at 422).
        /// </summary>
        eQuality  =  METRIC_TYPE_ELEM_QUALITY, 
        eAspect_Ratio  =  METRIC_TYPE_ASPECT_RATIO, 
        eJacobian_Ratio  =  METRIC_TYPE_JACOBIAN_RATIO, 
        /// <summary>
        /// METRIC_TYPE_JACOBIAN_RATIO_CORNER_NODES (4) has a legend alias, JacobianCornerNodes, but
        /// no panel alias. The panel group goes from eJacobian_Ratio (3) straight to this
        /// Gauss-point alias (5).
        /// </summary>
        eJacobian_Ratio_Gauss  =  METRIC_TYPE_JACOBIAN_RATIO_GAUSS_POINTS, 
        eWarping_Factor  =  METRIC_TYPE_WARPING_FACTOR, 
        eParallel_Deviation  =  METRIC_TYPE_PARALLEL_DEVIATION, 
        eMax_Angle  =  METRIC_TYPE_MAX_CORNER_ANGLE, 
        eSkewness  =  METRIC_TYPE_SKEWNESS, 
        eOrthogonal_Quality  =  METRIC_TYPE_ORTHO_ANGLE, 
        eMin_EdgeLength  =  METRIC_TYPE_MIN_EDGE_LENGTH, 
        /// <summary>
        /// 22 is one past METRIC_TYPE_MAX_EDGE_LENGTH (21) and matches no canonical code. A
        /// canonical metric later added at 22 would turn this into its alias.
        /// </summary>
        eCondition_Number  =  22, 
    } // MetricTypeEnum

    /// <summary>
    /// _NodeTypeBit is a 16-bit short. If it holds NodeTypeBitShift values, bit 15 is its sign bit,
    /// so a node with NODE_TYPE_BIT15_FLAG_NODE set reads as -32768. Masking the int-promoted
    /// value, as in (_NodeTypeBit &amp; 0x8000) != 0, still finds the bit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NodeInfo
    {
        public ulong _NodeId;

        /// double
        public double _CoordX;

        /// double
        public double _CoordY;

        /// double
        public double _CoordZ;

        /// short
        public short _NodeTypeBit;

        /// IAnsMINTColl*
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _AttElementList;

        /// IAnsDSRefDataColl*
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsDSRefDataColl _TopologyList;

        public int _IsTopologyReferences;
    } // NodeInfo

    /// <summary>
    /// Selector codes 0 to 7. The two aliases below reuse 2 and 0, so they cannot appear as
    /// separate case labels beside NODE_INFO_COORD and NODE_INFO_ALL.
    /// </summary>
    public enum  NodeInfoEnum 
    {
        NODE_INFO_ALL  =  0, 
        NODE_INFO_TYPE  =  1, 
        NODE_INFO_COORD  =  2, 
        NODE_INFO_TOPOLOGY  =  3, 
        NODE_INFO_ATTVOLELEM  =  4, 
        NODE_INFO_ATTFACEELEM  =  5, 
        NODE_INFO_ATTEDGEELEM  =  6, 
        NODE_INFO_COORD_TOPOLOGY  =  7, 
        // The V19 mesh API's spellings. ID: the id and the coordinates, which its MeshNode reads;
        // AnsNodeInfoElemNums: every attached element list (volume, face and edge) with the rest.
        ID  =  NODE_INFO_COORD, 
        AnsNodeInfoElemNums  =  NODE_INFO_ALL, 
    } // NodeInfoEnum

    /// <summary>
    /// Nine 8-byte counts in declared order, 72 bytes with no padding. A field added or moved here
    /// must be matched in the native record, or every later count is read from the wrong offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NodeMeshInfo
    {
        public ulong _NumNodes;

        public ulong _NumCornerNodes;

        public ulong _NumMidNodes;

        public ulong _NumBoundaryNodes;

        public ulong _NumSharedNodes;

        public ulong _NumMPNodes;

        public ulong _NumOrientationNodes;

        public ulong _NumInflationNodes;

        public ulong _NumMatchNodes;
    } // NodeMeshInfo

    /// <summary>
    /// Each member is a single bit whose position is the number in its name, so types combine with
    /// OR: a corner node on the boundary is 1 | 8 = 9. The enum has no [Flags] attribute, so
    /// ToString on 9 prints "9", and 0 means no bit is set.
    /// </summary>
    public enum  NodeTypeBitShift 
    {
        NODE_TYPE_BIT_UNDEFINED  =  0, 
        NODE_TYPE_BIT0_CORNER  =  1, 
        NODE_TYPE_BIT1_MID  =  2, 
        NODE_TYPE_BIT2_SHARED  =  4, 
        NODE_TYPE_BIT3_BOUNDARY  =  8, 
        NODE_TYPE_BIT4_ORIENTATION  =  16, 
        NODE_TYPE_BIT5_INFLATION  =  32, 
        NODE_TYPE_BIT6_MATCH_NODE  =  64, 
        NODE_TYPE_BIT7_AUX_ELEM_NODE  =  128, 
        NODE_TYPE_BIT8_HIDDEN_NODE  =  256, 
        /// <summary>
        /// 32768 is 1 &lt;&lt; 15 and does not fit a signed short. Converting the constant to short
        /// needs an unchecked cast and yields -32768.
        /// </summary>
        NODE_TYPE_BIT15_FLAG_NODE  =  32768, 
    } // NodeTypeBitShift

    /// <summary>
    /// These are plain sequential codes, not bits: NODE_TYPE_SHARED is 3 here but 4 in
    /// NodeTypeBitShift, so a value of one enum cannot be masked against the other. Codes from 100
    /// are numbered apart from the single kinds 1 to 9.
    /// </summary>
    public enum  NodeTypeEnum 
    {
        NODE_TYPE_UNDEFINED  =  0, 
        NODE_TYPE_CORNER  =  1, 
        NODE_TYPE_MID  =  2, 
        NODE_TYPE_SHARED  =  3, 
        NODE_TYPE_MP  =  4, 
        NODE_TYPE_BOUNDARY  =  5, 
        NODE_TYPE_ORIENTATION  =  6, 
        NODE_TYPE_INFLATION  =  7, 
        NODE_TYPE_MATCH  =  8, 
        NODE_TYPE_AUX_ELEM  =  9, 
        NODE_TYPE_ALL  =  100, 
        NODE_TYPE_HIDDEN  =  101, 
        NODE_TYPE_VISIBLE  =  102, 
        NODE_TYPE_CORNER_MID  =  103, 
        SYSTEM_NODES  =  NODE_TYPE_ALL, // the V19 mesh API's spelling: every node of the mesh
    } // NodeTypeEnum

    /// <summary>
    /// Nested structs are laid inline. A 24-byte PointData, three 24-byte VectorData and three
    /// doubles give 120 bytes, with the centre at 0, the axes at 24, 48 and 72, and the magnitudes
    /// from 96.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct OBBoxData
    {
        /// PointData
        public PointData _BoxCenter;

        /// VectorData
        public VectorData _XAxes;

        /// VectorData
        public VectorData _YAxes;

        /// VectorData
        public VectorData _ZAxes;

        /// double
        public double _XMag;

        /// double
        public double _YMag;

        /// double
        public double _ZMag;
    } // OBBoxData

    /// <summary>
    /// Same three-double, 24-byte layout as VectorData. They are separate types, so converting one
    /// to the other needs a field-by-field copy.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PointData
    {
        /// double
        public double _X;

        /// double
        public double _Y;

        /// double
        public double _Z;
    } // PointData

    /// <summary>
    /// Contiguous codes 0 to 23, with 0 as undefined. Enum values cross marshaling as their
    /// underlying int, so any added code must keep the native numbering.
    /// </summary>
    public enum  RegionTypeEnum 
    {
        REGION_TYPE_UNDEFINED  =  0, 
        REGION_TYPE_ASSEMBLY  =  1, 
        REGION_TYPE_PART  =  2, 
        REGION_TYPE_PRINCIPAL_SOLID  =  3, 
        REGION_TYPE_PRINCIPAL_SHEET  =  4, 
        REGION_TYPE_PRINCIPAL_WIRE  =  5, 
        REGION_TYPE_PRINCIPAL_USERDEF  =  6, 
        REGION_TYPE_FACE  =  7, 
        REGION_TYPE_EDGE  =  8, 
        REGION_TYPE_POINT  =  9, 
        REGION_TYPE_PRIME  =  10, 
        REGION_TYPE_USER_DEFINED  =  11, 
        REGION_TYPE_INDEPENDENT  =  12, 
        REGION_TYPE_INDEPENDENT_ASSEMBLY  =  13, 
        REGION_TYPE_PRINCIPAL_GENERAL  =  14, 
        REGION_TYPE_PRINCIPAL_SPH  =  15, 
        REGION_TYPE_SPH  =  16, 
        REGION_TYPE_SPOT_WELD  =  17, 
        REGION_TYPE_SEAM_WELD  =  18, 
        REGION_TYPE_RIGID_SEAM_WELD  =  19, 
        REGION_TYPE_EXTRUDE_PULL  =  20, 
        REGION_TYPE_REVOLVE_PULL  =  21, 
        REGION_TYPE_SURFACE_COATING  =  22, 
        REGION_TYPE_LINE_COATING  =  23, 
    } // RegionTypeEnum

    /// <summary>
    /// 0 is REL_OPR_EQUAL, so an unset operator field compares for equality. The ordered
    /// comparisons come as strict pairs (2, 3) and inclusive pairs (4, 5).
    /// </summary>
    public enum  RelationalOprEnum 
    {
        REL_OPR_EQUAL  =  0, 
        REL_OPR_NOT_EQUAL  =  1, 
        REL_OPR_LESS_THAN  =  2, 
        REL_OPR_GREATER_THAN  =  3, 
        REL_OPR_LESS_EQUAL  =  4, 
        REL_OPR_GREATER_EQUAL  =  5, 
    } // RelationalOprEnum

    [StructLayout(LayoutKind.Sequential)]
    public struct VectorData
    {
        /// double
        public double _X;

        /// double
        public double _Y;

        /// double
        public double _Z;
    } // VectorData

    /// <summary>
    /// Codes 1 to 9 name single element shapes, and the codes from 100 are numbered apart from
    /// them. A test of code &lt; 100 tells a single shape from those higher codes.
    /// </summary>
    public enum  VolElemTypeEnum 
    {
        VOL_ELEM_UNDEFINED  =  0, 
        VOL_ELEM_TET_4  =  1, 
        VOL_ELEM_TET_10  =  2, 
        VOL_ELEM_HEX_8  =  3, 
        VOL_ELEM_HEX_20  =  4, 
        VOL_ELEM_WEDGE_6  =  5, 
        VOL_ELEM_WEDGE_15  =  6, 
        VOL_ELEM_PYRAMID_5  =  7, 
        VOL_ELEM_PYRAMID_13  =  8, 
        VOL_ELEM_POLYHEDRA  =  9, 
        VOL_ELEM_ALL  =  100, 
        VOL_ELEM_TET  =  101, 
        VOL_ELEM_HEX  =  102, 
        VOL_ELEM_WEDGE  =  103, 
        VOL_ELEM_PYRAMID  =  104, 
        VOL_ELEM_LINEAR  =  105, 
        VOL_ELEM_HIGH_ORD  =  106, 
        SYSTEM_VOL_ELEMS  =  VOL_ELEM_ALL, // the V19 mesh API's spelling: every volume element of the mesh
    } // VolElemTypeEnum

    /// <summary>
    /// _ElementType and _HasSharedNode each marshal as a 4-byte int. The two IAnsMINTColl fields
    /// pass as COM interface pointers, with null passed as a null pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VolElementInfo
    {
        public ulong _ElemId;

        /// IAnsMINTColl*
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _IdList;

        /// DSRefData
        public Melmedex.Common.Interop.idlDSLibrary.DSRefData _TopologyId;

        /// VolElemTypeEnum
        public VolElemTypeEnum _ElementType;

        /// IAnsMINTColl*
        [MarshalAs(UnmanagedType.Interface)]
        public IAnsMINTColl _AttFaceIdList;

        public int _HasSharedNode;
    } // VolElementInfo

    /// <summary>
    /// Ten 8-byte counts, 80 bytes with no padding. Sequential layout ties each count's offset to
    /// its position, so the order must stay in step with the native record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VolumeMeshInfo
    {
        public ulong _NumElements;

        public ulong _NumPolyhedral;

        public ulong _NumTet10;

        public ulong _NumHex20;

        public ulong _NumWedge15;

        public ulong _NumPyramid13;

        public ulong _NumTet4;

        public ulong _NumHex8;

        public ulong _NumWedge6;

        public ulong _NumPyramid5;
    } // VolumeMeshInfo

    /// <summary>
    /// No member is 0, so default(YAxisOptionEnum) and any unset field hold 0, which names neither
    /// option. Set one explicitly before passing it on.
    /// </summary>
    public enum  YAxisOptionEnum 
    {
        YAXIS_OPT_PERCENT_VOL  =  1, 
        YAXIS_OPT_NUM_ELEMENTS  =  2, 
    } // YAxisOptionEnum
}
