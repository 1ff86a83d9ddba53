namespace Melmedex.Common.Interop.agmTypes {
    using System;
    
    
    /// <remarks/>
    public enum ansParamRangeType {
        
        /// <remarks/>
        ANS_PARAM_NOTDEFINED,
        
        /// <remarks/>
        ANS_PARAM_INCLUSIVE,
        
        /// <remarks/>
        ANS_PARAM_EXCLUSIVE,
    }

    /// <remarks/>
    public enum ansParamStateType {
        
        /// <remarks/>
        ANS_PARAM_STATE_UNDEFINED,
        
        /// <remarks/>
        ANS_PARAM_STATE_OKAY,
        
        /// <remarks/>
        ANS_PARAM_STATE_MODIFIED,
        
        /// <remarks/>
        ANS_PARAM_STATE_NAME_ERROR,
        
        /// <remarks/>
        ANS_PARAM_STATE_VALUE_ERROR,
        
        /// <remarks/>
        ANS_PARAM_STATE_EXPRESSION_ERROR,
        
        /// <remarks/>
        ANS_PARAM_STATE_SUPPRESSED,
        
        /// <remarks/>
        ANS_PARAM_STATE_COMMENT,
        
        /// <remarks/>
        ANS_PARAM_STATE_READ_ONLY,
    }

    /// <remarks/>
    public enum ansParamType {
        
        /// <remarks/>
        ANS_PARAM_UNDEFINED,
        
        /// <remarks/>
        ANS_PARAM_LENGTH,
        
        /// <remarks/>
        ANS_PARAM_RADIUS,
        
        /// <remarks/>
        ANS_PARAM_DIAMETER,
        
        /// <remarks/>
        ANS_PARAM_OFFSET,
        
        /// <remarks/>
        ANS_PARAM_DISTANCE,
        
        /// <remarks/>
        ANS_PARAM_THICKNESS,
        
        /// <remarks/>
        ANS_PARAM_ANGLE,
        
        /// <remarks/>
        ANS_PARAM_INTEGER,
    }

    /// <remarks/>
    public enum ansParamUnitType {
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_UNDEFINED,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_LENGTH,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_ANGLE,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_NONE,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_AREA,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_VOLUME,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_MOMENT_OF_INERTIA,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_WARPING_FACTOR,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_BOOLEAN,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_STRING,
        
        /// <remarks/>
        ANS_PARAM_UNITTYPE_CAD,
    }

    /// <remarks/>
    public enum ansPatternType {
        
        /// <remarks/>
        ANS_PATTERN_LINEAR,
        
        /// <remarks/>
        ANS_PATTERN_CIRCULAR,

        /// <remarks/>
        ANS_PATTERN_RECTANGULAR
    }

    /// <remarks/>
    public enum ansPlaneSubtype {

        /// <summary>
        /// Implicitly 0 as the first member, so it is also the value of default(ansPlaneSubtype)
        /// and of any unassigned field of this type.
        /// </summary>
        ANS_OUTLINE_PLANE,
        
        /// <summary>
        /// Implicitly 1, one past ANS_OUTLINE_PLANE, so swapping these two lines would swap their
        /// numeric values.
        /// </summary>
        ANS_TANGENT_PLANE
    }

    /// <remarks/>
    public enum ansPrefsFeatureToSelMgr {
        
        /// <remarks/>
        dirFromFace_prefByFeatureVersion = 1,
        
        /// <remarks/>
        dirFromFace_toUse = 2,
    }

    /// <remarks/>
    public enum ansPrimitiveType {
        
        /// <remarks/>
        ANS_PRIMITIVE_UNKNOWN,
        
        /// <remarks/>
        ANS_PRIMITIVE_SPHERE,
        
        /// <remarks/>
        ANS_PRIMITIVE_BOX,
        
        /// <remarks/>
        ANS_PRIMITIVE_PARALLELEPIPED,
        
        /// <remarks/>
        ANS_PRIMITIVE_CYLINDER,
        
        /// <remarks/>
        ANS_PRIMITIVE_CONE,
        
        /// <remarks/>
        ANS_PRIMITIVE_PRISM,
        
        /// <remarks/>
        ANS_PRIMITIVE_PYRAMID,
        
        /// <remarks/>
        ANS_PRIMITIVE_BEND,
        
        /// <remarks/>
        ANS_PRIMITIVE_TORUS,
    }

    /// <remarks/>
    public struct ansProfileMatch {
        
        /// <remarks/>
        public int numPairs;
        
        /// <remarks/>
        public System.IntPtr pairedVert;
    }

    /// <remarks/>
    public enum ansProjectionOption {
        
        /// <remarks/>
        ANS_PROJECT_EDGE_ON_BODY,
        
        /// <remarks/>
        ANS_PROJECT_EDGE_ON_FACE,
        
        /// <remarks/>
        ANS_PROJECT_POINT_ON_FACE,
        
        /// <remarks/>
        ANS_PROJECT_POINT_ON_EDGE,
    }

    /// <remarks/>
    public enum ansReleaseState {
        
        /// <remarks/>
        ANS_RELEASED,
        
        /// <remarks/>
        ANS_BETA,
        
        /// <remarks/>
        ANS_ALPHA,
    }

    /// <remarks/>
    public enum ansRepairToolsErrorCodes {
        
        /// <remarks/>
        ANS_REPAIR_SUCCEED,
        
        /// <remarks/>
        ANS_REPAIR_FAILED,
        
        /// <remarks/>
        ANS_REPAIR_FACE_DELETE_FAILED,
        
        /// <remarks/>
        ANS_REPAIR_EDGE_CONNECT_FAILED,
        
        /// <remarks/>
        ANS_REPAIR_BODYSHOP_FAILED,
        
        /// <remarks/>
        ANS_REPAIR_FACE_MERGE_FAILED,
        
        /// <remarks/>
        ANS_REPAIR_VERTEX_CONNECT_FAILED,
        
        /// <remarks/>
        ANS_REPAIR_EDGE_DELETE_FAILED,
        
        /// <remarks/>
        ANS_REPAIR_EDGE_MERGE_FAILED,
    }

    /// <remarks/>
    public enum ansRepairToolsMethod {
        
        /// <remarks/>
        ANS_REPAIR_AUTOMATIC,
        
        /// <remarks/>
        ANS_REPAIR_DO_NOT,
        
        /// <remarks/>
        ANS_REPAIR_EDGE_CONNECT,
        
        /// <remarks/>
        ANS_REPAIR_VERTEX_CONNECT,
        
        /// <remarks/>
        ANS_REPAIR_EDGE_MERGE,
        
        /// <remarks/>
        ANS_REPAIR_FACE_MERGE,
        
        /// <remarks/>
        ANS_REPAIR_EDGE_DELETE,
        
        /// <remarks/>
        ANS_REPAIR_FACE_DELETE,
        
        /// <remarks/>
        ANS_REPAIR_PSB,
        
        /// <remarks/>
        ANS_REPAIR_SURF_PATCH,
        
        /// <remarks/>
        ANS_REPAIR_FILL_HOLE,
        
        /// <remarks/>
        ANS_REPAIR_BODY_DELETE,
    }

    /// <remarks/>
    public enum ansRepairToolsType {
        
        /// <remarks/>
        ANS_REPAIR_SLIVER,
        
        /// <remarks/>
        ANS_REPAIR_SPIKE,
        
        /// <remarks/>
        ANS_REPAIR_HOLE,
        
        /// <remarks/>
        ANS_REPAIR_SMALL_EDGE,
        
        /// <remarks/>
        ANS_REPAIR_SMALL_FACE,
        
        /// <remarks/>
        ANS_REPAIR_SEAM,
        
        /// <remarks/>
        ANS_REPAIR_SHARP_ANGLE,
        
        /// <remarks/>
        ANS_REPAIR_FILLET,
        
        /// <remarks/>
        ANS_REPAIR_HARD_EDGE,
        
        /// <remarks/>
        ANS_REPAIR_SMALL_BODY,
    }

    /// <remarks/>
    public enum ansRestrictType {
        
        /// <remarks/>
        BY_FEATURE,
        
        /// <remarks/>
        BY_NUMEDGES,
        
        /// <remarks/>
        BY_2DEDGE,
        
        /// <remarks/>
        BY_CAP,

        /// <remarks/>
        BY_BASE
    }

    /// <remarks/>
    public enum ansRollmarkManagementState {
        
        /// <remarks/>
        ROLLMARK_MGMT_NONE,
        
        /// <remarks/>
        ROLLMARK_MGMT_MINIMAL,
        
        /// <remarks/>
        ROLLMARK_MGMT_PARTIAL,
        
        /// <remarks/>
        ROLLMARK_MGMT_FULL,
    }

    /// <remarks/>
    public enum ansSTMethod {
        
        /// <remarks/>
        ANS_STMETHOD_SGB,
        
        /// <remarks/>
        ANS_STMETHOD_AAO,
        
        /// <remarks/>
        ANS_STMETHOD_SMP,
        
        /// <remarks/>
        ANS_STMETHOD_ITER,
    }

    /// <remarks/>
    public enum ansScaleType {
        
        /// <remarks/>
        ANS_SCALE_UNIFORM,
        
        /// <remarks/>
        ANS_SCALE_NON_UNIFORM,
    }

    /// <remarks/>
    public struct ansSelectionInfo {
        
        /// <remarks/>
        public ansSelectionType selType;
        
        /// <remarks/>
        public int vertexType;
        
        /// <remarks/>
        public int vertexIndex;
    }

    /// <remarks/>
    public enum ansSelectionType {
        
        /// <remarks/>
        ANS_UNDEFINED_SELECTION = -6,
        
        /// <remarks/>
        ANS_SPOT_PREVIEW_SELECTION = -5,
        
        /// <remarks/>
        ANS_POINT_SELECTION = -4,
        
        /// <remarks/>
        ANS_SPOT_SELECTION = -3,
        
        /// <remarks/>
        ANS_BODY_SELECTION = -2,
        
        /// <remarks/>
        ANS_FACE_SELECTION = -1,
        
        /// <remarks/>
        ANS_EDGE3D_SELECTION = 0,
        
        /// <remarks/>
        ANS_VERTEX_SELECTION = 1,
    }

    /// <remarks/>
    public enum ansSharedTopo {
        
        /// <remarks/>
        ANS_SHAREDTOPO_AUTO,
        
        /// <remarks/>
        ANS_SHAREDTOPO_EDGEJOINTS,
        
        /// <remarks/>
        ANS_SHAREDTOPO_IMPRINTS,
        
        /// <remarks/>
        ANS_SHAREDTOPO_NONE,
        
        /// <remarks/>
        ANS_SHAREDTOPO_DONE,
        
        /// <remarks/>
        ANS_SHAREDTOPO_FILL,
    }

    /// <remarks/>
    public enum ansShellPrimitiveType {
        
        /// <remarks/>
        ANS_SHELLPRIMITIVE_UNKNOWN,
        
        /// <remarks/>
        ANS_SHELLPRIMITIVE_TEND,
        
        /// <remarks/>
        ANS_SHELLPRIMITIVE_SEND,
        
        /// <remarks/>
        ANS_SHELLPRIMITIVE_EEND,
        
        /// <remarks/>
        ANS_SHELLPRIMITIVE_PEND,
        
        /// <remarks/>
        ANS_SHELLPRIMITIVE_CYSHELL,
        
        /// <remarks/>
        ANS_SHELLPRIMITIVE_COSHELL,
        
        /// <remarks/>
        ANS_SHELLPRIMITIVE_SPSHELL,
        
        /// <remarks/>
        ANS_SHELLPRIMITIVE_PICKING,
    }

    /// <remarks/>
    public enum ansShellSelectType {
        
        /// <remarks/>
        ANS_REMOVE_FACES,
        
        /// <remarks/>
        ANS_KEEP_FACES,

        /// <remarks/>
        ANS_BODIES_ONLY
    }

    /// <remarks/>
    public enum ansSingletonType {
        
        /// <remarks/>
        NO_SINGLETONS_WITH_PG,
        
        /// <remarks/>
        NO_SINGLETONS_WITHOUT_PG,
        
        /// <remarks/>
        ALLOW_SINGLETONS,
    }

    /// <remarks/>
    public enum ansSketchType {
        
        /// <remarks/>
        SKETCH_ENTITY_UNDEFINED_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_PREVIOUS_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_POINT2D_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_ONCURVE_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_CENTER_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_MIDPOINT_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_TANGENT_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_TANGENTEND_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_PERPENDICULAR_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_POINT_COORD_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_POINT_INC_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_LINE_COORD_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_LINE_INC_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_RECTANGLE_COORD_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_INTERSECTION_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_PROJECTION_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_VECTORED_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_POLAR_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_DELTA_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_KEYIN_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_HORIZONTAL_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_VERTICAL_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_DISTANCE_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_RADIUS_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_DIAMETER_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_MAJOR_RADIUS_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_MINOR_RADIUS_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_MAJOR_DIAMETER_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_MINOR_DIAMETER_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_ANGLE_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_PARALLEL_TYPE,
        
        /// <remarks/>
        SKETCH_ENTITY_SELECT_TYPE,
    }

    /// <remarks/>
    public enum ansSliceType {
        
        /// <remarks/>
        ANS_SLICE_BY_PLANE,
        
        /// <remarks/>
        ANS_SLICE_BY_FACE,
        
        /// <remarks/>
        ANS_SLICE_BY_SURFACE,
        
        /// <remarks/>
        ANS_SLICE_BY_EDGE,
        
        /// <remarks/>
        ANS_SLICE_BY_EDGE_LOOP,
    }

    /// <remarks/>
    public enum ansSmallEntityType {
        
        /// <remarks/>
        ANS_SMALL_ALL_EDGES,
        
        /// <remarks/>
        ANS_SMALL_MANIFOLD,
        
        /// <remarks/>
        ANS_SMALL_LAMINAR,

        /// <remarks/>
        ANS_SMALL_WIRE
    }

    /// <remarks/>
    public enum ansSolidExtExtent {
        
        /// <remarks/>
        ANS_SOLID_EXT_FIXED,
        
        /// <remarks/>
        ANS_SOLID_EXT_TONEXT,
        
        /// <remarks/>
        ANS_SOLID_EXT_TOFACES,

        /// <remarks/>
        ANS_SOLID_EXT_TOSURFACE
    }

    /// <remarks/>
    public enum ansSplitType {
        
        /// <remarks/>
        ANS_CURVE_AT_CURSOR,
        
        /// <remarks/>
        ANS_ALL_CURVES_AT_CURSOR,
        
        /// <remarks/>
        ANS_ALL_CURVES_AT_POINT,
        
        /// <remarks/>
        ANS_CURVE_AT_ALL_POINTS,
        
        /// <remarks/>
        ANS_EQUAL_SEGMENTS,
        
        /// <remarks/>
        ANS_MAKE_START_VERTEX,
    }

    /// <remarks/>
    public enum ansSupportedCAD {
        
        /// <remarks/>
        ANS_CAD_UNKNOWN,
        
        /// <remarks/>
        ANS_CAD_ACIS,
        
        /// <remarks/>
        ANS_CAD_AGDB,
        
        /// <remarks/>
        ANS_CAD_BLADEGEN,
        
        /// <remarks/>
        ANS_CAD_CATIAV4,
        
        /// <remarks/>
        ANS_CAD_CATIAV5,
        
        /// <remarks/>
        ANS_CAD_IGES,
        
        /// <remarks/>
        ANS_CAD_INVENTOR,
        
        /// <remarks/>
        ANS_CAD_MCNP,
        
        /// <remarks/>
        ANS_CAD_MDT,
        
        /// <remarks/>
        ANS_CAD_ONESPACE,
        
        /// <remarks/>
        ANS_CAD_PARASOLID,
        
        /// <remarks/>
        ANS_CAD_PROENGINEER,
        
        /// <remarks/>
        ANS_CAD_SOLIDEDGE,
        
        /// <remarks/>
        ANS_CAD_SOLIDWORKS,
        
        /// <remarks/>
        ANS_CAD_STEP,
        
        /// <remarks/>
        ANS_CAD_UNIGRAPHICS,
        
        /// <remarks/>
        ANS_CAD_XML,

        /// <remarks/>
        ANS_CAD_NATIVETEXT,

        /// <remarks/>
        ANS_CAD_OBLALIO,

        /// <remarks/>
        ANS_CAD_THINK3,

        /// <remarks/>
        ANS_CAD_AUTOCAD,

        /// <remarks/>
        ANS_CAD_GAMBIT,

        /// <remarks/>
        ANS_CAD_JTOPEN,

        /// <remarks/>
        ANS_CAD_PART_MGR,

        /// <remarks/>
        ANS_CAD_STL,

        /// <remarks/>
        ANS_CAD_TEAMCENTER,

        /// <remarks/>
        ANS_CAD_PRIREZA,

        /// <remarks/>
        ANS_CAD_CATIAV6,

        /// <remarks/>
        ANS_CAD_RHINO,

        /// <remarks/>
        ANS_CAD_SKETCHUP,

        /// <remarks/>
        ANS_CAD_REVIT,

        /// <remarks/>
        ANS_CAD_FUSION
    }

    /// <remarks/>
    public enum ansSurfFromFacesHealType {
        
        /// <remarks/>
        ANS_SURF_FROM_FACES_NO_HEAL,
        
        /// <remarks/>
        ANS_SURF_FROM_FACES_HEAL_INNER_LOOPS,
    }

    /// <remarks/>
    public enum ansSurfaceExtExtent {
        
        /// <remarks/>
        ANS_SURFACE_EXT_FIXED,
        
        /// <remarks/>
        ANS_SURFACE_EXT_TOFACES,
        
        /// <remarks/>
        ANS_SURFACE_EXT_TOSURFACE,
        
        /// <remarks/>
        ANS_SURFACE_EXT_TONEXT,
        
        /// <remarks/>
        ANS_SURFACE_EXT_AUTO,

        /// <remarks/>
        ANS_SURFACE_EXT_DO_NOT
    }

    /// <remarks/>
    public enum ansSurfaceExtType {
        
        /// <remarks/>
        ANS_SURFACE_EXT_NATURAL,
        
        /// <remarks/>
        ANS_SURFACE_EXT_VECTOR,
    }

    /// <remarks/>
    public enum ansSurfaceType {
        
        /// <remarks/>
        ANS_UNKNOWN_SURFACE,
        
        /// <remarks/>
        ANS_PLANE,
        
        /// <remarks/>
        ANS_CYLINDER,
        
        /// <remarks/>
        ANS_CONES,
        
        /// <remarks/>
        ANS_TORI,
        
        /// <remarks/>
        ANS_SPHERE,
        
        /// <remarks/>
        ANS_B_SURFACE,
        
        /// <remarks/>
        ANS_OFFSET,
        
        /// <remarks/>
        ANS_FOREIGN,
        
        /// <remarks/>
        ANS_BLEND,
        
        /// <remarks/>
        ANS_GENERATE,
        
        /// <remarks/>
        ANS_FACETED_SURFACE,
        
        /// <remarks/>
        ANS_NOGEOM_SURFACE,
        
        /// <remarks/>
        ANS_SWEPT_SURFACE,
        
        /// <remarks/>
        ANS_SPUN_SURFACE,
        
        /// <remarks/>
        ANS_UNDEFINED_SURFACE,
    }

    /// <remarks/>
    public enum ansSweepAlignment {
        
        /// <remarks/>
        GLOBAL_AXES,
        
        /// <remarks/>
        PATH_TANGENT,
    }

    /// <remarks/>
    public enum ansSweepTwistSpecification {
        
        /// <remarks/>
        ANS_SWEEP_NO_TWIST,
        
        /// <remarks/>
        ANS_SWEEP_TWIST_AS_TURNS,
        
        /// <remarks/>
        ANS_SWEEP_TWIST_AS_PITCH,
    }

    /// <remarks/>
    public enum ansSymmetryModel {
        
        /// <remarks/>
        ANS_SYMMETRY_PARTIAL_MODEL,
        
        /// <remarks/>
        ANS_SYMMETRY_FULL_MODEL,
    }

    /// <remarks/>
    public enum ansTangentType {
        
        /// <remarks/>
        ANS_TANGENTFREE,
        
        /// <remarks/>
        ANS_TANGENTPOINT,
        
        /// <remarks/>
        ANS_TANGENTEDGE,
        
        /// <remarks/>
        ANS_TANGENTANGLE,
    }

    /// <remarks/>
    public enum ansTargetsToSearch {
        
        /// <remarks/>
        ALL_BODIES,
        
        /// <remarks/>
        VISIBLE_BODIES,
        
        /// <remarks/>
        SELECTED_BODIES,

        /// <remarks/>
        SELECTED_FACES
    }

    /// <remarks/>
    public enum ansThicknessMode {
        
        /// <remarks/>
        ANS_THICKMODE_INHERITED,
        
        /// <remarks/>
        ANS_THICKMODE_USERDEFINED,
        
        /// <remarks/>
        ANS_THICKMODE_MIXED,
    }

    /// <remarks/>
    public enum ansToleranceType {
        
        /// <remarks/>
        ANS_TOLERANCE_NORMAL,
        
        /// <remarks/>
        ANS_TOLERANCE_LOOSE,
        
        /// <remarks/>
        ANS_TOLERANCE_USER_DEFINED,
    }

    /// <remarks/>
    public enum ansTopoRelation {
        
        /// <remarks/>
        ANS_LOWER_TOPOLOGY,
        
        /// <remarks/>
        ANS_UPPER_TOPOLOGY,
    }

    /// <remarks/>
    public enum ansTopoType {
        
        /// <remarks/>
        ANS_NOT_DEFINED = 0,
        
        /// <remarks/>
        ANS_NONDCM_POINT = 0x3E8,
        
        /// <remarks/>
        ANS_CTRL_POINT = 0x3E9,
        
        /// <remarks/>
        ANS_FIXED_POINT = 0x3EA,
        
        /// <remarks/>
        ANS_END_POINT = 0x3EB,
        
        /// <remarks/>
        ANS_FIT_POINT = 0x3EC,
        
        /// <remarks/>
        ANS_CENTER_POINT = 0x3ED,
        
        /// <remarks/>
        ANS_POINT = 0x3EE,
        
        /// <remarks/>
        ANS_AXIS_LINE = 0x3EF,
        
        /// <remarks/>
        ANS_FIXED_LINE = 0x3F0,
        
        /// <remarks/>
        ANS_LINE = 0x3F1,
        
        /// <remarks/>
        ANS_FIXED_CIRCLE = 0x3F2,
        
        /// <remarks/>
        ANS_CIRCLE = 0x3F3,
        
        /// <remarks/>
        ANS_FIXED_ELLIPSE = 0x3F4,
        
        /// <remarks/>
        ANS_ELLIPSE = 0x3F5,
        
        /// <remarks/>
        ANS_FIXED_NURBS2D = 0x3F6,
        
        /// <remarks/>
        ANS_NURBS2D = 0x3F7,
        
        /// <remarks/>
        ANS_EDGE = 0x3F8,
        
        /// <remarks/>
        ANS_EDGE_SET = 0x3F9,
        
        /// <remarks/>
        ANS_GEOM2D_NOLINE = 0x3FA,
        
        /// <remarks/>
        ANS_GEOM2D_NOSPLINE = 0x3FB,
        
        /// <remarks/>
        ANS_GEOM2D_NOFIXED = 0x3FC,
        
        /// <remarks/>
        ANS_GEOMETRY2D = 0x3FD,
        
        /// <remarks/>
        ANS_CURVE2D = 0x3FE,
        
        /// <remarks/>
        ANS_CURVE2D_NOFIXED = 0x3FF,
        
        /// <remarks/>
        ANS_ALL2D = 0x400,
        
        /// <remarks/>
        ANS_POINT_LINE = 0x401,
        
        /// <remarks/>
        ANS_POINT_CIRCLE = 0x402,
        
        /// <remarks/>
        ANS_POINT_LINE_CIRCLE = 0x403,
        
        /// <remarks/>
        ANS_LINE_ELLIPSE = 0x404,
        
        /// <remarks/>
        ANS_CIRCLE_ELLIPSE = 0x405,

        /// <remarks/>
        ANS_CONSTRAINT = 0x406,

        /// <remarks/>
        ANS_DIMENSION = 0x407,

        /// <remarks/>
        ANS_GRID = 0x408,

        /// <remarks/>
        ANS_HIDDEN_LINE = 0x409,

        /// <remarks/>
        ANS_LINE_CIRCLE = 0x40A,

        /// <remarks/>
        ANS_FEATURE = 0x7D0,
        
        /// <remarks/>
        ANS_FEATURE_PLANE = 0x7D1,

        /// <remarks/>
        ANS_FEATURE_SKETCH = 0x7D2,
        
        /// <remarks/>
        ANS_FEATURE_EXTRUDE = 0x7D3,
        
        /// <remarks/>
        ANS_FEATURE_REVOLVE = 0x7D4,
        
        /// <remarks/>
        ANS_FEATURE_BLEND = 0x7D5,
        
        /// <remarks/>
        ANS_FEATURE_FBLEND = 0x7D6,
        
        /// <remarks/>
        ANS_FEATURE_VBLEND = 0x7D7,
        
        /// <remarks/>
        ANS_FEATURE_CHAMFER = 0x7D8,
        
        /// <remarks/>
        ANS_FEATURE_SWEEP = 0x7D9,
        
        /// <remarks/>
        ANS_FEATURE_SKIN = 0x7DA,
        
        /// <remarks/>
        ANS_FEATURE_WIRE = 0x7DB,

        /// <remarks/>
        ANS_FEATURE_UNFREEZE = 0x7DC,

        /// <remarks/>
        ANS_FEATURE_FREEZE = 0x7DD,

        /// <remarks/>
        ANS_FEATURE_PART = 0x7DE,
        
        /// <remarks/>
        ANS_FEATURE_IMPORT = 0x7DF,
        
        /// <remarks/>
        ANS_FEATURE_ATTACH = 0x7E0,

        /// <remarks/>
        ANS_FEATURE_DELETE_FACES = 0x7E1,
        
        /// <remarks/>
        ANS_FEATURE_ROLLMARK = 0x7E2,
        
        /// <remarks/>
        ANS_FEATURE_SHELL = 0x7E3,
        
        /// <remarks/>
        ANS_FEATURE_SPOT = 0x7E4,
        
        /// <remarks/>
        ANS_FEATURE_SLICE = 0x7E5,
        
        /// <remarks/>
        ANS_FEATURE_BODYOP = 0x7E6,
        
        /// <remarks/>
        ANS_FEATURE_WIRETOOL = 0x7E7,
        
        /// <remarks/>
        ANS_FEATURE_LINEPT = 0x7E8,
        
        /// <remarks/>
        ANS_FEATURE_LINESK = 0x7E9,
        
        /// <remarks/>
        ANS_FEATURE_LINEED = 0x7EA,
        
        /// <remarks/>
        ANS_FEATURE_SELECTION_SET = 0x7EB,

        /// <remarks/>
        ANS_FEATURE_JOINT = 0x7EC,

        /// <remarks/>
        ANS_FEATURE_SURFACE_EXT = 0x7ED,

        /// <remarks/>
        ANS_FEATURE_SKETCH_INSTANCE = 0x7EE,
        
        /// <remarks/>
        ANS_FEATURE_ENCLOSURE = 0x7EF,

        /// <remarks/>
        ANS_FEATURE_SURFACE_PATCH = 0x7F0,
		
        /// <remarks/>
        ANS_FEATURE_SURF_SK = 0x7F1,
		
        /// <remarks/>
        ANS_FEATURE_MIDSURF = 0x7F2,
		
        /// <remarks/>
        ANS_FEATURE_FILL = 0x7F3,

        /// <remarks/>
        ANS_FEATURE_CURVE = 0x7F4,

        /// <remarks/>
        ANS_FEATURE_PATTERN = 0x7F5,

        /// <remarks/>
        ANS_FEATURE_WINDING = 0x7F6,

        /// <remarks/>
        ANS_FEATURE_SAMPLE = 0x7F7,

        /// <remarks/>
        ANS_FEATURE_IC_MANAGER = 0x7F8,

        /// <remarks/>
        ANS_FEATURE_IC_POSTMGR = 0x7F9,

        /// <remarks/>
        ANS_FEATURE_IC_PRE_MANAGER = 0x7FA,

        /// <remarks/>
        ANS_FEATURE_PRIMITIVE = 0x7FB,

        /// <remarks/>
        ANS_FEATURE_THIRDPARTY = 0x7FC,

        /// <remarks/>
        ANS_FEATURE_SYMMETRY = 0x7FD,

        /// <remarks/>
        ANS_FEATURE_SOLID_EXT = 0x7FE,

        /// <remarks/>
        ANS_FEATURE_SHELLPRIMITIVE = 0x7FF,

        /// <remarks/>
        ANS_FEATURE_BOOLEAN = 0x800,

        /// <remarks/>
        ANS_FEATURE_VERTEX_BLEND = 0x801,

        /// <remarks/>
        ANS_FEATURE_UNIVERSE = 0x802,

        /// <remarks/>
        ANS_FEATURE_LATTICE = 0x803,

        /// <remarks/>
        ANS_FEATURE_SKETCH_PROJECT = 0x804,

        /// <remarks/>
        ANS_FEATURE_FLIP = 0x805,

        /// <remarks/>
        ANS_FEATURE_CYCLIC_SYMMETRY = 0x806,

        /// <remarks/>
        ANS_FEATURE_MERGE = 0x807,

        /// <remarks/>
        ANS_FEATURE_CONNECT = 0x808,

        /// <remarks/>
        ANS_FEATURE_REPAIR = 0x809,

        /// <remarks/>
        ANS_FEATURE_ATTRIBUTE = 0x80A,

        /// <remarks/>
        ANS_FEATURE_FINALIZE = 0x80B,

        /// <remarks/>
        ANS_FEATURE_PROJECTION = 0x80C,

        /// <remarks/>
        ANS_FEATURE_DELETE_EDGES = 0x80D,

        /// <remarks/>
        ANS_FEATURE_ICESIMPLIFY = 0x80E,

        /// <remarks/>
        ANS_FEATURE_ICEFAN = 0x80F,

        /// <remarks/>
        ANS_FEATURE_ICEOPENING = 0x810,

        /// <remarks/>
        ANS_FEATURE_CONVERSION = 0x811,

        /// <remarks/>
        ANS_FEATURE_SURF_FROM_FACES = 0x812,

        /// <remarks/>
        ANS_FEATURE_FACE_SPLIT = 0x813,

        /// <remarks/>
        ANS_FEATURE_ICEGRILLE = 0x814,

        /// <remarks/>
        ANS_FEATURE_SHAFT = 0x815,

        /// <remarks/>
        ANS_FEATURE_FEATURE_GROUP = 0x816,

        /// <remarks/>
        ANS_FEATURE_ICEENCLOSURE = 0x817,

        /// <remarks/>
        ANS_FEATURE_WELD = 0x818,

        /// <remarks/>
        ANS_FEATURE_DETACH = 0x819,

        /// <remarks/>
        ANS_EDGE3D = 0xBB8,
        
        /// <remarks/>
        ANS_FACE = 0xBB9,
        
        /// <remarks/>
        ANS_GEOMETRY3D = 0xBBA,
        
        /// <remarks/>
        ANS_BODY = 0xBBB,
        
        /// <remarks/>
        ANS_SPOT = 0xBBC,
        
        /// <remarks/>
        ANS_VERTEX = 0xBBD,
        
        /// <remarks/>
        ANS_EDGE3D_WIRE = 0xBBE,
        
        /// <remarks/>
        ANS_FLOOD = 0xBBF,
        
        /// <remarks/>
        ANS_ADJACENT = 0xBC0,
        
        /// <remarks/>
        ANS_REGION = 0xBC1,
        
        /// <remarks/>
        ANS_LINE_BODY = 0xBC2,
        
        /// <remarks/>
        ANS_SURFACE_BODY = 0xBC3,
        
        /// <remarks/>
        ANS_ATTRIB_SELSET = 0xBC4,

        /// <remarks/>
        ANS_FEATURE_SURFACE_EXT_GROUPS = 0xBC5,
        
        /// <remarks/>
        ANS_GROUP = 0xBC6,

        /// <remarks/>
        ANS_SPOT_PREVIEW = 0xBC7,

        /// <remarks/>
        ANS_NS_GROUP = 0xBC8,

        /// <remarks/>
        ANS_CIRCLE_ELLIPSE_ALL = 0xBC9,

        /// <remarks/>
        ANS_SELECT_MARKER3D = 0xFA0,
        
        /// <remarks/>
        ANS_LOOP_SELECTION = 0xFA1,
        
        /// <remarks/>
        ANS_NEXT_LOOP_SELECTION = 0xFA2,
        
        /// <remarks/>
        ANS_CONTINUE_TANGENT_SELECTION = 0xFA3,
        
        /// <remarks/>
        ANS_CNSMGR = 0x1388,
        
        /// <remarks/>
        ANS_FEATMGR = 0x1389,
    }

    /// <remarks/>
    public enum ansTransType {
        
        /// <remarks/>
        ANS_LINEAR,
        
        /// <remarks/>
        ANS_SMOOTH,
    }

    /// <remarks/>
    public enum ansTreeviewUpdate {
        
        /// <remarks/>
        ANS_TREE_REBUILD,
        
        /// <remarks/>
        ANS_TREE_LOCK,
        
        /// <remarks/>
        ANS_TREE_UNLOCK,
        
        /// <remarks/>
        ANS_TREE_ADD,
        
        /// <remarks/>
        ANS_TREE_REMOVE,

        /// <remarks/>
        ANS_TREE_FULL_REFRESH,
        
        /// <remarks/>
        ANS_TREE_BODY_REFRESH,
        
        /// <remarks/>
        ANS_TREE_MROOT_REFRESH,
        
        /// <remarks/>
        ANS_TREE_UROOT_REFRESH,
        
        /// <remarks/>
        ANS_TREE_ST_ON,
        
        /// <remarks/>
        ANS_TREE_ST_OFF,

        /// <remarks/>
        ANS_TREE_ADD_END,
    }

    /// <remarks/>
    public enum ansUndoRecordTypes {
        
        /// <remarks/>
        kAnsNull,
        
        /// <remarks/>
        kAnsUndoHeaderMarker,
        
        /// <remarks/>
        kAnsCreateSketch,
        
        /// <remarks/>
        kAnsDeleteSketch,
        
        /// <remarks/>
        kAnsCreatePoint,
        
        /// <remarks/>
        kAnsDeletePoint,
        
        /// <remarks/>
        kAnsModifyPoint,
        
        /// <remarks/>
        kAnsCreateLine,
        
        /// <remarks/>
        kAnsDeleteLine,
        
        /// <remarks/>
        kAnsCreateCircle,
        
        /// <remarks/>
        kAnsChangeCircleToArc,
        
        /// <remarks/>
        kAnsChangeArcToCircle,
        
        /// <remarks/>
        kAnsDeleteCircle,
        
        /// <remarks/>
        kAnsModifyCircle,
        
        /// <remarks/>
        kAnsCreateEllipse,
        
        /// <remarks/>
        kAnsChangeEllipseToEArc,
        
        /// <remarks/>
        kAnsChangeEArcToEllipse,
        
        /// <remarks/>
        kAnsDeleteEllipse,
        
        /// <remarks/>
        kAnsModifyEllipse,
        
        /// <remarks/>
        kAnsCreateNurbs2d,
        
        /// <remarks/>
        kAnsDeleteNurbs2d,
        
        /// <remarks/>
        kAnsModifyNurbs2dFitPt,
        
        /// <remarks/>
        kAnsModifyNurbs2dCtrlPt,
        
        /// <remarks/>
        kAnsModifyNurbs2dParams,
        
        /// <remarks/>
        kAnsModifyNurbs2dFlexibility,
        
        /// <remarks/>
        kAnsReplaceNurbs2dCtrlPtArray,
        
        /// <remarks/>
        kAnsUpdateNurbs2dGnode,
        
        /// <remarks/>
        kAnsCreateEndpointConstraint,
        
        /// <remarks/>
        kAnsDeleteEndpointConstraint,
        
        /// <remarks/>
        kAnsCreateCenterConstraint,
        
        /// <remarks/>
        kAnsDeleteCenterConstraint,
        
        /// <remarks/>
        kAnsCreateFixedBndryConstraint,
        
        /// <remarks/>
        kAnsDeleteFixedBndryConstraint,
        
        /// <remarks/>
        kAnsCreateFixedConstraint,
        
        /// <remarks/>
        kAnsDeleteFixedConstraint,
        
        /// <remarks/>
        kAnsCreateHorizontalConstraint,
        
        /// <remarks/>
        kAnsDeleteHorizontalConstraint,
        
        /// <remarks/>
        kAnsCreateVerticalConstraint,
        
        /// <remarks/>
        kAnsDeleteVerticalConstraint,
        
        /// <remarks/>
        kAnsCreatePerpendicularConstraint,
        
        /// <remarks/>
        kAnsDeletePerpendicularConstraint,
        
        /// <remarks/>
        kAnsCreateTangentConstraint,
        
        /// <remarks/>
        kAnsDeleteTangentConstraint,
        
        /// <remarks/>
        kAnsCreateCoincidentConstraint,
        
        /// <remarks/>
        kAnsDeleteCoincidentConstraint,
        
        /// <remarks/>
        kAnsCreateMidpointConstraint,
        
        /// <remarks/>
        kAnsDeleteMidpointConstraint,
        
        /// <remarks/>
        kAnsCreateSymmetryConstraint,
        
        /// <remarks/>
        kAnsDeleteSymmetryConstraint,
        
        /// <remarks/>
        kAnsCreateParallelConstraint,
        
        /// <remarks/>
        kAnsDeleteParallelConstraint,
        
        /// <remarks/>
        kAnsCreateConcentricConstraint,
        
        /// <remarks/>
        kAnsDeleteConcentricConstraint,
        
        /// <remarks/>
        kAnsCreateEqualRadiusConstraint,
        
        /// <remarks/>
        kAnsDeleteEqualRadiusConstraint,
        
        /// <remarks/>
        kAnsCreateEqualLengthConstraint,
        
        /// <remarks/>
        kAnsDeleteEqualLengthConstraint,
        
        /// <remarks/>
        kAnsCreateEqualDistanceConstraint,
        
        /// <remarks/>
        kAnsDeleteEqualDistanceConstraint,

        /// <remarks/>
        kAnsCreatePatternConstraint,

        /// <remarks/>
        kAnsDeletePatternConstraint,

        /// <remarks/>
        kAnsCreateDimHorizontalConstraint,
        
        /// <remarks/>
        kAnsDeleteDimHorizontalConstraint,
        
        /// <remarks/>
        kAnsCreateDimVerticalConstraint,
        
        /// <remarks/>
        kAnsDeleteDimVerticalConstraint,
        
        /// <remarks/>
        kAnsCreateDimDistanceConstraint,
        
        /// <remarks/>
        kAnsDeleteDimDistanceConstraint,
        
        /// <remarks/>
        kAnsCreateDimRadiusConstraint,
        
        /// <remarks/>
        kAnsDeleteDimRadiusConstraint,
        
        /// <remarks/>
        kAnsCreateDimDiameterConstraint,
        
        /// <remarks/>
        kAnsDeleteDimDiameterConstraint,
        
        /// <remarks/>
        kAnsCreateDimAngleConstraint,
        
        /// <remarks/>
        kAnsDeleteDimAngleConstraint,
        
        /// <remarks/>
        kAnsCreateDimValueConstraint,
        
        /// <remarks/>
        kAnsDeleteDimValueConstraint,
        
        /// <remarks/>
        kAnsCreateSingleEdgeConstraint,
        
        /// <remarks/>
        kAnsCreateSingleEdgeConstraintForCreate,
        
        /// <remarks/>
        kAnsCreateSingleEdgeConstraintForDelete,
        
        /// <remarks/>
        kAnsCreateTwoEdgeConstraint,
        
        /// <remarks/>
        kAnsCreateTwoEdgeConstraintForCreate,
        
        /// <remarks/>
        kAnsCreateTwoEdgeConstraintForDelete,
        
        /// <remarks/>
        kAnsModifyConstraintHelp,
        
        /// <remarks/>
        kAnsModifyConstraintTransform,
        
        /// <remarks/>
        kAnsModifyDimension,
        
        /// <remarks/>
        kAnsModifyDimensionLocation,
        
        /// <remarks/>
        kAnsModifyDimensionHelp,
        
        /// <remarks/>
        kAnsModifyDimensionTransform,
        
        /// <remarks/>
        kAnsEdgeEndPointSwap,
        
        /// <remarks/>
        kAnsSwapConstraintTwoEdges,
        
        /// <remarks/>
        kAnsParentSwap,
        
        /// <remarks/>
        kAnsDimPosUpdateLock,
        
        /// <remarks/>
        kAnsModifyConstraintHelpParams,
        
        /// <remarks/>
        kAnsUndoSectionHeaderMarker,
    }

    /// <remarks/>
    public enum ansUnitType {
        
        /// <remarks/>
        ANS_UNIT_KILOMETER,
        
        /// <remarks/>
        ANS_UNIT_METER,
        
        /// <remarks/>
        ANS_UNIT_DECIMETER,
        
        /// <remarks/>
        ANS_UNIT_CENTIMETER,
        
        /// <remarks/>
        ANS_UNIT_MILLIMETER,
        
        /// <remarks/>
        ANS_UNIT_MILE,
        
        /// <remarks/>
        ANS_UNIT_INCH,
        
        /// <remarks/>
        ANS_UNIT_FOOT,
        
        /// <remarks/>
        ANS_UNIT_YARD,

        /// <remarks/>
        ANS_UNIT_MICRON,

        /// <remarks/>
        ANS_UNIT_NANOMETER,

        /// <remarks/>
        ANS_UNIT_DEGREE = 0,
        
        /// <remarks/>
        ANS_UNIT_RADIAN = 1,
    }

    /// <remarks/>
    public enum ansWeldEdgeSplitDef {
        
        /// <remarks/>
        ANS_WELD_EDGE_SPLIT_BY_NONE,
        
        /// <remarks/>
        ANS_WELD_EDGE_SPLIT_BY_LOCATION,
        
        /// <remarks/>
        ANS_WELD_EDGE_SPLIT_BY_FRACTION,
        
        /// <remarks/>
        ANS_WELD_EDGE_SPLIT_BY_EXACT,
    }

    /// <remarks/>
    public enum ansWeldExtent {
        
        /// <remarks/>
        ANS_WELD_TOFACES,
        
        /// <remarks/>
        ANS_WELD_TOSURFACE,
        
        /// <remarks/>
        ANS_WELD_TONEXT,
        
        /// <remarks/>
        ANS_WELD_AUTO,

        /// <remarks/>
        ANS_WELD_DO_NOT
    }

    /// <remarks/>
    public enum ansWeldStyle {
        
        /// <remarks/>
        ANS_WELD_CONTINUOUS,
        
        /// <remarks/>
        ANS_WELD_SKIP,
    }

    /// <remarks/>
    public enum ansWeldThicknessStyle {
        
        /// <remarks/>
        ANS_WELD_THICKNESS_INHERITED,
        
        /// <remarks/>
        ANS_WELD_THICKNESS_DEFINED,
    }

    /// <remarks/>
    public enum ansWeldType {
        
        /// <remarks/>
        ANS_WELDTYPE_AUTOMATIC,
        
        /// <remarks/>
        ANS_WELDTYPE_NATURAL,
        
        /// <remarks/>
        ANS_WELDTYPE_PROJECTION,
    }

    /// <remarks/>
    public enum ansWireAlignType {
        
        /// <remarks/>
        ANS_ALIGN_SELECT,
        
        /// <remarks/>
        ANS_ALIGN_VECTOR,
    }

    /// <remarks/>
    public enum ansWireToolDefType {
        
        /// <remarks/>
        ANS_WIRETOOL_FRACTION,
        
        /// <remarks/>
        ANS_WIRETOOL_DELTA,
        
        /// <remarks/>
        ANS_WIRETOOL_PIECES,
        
        /// <remarks/>
        ANS_WIRETOOL_LOCATION,
    }
}
