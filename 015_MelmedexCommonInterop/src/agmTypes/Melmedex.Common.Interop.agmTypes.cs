/*
 * Declares int-backed enumerations, plain structs and one COM interface that mirror types of a
 * native library for interop. Every enum member has an explicit value, so each member's number,
 * not its position, is what crosses the boundary. Several enums start at 1 or use negative or
 * gapped values, and some use powers of two that can be combined. The structs rely on C#'s default
 * sequential layout, so field order and types fix their native memory shape. The interface's two
 * methods take many of these types as by-value parameters in a fixed order bound to its vtable.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// UNDEFINED is -1, so default(BodyExportMethods) is 0, which is ONE_TO_ONE, and an unset field
    /// reads as that rather than as undefined.
    /// </summary>
    public enum BodyExportMethods : int
    {
        ANS_DS2PS_BODY_EXPORTED_UNDEFINED = -1,
        ANS_DS2PS_BODY_EXPORTED_ONE_TO_ONE = 0,
        ANS_DS2PS_BODY_EXPORTED_ONE_TO_MANY = 1,
        ANS_DS2PS_BODY_EXPORTED_FACE_BY_FACE = 2,
    }


    public enum BodyFilterOption : int
    {
        ALL = 0,
        VISIBLE = 1,
        SELECTED = 2,
    }


    /// <summary>
    /// ansBodyClashType below uses the same numbers 0–2 at the same positions, so a cast between
    /// the two maps each member to its counterpart, for example ALLCLASH 2 to ANS_BODY_CLASH_BOTH
    /// 2.
    /// </summary>
    public enum ClashType : int
    {
        INTERFERENCE = 0,
        ABUTMENT = 1,
        ALLCLASH = 2,
    }


    public enum FaceColorType : int
    {
        BYBODY = 0,
        BYTHICKNESS = 1,
        BYBREP = 2,
        BYNAMEDSEL = 3,
        BYSHAREDTOPO = 4,
        BYFLUIDSOLID = 5,
    }

    /// <summary>
    /// The interface binds through IUnknown by slot position, so Dummy1 and Dummy2 must stay in
    /// this order, and each parameter list must keep the native order and types.
    /// </summary>
    [ComImport]
    [Guid("e377f9f2-54c0-4cbd-8582-02c99eeb850f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGTYPES_DUMMY
    {
        /// <summary>
        /// Parameters carry no MarshalAs, so each enum goes across as its 32-bit int value and each
        /// struct is copied by value in its sequential layout. Changing any parameter's type or
        /// position shifts every argument after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Dummy1(idlDatumPoint3dRep sIdlDatumPoint3dRep, ansMCNPMaterial eAnsMCNPMaterial, ansBodyType eAnsBodyType, ansBodyCheckType eAnsBodyCheckType, ansBodyUpdateFilter eAnsBodyUpdateFilter, ansBodyAttributeField eAnsBodyAttributeField, ansSweepAlignment eAnsSweepAlignment, melvirenYN eAnsYN, ansOO eAnsOO, ansRestrictType eAnsResrictedType, featureChangeType eFeatureChangeType, ansTreeviewUpdate eAnsTreeviewUpdate, ansFacetType eAnsFacetType, ansTopoType eAnsTopoType, ansSelectionType eAnsSelectionType, ansSelectionInfo sAnsSelectionInfo, ansEdgeType eAnsEdgeType, melviren_constraint_type eAns_constraint_type, g_status eG_status, ansSketchType eAnsSketchType, ansSplitType eAnsSplitType, ansPObjType eAnsPObjType, ansExType eAnsExType, ansPlaneSubtype eAnsPlaneSubtype, melvirenXFormType eAnsXFormType, ansBodyErrorType eAnsBodyErrorType, ansFeatureErrorType eAnsFeatureErrorType, ansExDirType eAnsExDirType, ansDirType eAnsDirType, ansDispType eAnsDispType, ansTransType eAnsTransType, ansTangentType eAnsTangentType, ansChamfType eAnsChamfType, ansCallCode eAnsCallCode, valteFenType eValteFenType, ansMergeType eAnsMergeType, ansFPointType eAnsFPointType, ansFPointDefType eAnsFPointDefType, ansFFaceSplitType eAnsFFaceSplitType, ansFFaceSplitConnectLocationsType eAnsFFaceSplitConnectLocationsType, ansFSkinProfileSelType eAnsFSkinProfileSelType, ansFCurveDefType eAnsFCurveDefType, ansShellSelectType eAnsShellSelectType, ansAdjacentType eAnsAdjacentType, ansParamType eAnsParamType, ansParamRangeType eAnsParamRangeType, drawStyle eDrawStyle);
        /// <summary>
        /// The trailing _BIDL_NAME parameters are positional like the rest, and only their types
        /// matter to the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Dummy2(ansICValveProfileType eAinsICValveProfileType, ansICValveType eAnsICValveType, ansICPistonType eAnsICPistonType, ansICInletPlenumType eAnsICInletPlenumType, ansICOutletPlenumType eAnsICOutletPlenumType, ansSliceType eAnsSliceType, ansProjectionOption eAnsProjectionOption, ansInverseVolumeType eAnsInverseVolumeType, ansBodyOpType eAnsBodyOpType, ansBodyOpOrigin eAnsBodyOpOrigin, melvirenWireToolType eAnsWireToolType, ansWireToolDefType eAnsWireToolDefType, ansWireAlignType eAnsWireAlignType, ansDefinitionType eAnsDefinitionType, ansEnclosureShape eAnsEnclosureShape, ansCylinderAlignment eAnsCylinderAlignment, ansEnclosureModel eAnsEnclosureModel, ansSymmetryModel eAnsSymmetryModel, ansSurfaceExtExtent eAnsSurfaceExtExtent, ansSurfaceExtType eAnsSurfaceExtType, ansFaceExtType eAnsFaceExtType, ansSolidExtExtent eAnsSolidExtExtent, ansCurStateType eAnsCurStateType, VIEW_STATES eVIEW_STATES, ansFeatureState eAnsFeatureState, ansModelState eAnsModelState, ansUndoRecordTypes eAnsUndoRecordTypes, crossSectionType eCrossSectionType, csOffsetType eCsOffsetType, ansPatternType eAnsPatternType, windingRouting eWindingRouting, windingPCSType eWindingPCSType, ansPrimitiveType eAnsPrimitiveType, ansShellPrimitiveType eAnsShellPrimitiveType, ansBooleanType eAnsBooleanType, ansReleaseState eAnsReleaseState, ansLatticeType eAnsLatticeType, ansLatticeSymmetryType eAnsLatticeSymmetryType, ansAnalysisToolsType eAnsAnalysisToolsType, ansEntityType eAnsEntityType, ansSmallEntityType eAnsSmallEntityType, ansSurfaceType eAnsSurfaceType, ansSupportedCAD eAnsSupportedCAD, ansCycSymPreviewFacets eAnsCycSymPreviewFacets, ansSharedTopo eAnsSharedTopo, ansToleranceType eAnsToleranceType, ansRepairToolsType eAnsRepairToolsType, ansHitLocationType eAnsHitLocationType, ansFaultType eAnsFaultType, ansRepairToolsMethod eAnsRepairToolsMethod, ansRepairToolsErrorCodes eAnsRepairToolsErrorCodes, ansBRepType eAnsBRepType, ansGeomTag sAnsGeomTag, ansProfileMatch sAnsProfileMatch, ansBodyClashType _BIDL_NAME_0000, ansListMoveDirection _BIDL_NAME_0001, BodyFilterOption _BIDL_NAME_0002, SelectionMethod _BIDL_NAME_0003);
    }


    public enum LatticeMatrixDefinitionType : int
    {
        LatticeMatrixDefinitionTypeNatural = 0,
        LatticeMatrixDefinitionTypeDMFeature = 1,
        LatticeMatrixDefinitionTypeTripoli = 2,
    }


    /// <summary>
    /// Sequential layout of uint, int and uint gives 12 bytes with no padding. wireBody and
    /// newVertices are unsigned, while nNewVertices is signed.
    /// </summary>
    public struct NewVerticesOnWireSet
    {
        public uint wireBody;
        public int nNewVertices;
        public uint newVertices;
    }


    public enum SelectionMethod : int
    {
        MANUAL = 0,
        AUTO = 1,
    }


    /// <summary>
    /// Two uints, 8 bytes. The wire-then-sheet field order is the native order and must not be
    /// swapped.
    /// </summary>
    public struct SheetAndWireBodyPair
    {
        public uint wireBody;
        public uint sheetBody;
    }


    /// <summary>
    /// VIEW_UNKNOWN is 0, so a default-initialized field reads as unknown until a view is set.
    /// </summary>
    public enum VIEW_STATES : int
    {
        VIEW_UNKNOWN = 0,
        VIEW_FRONT = 1,
        VIEW_BACK = 2,
        VIEW_TOP = 3,
        VIEW_BOTTOM = 4,
        VIEW_LEFT = 5,
        VIEW_RIGHT = 6,
        VIEW_ISOMETRIC = 7,
        VIEW_TRANSLATE = 8,
        VIEW_ROTATE = 9,
        VIEW_PAN = 10,
        VIEW_ZOOM_IN = 11,
        VIEW_ZOOM_RECT = 12,
        VIEW_ZOOM_FIT = 13,
    }


    /// <summary>
    /// Members start at 1, so default(ansAdjacentType) is 0, which is no named member; check with
    /// Enum.IsDefined before relying on an unset value.
    /// </summary>
    public enum ansAdjacentType : int
    {
        ANS_ADJACENT_SELECTION = 1,
        ANS_ADJACENT_STAR = 2,
        ANS_ADJACENT_SMOOTH = 3,
        ANS_ADJACENT_SMOOTH_STAR = 4,
    }


    public enum ansAnalysisToolsType : int
    {
        ANS_TOOL_DISTANCE_FINDER = 0,
        ANS_TOOL_ENTITY_INFO = 1,
        ANS_TOOL_BOUNDING_BOX = 2,
        ANS_TOOL_MASS_PROPERTY = 3,
        ANS_TOOL_FAULT_DETECTION = 4,
        ANS_TOOL_SMALL_ENTITY_SEARCH = 5,
        ANS_TOOL_BODY_CLASH_SEARCH = 6,
        ANS_TOOL_OVERLAPPING_REGION_SEARCH = 7,
    }


    /// <summary>
    /// The numbers do not follow a sorted order, because UndefinedBRep takes 2 and ACBrep 3. Code
    /// must compare against the named members, not assume a range such as "below 2".
    /// </summary>
    public enum ansBRepType : int
    {
        PSBrep = 0,
        ABrBrep = 1,
        UndefinedBRep = 2,
        ACBrep = 3,
    }


    /// <summary>
    /// Members 0 through 14 are fifteen fields, and N_BODY_ATTR_FIELDS equals 15, so it can size an
    /// array indexed by field. A new field must go before it, and the count must be raised to
    /// match.
    /// </summary>
    public enum ansBodyAttributeField : int
    {
        THICKNESS_FIELD = 0,
        WINDING_FIELD = 1,
        TURNS_FIELD = 2,
        CS_LENGTH_FIELD = 3,
        CS_WIDTH_FIELD = 4,
        PCS_ID_FIELD = 5,
        CROSS_SECTION_FIELD = 6,
        OFFSET_TYPE_FIELD = 7,
        OFFSET_X_FIELD = 8,
        OFFSET_Y_FIELD = 9,
        FLUID_SOLID_FIELD = 10,
        ICE_OBJ_TYPE_FIELD = 11,
        PART_ID_FIELD = 12,
        CS_TYPE_FIELD = 13,
        ST_TYPE_FIELD = 14,
        N_BODY_ATTR_FIELDS = 15,
    }


    /// <summary>
    /// Each value is a distinct power of two, so checks can be OR-ed. For example, BCHECK_SHELLS |
    /// BCHECK_LOOPS is 2 | 8 = 10. Without a [Flags] attribute, ToString on such a combination
    /// prints the number rather than member names.
    /// </summary>
    public enum ansBodyCheckType : int
    {
        BCHECK_CORRUPT_DATA = 1,
        BCHECK_SHELLS = 2,
        BCHECK_FACE_CONSISTENCY = 4,
        BCHECK_LOOPS = 8,
        BCHECK_SELF_INT = 16,
        BCHECK_SIZEBOX = 32,
        BCHECK_TOPO_CONSISTENCY = 64,
        BCHECK_B_GEOMS = 128,
        BCHECK_GEOMETRY = 256,
        BCHECK_NOMINAL_GEOMETRY = 512,
        BCHECK_FACET_VALIDATION = 1024,
        BCHECK_MANIFOLDNESS = 2048,
    }


    public enum ansBodyClashType : int
    {
        ANS_BODY_CLASH_INTERFERENCE = 0,
        ANS_BODY_CLASH_ABUTMENT = 1,
        ANS_BODY_CLASH_BOTH = 2,
    }


    /// <summary>
    /// Values fall into two blocks, 0–13 and 1000–1010, with nothing in between. A new member must
    /// take an unused number so existing codes keep their meaning.
    /// </summary>
    public enum ansBodyErrorType : int
    {
        ANS_BODY_ERROR_NONE = 0,
        ANS_BODY_ERROR_CORRUPT = 1,
        ANS_BODY_ERROR_MISSING_GEOMETRY = 2,
        ANS_BODY_ERROR_INVALID_GEOMETRY = 3,
        ANS_BODY_ERROR_SELF_INTERSECTION = 4,
        ANS_BODY_ERROR_TOLERANCE_MISMATCH = 5,
        ANS_BODY_ERROR_SIZE_BOX = 6,
        ANS_BODY_ERROR_WIRE_EDGE = 7,
        ANS_BODY_ERROR_REGION = 8,
        ANS_BODY_ERROR_ORIENTATION = 9,
        ANS_BODY_ERROR_SHELL = 10,
        ANS_BODY_ERROR_CHECK_ERROR = 11,
        ANS_BODY_ERROR_ATTRIBUTE = 12,
        ANS_BODY_ERROR_TOUCHING_EDGES = 13,
        ANS_BODY_ERROR_LAMINAR_EDGE_ON_SOLID = 1000,
        ANS_BODY_ERROR_NON_MANIFOLD_BODY = 1001,
        ANS_BODY_ERROR_NO_TESSELATION = 1002,
        ANS_BODY_ERROR_EDGE_CURVE_LIMIT = 1003,
        ANS_BODY_ERROR_EDGE_CURVE_OPPOSITE_DIRECTION = 1004,
        ANS_BODY_ERROR_INVALID_FACE_LOOP = 1005,
        ANS_BODY_ERROR_INVALID_EDGE_USE_ORIENTATION = 1006,
        ANS_BODY_ERROR_INVALID_FACE_LOOP_ORIENTATION = 1007,
        ANS_BODY_ERROR_INVALID_FACETED_SURFACE = 1008,
        ANS_BODY_ERROR_NON_MANIFOLD_EDGE = 1009,
        ANS_BODY_ERROR_UNKNOWN = 1010,
    }


    public enum ansBodyGroupErrorType : int
    {
        ANS_NO_ERROR = 0,
        ANS_SOLID_LINE = 1,
        ANS_SOLID_SURFACE_STMETHOD = 2,
        ANS_INVALID_COMBINATION_ST = 3,
    }


    /// <summary>
    /// Powers of two from 1 to 16 can be combined; all five together give 31.
    /// </summary>
    public enum ansBodyInspectType : int
    {
        BINSPECT_FACE_CONSISTENCY = 1,
        BINSPECT_ADJ_FACE_CONSISTENCY = 2,
        BINSPECT_PART_GEOM = 4,
        BINSPECT_NOMINAL_GEOM = 8,
        BINSPECT_MODEL = 16,
    }


    /// <summary>
    /// The numbering differs from ansBodyOpType for operations with the same name. SEW is 2 here
    /// but 8 there, so a plain cast of ANS_BODYOP_SEW (8) yields an undefined value here.
    /// Conversions have to map member by member.
    /// </summary>
    public enum ansBodyOpFeatureType : int
    {
        ANS_BODYOP_FEATURE_UNKNOWN = 0,
        ANS_BODYOP_FEATURE_TRANSFORMATION = 1,
        ANS_BODYOP_FEATURE_SEW = 2,
        ANS_BODYOP_FEATURE_SIMPLIFY = 3,
        ANS_BODYOP_FEATURE_DELETE = 4,
        ANS_BODYOP_FEATURE_CUT = 5,
        ANS_BODYOP_FEATURE_IMPRINT = 6,
        ANS_BODYOP_FEATURE_SLICE = 7,
    }


    public enum ansBodyOpMoveType : int
    {
        ANS_BODYOP_MOVE_BYPLANE = 0,
        ANS_BODYOP_MOVE_BYVERTEX = 1,
        ANS_BODYOP_MOVE_BYDIRECTION = 2,
    }


    public enum ansBodyOpOrigin : int
    {
        ANS_BODYOP_WORLD = 0,
        ANS_BODYOP_CENTROID = 1,
        ANS_BODYOP_POINT = 2,
    }


    /// <summary>
    /// Values run 0–13 without gaps, so any int outside that range is not a named member.
    /// </summary>
    public enum ansBodyOpType : int
    {
        ANS_BODYOP_MIRROR = 0,
        ANS_BODYOP_MOVE = 1,
        ANS_BODYOP_COPY = 2,
        ANS_BODYOP_DELETE = 3,
        ANS_BODYOP_SCALE = 4,
        ANS_BODYOP_CUT = 5,
        ANS_BODYOP_IMPRINT = 6,
        ANS_BODYOP_SLICE = 7,
        ANS_BODYOP_SEW = 8,
        ANS_BODYOP_SIMPLIFY = 9,
        ANS_BODYOP_TRANSLATE = 10,
        ANS_BODYOP_ROTATE = 11,
        ANS_BODYOP_CLEAN = 12,
        ANS_BODYOP_NURBS = 13,
    }


    public enum ansBodySharedTopo : int
    {
        ANS_BODY_SHAREDTOPO_INHERIT_PART = 0,
        ANS_BODY_SHAREDTOPO_AUTO = 1,
        ANS_BODY_SHAREDTOPO_EDGEJOINTS = 2,
        ANS_BODY_SHAREDTOPO_IMPRINTS = 3,
        ANS_BODY_SHAREDTOPO_NONE = 4,
    }


    public enum ansBodyType : int
    {
        BTYPE_UNKNOWN = 0,
        BTYPE_SOLID = 1,
        BTYPE_SHEET = 2,
        BTYPE_WIRE = 3,
        BTYPE_GENERAL = 4,
        BTYPE_MIXED = 5,
        BTYPE_WIRE_DISPLAY = 6,
        BTYPE_ACORN = 7,
    }


    /// <summary>
    /// No member is 0, so default(ansBodyUpdateFilter) matches neither CLEAN nor DIRTY.
    /// </summary>
    public enum ansBodyUpdateFilter : int
    {
        BODY_UPDATE_CLEAN = 1,
        BODY_UPDATE_DIRTY = 2,
    }


    public enum ansBooleanType : int
    {
        ANS_BOOLEAN_UNITE = 0,
        ANS_BOOLEAN_INTERSECT = 1,
        ANS_BOOLEAN_SUBTRACT = 2,
        ANS_BOOLEAN_IMPRINT = 3,
        ANS_BOOLEAN_SLICE = 4,
    }


    /// <summary>
    /// wszName is a raw IntPtr, so the marshaller neither allocates nor converts text for it. The
    /// caller reads or fills the pointed-to memory itself. pCSProfile is embedded inline by value,
    /// not held as a pointer.
    /// </summary>
    public struct ansCSDefinition
    {
        public IntPtr wszName;
        public crossSectionType eCSType;
        public int nCSIdentifier;

        /// <summary>
        /// ByValArray with SizeConst 10 embeds exactly ten doubles (80 bytes) inline. When
        /// marshalling to native code, an array whose length differs from 10 throws an
        /// ArgumentException.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public double[] dSecData;
        public ansCSProfile pCSProfile;
    }


    /// <summary>
    /// nNumLoops is a short, so padding follows it to align pProfileLoopArray's int field, and the
    /// embedded loop struct holds a single loop inline.
    /// </summary>
    public struct ansCSProfile
    {
        public short nNumLoops;
        public ansCSProfileLoop pProfileLoopArray;
    }


    /// <summary>
    /// short at offset 0, two padding bytes, int at 4, then the IntPtr. That gives 12 bytes in a
    /// 32-bit process and 16 bytes in a 64-bit one, where the pointer aligns to offset 8.
    /// pdPtsArray is unmanaged memory that marshalling does not copy.
    /// </summary>
    public struct ansCSProfileLoop
    {
        public short nLoopType;
        public int nNumPts;
        public IntPtr pdPtsArray;
    }


    /// <summary>
    /// No member is 0, so an unset ansCallCode matches neither value.
    /// </summary>
    public enum ansCallCode : int
    {
        ANS_REGEN_FINAL = 1,
        ANS_FEATURE_REGEN = 2,
    }


    public enum ansChamfType : int
    {
        ANS_LEFT_RIGHT = 0,
        ANS_LEFT_ANGLE = 1,
        ANS_RIGHT_ANGLE = 2,
    }


    /// <summary>
    /// BASIC is 3, after HIGH (2), so the numbers do not rank these levels; compare by member, not
    /// with less-than or greater-than.
    /// </summary>
    public enum ansCleanLevel : int
    {
        ANS_CLEAN_NONE = 0,
        ANS_CLEAN_NORMAL = 1,
        ANS_CLEAN_HIGH = 2,
        ANS_CLEAN_BASIC = 3,
    }


    public enum ansConversionType : int
    {
        ANS_DS2PS = 0,
        ANS_PS2DS = 1,
    }


    /// <summary>
    /// NONE is 0, so a default-initialized criterion has no action.
    /// </summary>
    public enum ansCriterionActionType : int
    {
        ANS_CRITERION_ACTION_NONE = 0,
        ANS_CRITERION_ACTION_ADD = 1,
        ANS_CRITERION_ACTION_FILTER = 2,
        ANS_CRITERION_ACTION_CONVERT = 3,
    }


    public enum ansCriterionOperatorType : int
    {
        ANS_CRITERION_OPERATOR_NONE = 0,
        ANS_CRITERION_OPERATOR_EQUAL = 1,
        ANS_CRITERION_OPERATOR_NOT_EQUAL = 2,
        ANS_CRITERION_OPERATOR_RANGE = 3,
        ANS_CRITERION_OPERATOR_LESS_THAN = 4,
        ANS_CRITERION_OPERATOR_LESS_THAN_OR_EQUAL = 5,
        ANS_CRITERION_OPERATOR_GREATER_THAN = 6,
        ANS_CRITERION_OPERATOR_GREATER_THAN_OR_EQUAL = 7,
    }


    /// <summary>
    /// NONE is 0 here, as in the action and operator enums, so one default-initialized criterion of
    /// all three types reads as fully unset.
    /// </summary>
    public enum ansCriterionType : int
    {
        ANS_CRITERION_NONE = 0,
        ANS_CRITERION_SIZE = 1,
        ANS_CRITERION_LOCATIONX = 2,
        ANS_CRITERION_LOCATIONY = 3,
        ANS_CRITERION_LOCATIONZ = 4,
        ANS_CRITERION_DISTANCE = 5,
        ANS_CRITERION_GEOM_TYPE = 6,
        ANS_CRITERION_GEOM_RADIUS = 7,
    }
}
