/*
 * Declares the managed interop surface of a part-manager COM library: one creatable COM class
 * whose methods forward straight to a native object, plus the enums and a struct that cross that
 * boundary. Enum and struct values travel to the native side as their underlying integers, so
 * every number must stay exactly as written. Many enums give several names to one value, so
 * callers using either spelling pass the same integer. A few enums are bit masks meant to be
 * combined with OR; the rest are plain codes, some of which look like masks but are not.
 */
namespace Melmedex.Common.Interop.DSPartMgr;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The Guid is the class id the runtime uses to create the native object when this class is
/// constructed with new. ComImport turns every member into a call on that object.
/// ClassInterfaceType.None stops a class interface from being generated, so callers reach the
/// methods through IPmWeldPartRefresh.
/// </summary>
[Guid("d3a9dbcc-fafb-44fe-bc3b-725b7bbe69a6")]
[ComImport()]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class _WeldPartRefreshClass : IPmWeldPartRefresh
{

    /// <summary>
    /// None of these extern methods has a managed body: InternalCall with MethodCodeType.Runtime
    /// lets the runtime route the call to the COM object. Without PreserveSig, a failing HRESULT
    /// from the native side is thrown as an exception rather than returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetPartManager([In] [MarshalAs(UnmanagedType.Interface)] IPmPartMgr piPartMgr);


    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetPartInternalConstruct([In] [MarshalAs(UnmanagedType.Interface)] IPmPart piPart, [In] bool bIsInternalConstruct);


    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void ClearCADMap([In] [MarshalAs(UnmanagedType.Interface)] IPmPart piPart);


    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void ClearTopoId2ReferenceIdMap([In] [MarshalAs(UnmanagedType.Interface)] IPmPart piPart);


    /// <summary>
    /// An LPArray parameter sends the native side only a pointer to the bytes, so the key length
    /// reaches it through uiKeySize alone and must describe pKey.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern uint AddTopologicalEntity([In] [MarshalAs(UnmanagedType.Interface)] IPmPart piPart, [In] uint uiTopoId, [In] uint uiKeySize, [In] [MarshalAs(UnmanagedType.LPArray)] byte[] pKey);


    /// <summary>
    /// SizeParamIndex=2 counts parameters from zero (piPart 0, uiTopoId 1, uiKeySize 2), so the
    /// marshaler ties pKey's element count to uiKeySize.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AddToCadMap([In] [MarshalAs(UnmanagedType.Interface)] IPmPart piPart, [In] uint uiTopoId, [In] uint uiKeySize, [In] [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=2)] byte[] pKey);


    /// <summary>
    /// eRefType crosses as its integer value, for example kpmRefFace as 32.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void AddRefTopoPair([In] [MarshalAs(UnmanagedType.Interface)] IPmPart piPart, [In] uint uiTopoId, [In] uint uiRefId, [In] epmRefType eRefType);


    /// <summary>
    /// The part that receives the BRep comes first and its present owner second; swapping the
    /// arguments reverses the transfer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void ReplaceBRep([MarshalAs(UnmanagedType.Interface)] IPmPart piTargetPart, [MarshalAs(UnmanagedType.Interface)] IPmPart piCurrentBRepOwner);


    /// <summary>
    /// The SizeConst values give the element counts for this call: 3 doubles for dCentroid, 6 for
    /// dIntertia and 9 for dPrincipalAxes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    public virtual extern void SetBodyMassProperties([In] [MarshalAs(UnmanagedType.Interface)] IPmPart piPart, [In] uint uiBodyRefId, [In] double dMass, [In] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dCentroid, [In] [MarshalAs(UnmanagedType.LPArray, SizeConst=6)] double[] dIntertia, [In] [MarshalAs(UnmanagedType.LPArray, SizeConst=9)] double[] dPrincipalAxes);
}

/// <summary>
/// default(eAnalysisType) is 0, which is the 3D value, not eATYPUnknown.
/// </summary>
public enum eAnalysisType
{
    kAnalysisType_3D,
    kAnalysisType_2D,
    /// <summary>
    /// e3D and eThreeD share 0 with kAnalysisType_3D. When several members share a value,
    /// Enum.ToString may return any of those names, so don't rely on the text it gives.
    /// </summary>
    e3D = kAnalysisType_3D,
    /// <summary>
    /// Evaluates to 1 + 1 = 2, the first value no earlier member uses.
    /// </summary>
    eMeshData = kAnalysisType_2D + 1,
    eThreeD = kAnalysisType_3D,
    // No analysis type chosen yet.
    eATYPUnknown = -1,
}
/// <summary>
/// Values run from heaviest (0) to lightest (3), so comparisons between weight classes follow that
/// order.
/// </summary>
public enum eAttachWeightClass
{
    kAttachWeightClass_Heavyweight,
    kAttachWeightClass_Middleweight,
    kAttachWeightClass_Lightweight,
    kAttachWeightClass_Featherweight,
    // The names SyreNor's releases spell: the classes above again, then constraints only and all, numbered after them.
    ATTACHWEIGHTCLASS_HEAVY = kAttachWeightClass_Heavyweight,
    ATTACHWEIGHTCLASS_MIDDLEWEIGHT = kAttachWeightClass_Middleweight,
    ATTACHWEIGHTCLASS_LIGHTWEIGHT = kAttachWeightClass_Lightweight,
    ATTACHWEIGHTCLASS_FEATHERWEIGHT = kAttachWeightClass_Featherweight,
    eAttachWeightClassMiddle = kAttachWeightClass_Middleweight,
    eAttachWeightClassLight = kAttachWeightClass_Lightweight,
    eConstraints = 4,
    eAll = 5,
}
public enum eComparePartsMethod
{
    kComparePartsMethod_None,
    kComparePartsMethod_Associative,
    kComparePartsMethod_NonAssociative,
    /// <summary>
    /// Takes the next implicit value, 3.
    /// </summary>
    eGenny,
}
/// <summary>
/// A bit mask: each body dimension is its own bit (Wire 2, Sheet 4, Solid 8), so test membership
/// with (value &amp; kEntityDim_Sheet) != 0.
/// </summary>
public enum eEntityDim
{
    kEntityDim_Empty = 0,
    kEntityDim_Minimum = 1,
    kEntityDim_Wire = 2,
    kEntityDim_Sheet = 4,
    kEntityDim_Solid = 8,
    eEntity_Line = kEntityDim_Wire,
    eEntity_Surface = kEntityDim_Sheet,
    eEntity_Solid = kEntityDim_Solid,
    // Every body dimension: wires, sheets and solids.
    eEntityDim_All = kEntityDim_Wire | kEntityDim_Sheet | kEntityDim_Solid,
}
/// <summary>
/// Each selectable kind is its own bit, so a vertex-and-edge selection is 1 | 2 = 3.
/// </summary>
public enum eEntitySelectType
{
    kEntitySelectType_Unknown = 0,
    kEntitySelectType_Vertex = 1,
    kEntitySelectType_Edge = 2,
    kEntitySelectType_Face = 4,
    kEntitySelectType_Volume = 8,
    kEntitySelectType_BoxSelComplete = 16,
}
/// <summary>
/// Unknown is -1, so default(eForceUnitType) is 0, which is Newton rather than unknown.
/// </summary>
public enum eForceUnitType
{
    kForceUnitUnknown = -1,
    kForceUnitNewton = 0,
    kForceUnitDyne = 1,
    kForceUnituNewton = 2,
    kForceUnitLbf = 3,
    kForceUnitKiloNewton = 4,
}
/// <summary>
/// Numerically, All equals Independent | ipName (1 | 2 = 3). None is 0, which is also the default.
/// </summary>
public enum eImportParameterType
{
    kImportParameterType_None = 0,
    kImportParameterType_Independent = 1,
    kImportParameterType_All = 3,
    // The names SyreNor spells: none; dimensions is Independent; names only is bit 2; dimensions and replay
    // parameters is All; unknown is -1, as the other unknowns of these enums.
    IPT_None = kImportParameterType_None,
    ipDimension = kImportParameterType_Independent,
    ipName = 2,
    ipDimensionAndReplay = kImportParameterType_All,
    eImprtParmTypeUnknown = -1,
}
/// <summary>
/// Each source has its own sequential code from 0 to 31, and 0 (unknown) is the default. These are
/// not bits, so don't combine them.
/// </summary>
public enum eImportSource
{
    kImportSource_Unknown = 0,
    kImportSource_ACIS = 1,
    kImportSource_DesignModeler = 2,
    kImportSource_BladeGen = 3,
    kImportSource_CatiaV4 = 4,
    kImportSource_CatiaV5 = 5,
    kImportSource_IGES = 6,
    kImportSource_Inventor = 7,
    kImportSource_MCNP = 8,
    kImportSource_MechanicalDesktop = 9,
    kImportSource_CoCreate = 10,
    kImportSource_Parasolid = 11,
    kImportSource_ProEngineer = 12,
    kImportSource_SolidEdge = 13,
    kImportSource_SolidWorks = 14,
    kImportSource_STEP = 15,
    kImportSource_Unigraphics = 16,
    kImportSource_XML = 17,
    kImportSource_NativeText = 18,
    kImportSource_OblaLio = 19,
    kImportSource_Think3 = 20,
    kImportSource_AutoCAD = 21,
    kImportSource_Gambit = 22,
    kImportSource_JTOpen = 23,
    kImportSource_PartManager = 24,
    kImportSource_STL = 25,
    kImportSource_TeamCenter = 26,
    kImportSource_Prireza = 27,
    kImportSource_CatiaV6 = 28,
    kImportSource_Rhino = 29,
    kImportSource_SketchUp = 30,
    kImportSource_RegionCatalog = 31,
}
/// <summary>
/// 0 is the unknown value and the default for an unset field.
/// </summary>
public enum eImportType
{
    eImportType_Unknown = 0,
    eImportType_Reader = 1,
    eImportType_PlugIn = 2,
    // A source imported from the simulation's own results format (neither a reader nor a plug-in),
    // whose options are the Workbench page's; the next number.
    eImportType_ANSYSSR = 3,
    // The spelling the file filters use for a reader's (geometric modeling) import.
    eGeometricModeling = eImportType_Reader,
}
/// <summary>
/// Plain codes 0 to 15, not bits. Solid | Sheet is 1 | 2 = 3, which is Wire, so pick the named
/// combination (Solid_Sheet is 5) instead of OR-ing.
/// </summary>
public enum eMixedPartImportType
{
    kMixedPartImportType_None = 0,
    kMixedPartImportType_Solid = 1,
    kMixedPartImportType_Sheet = 2,
    kMixedPartImportType_Wire = 3,
    kMixedPartImportType_Point = 4,
    kMixedPartImportType_Solid_Sheet = 5,
    kMixedPartImportType_Solid_Wire = 6,
    kMixedPartImportType_Solid_Point = 7,
    kMixedPartImportType_Sheet_Wire = 8,
    kMixedPartImportType_Sheet_Point = 9,
    kMixedPartImportType_Wire_Point = 10,
    kMixedPartImportType_Sheet_Wire_Point = 11,
    kMixedPartImportType_Solid_Wire_Point = 12,
    kMixedPartImportType_Solid_Sheet_Point = 13,
    kMixedPartImportType_Solid_Sheet_Wire = 14,
    kMixedPartImportType_All = 15,
    // The names SyreNor spells: a preference for one kind or two is that combination; mixed dimension keeps all
    // (SyreNor's V18 release spells the same default eMixed_All); multi-body takes the next number.
    ePreferSolid = kMixedPartImportType_Solid,
    ePreferSurface = kMixedPartImportType_Sheet,
    ePreferBeam = kMixedPartImportType_Wire,
    ePreferAssignSolidAndSurface = kMixedPartImportType_Solid_Sheet,
    ePreferAssignSolidAndBeam = kMixedPartImportType_Solid_Wire,
    ePreferAssignSurfaceAndBeam = kMixedPartImportType_Sheet_Wire,
    eMixPartType_MixedDimension = kMixedPartImportType_All,
    /// <summary>
    /// 16 lies just past kMixedPartImportType_All (15), so no combination above can produce it.
    /// </summary>
    eMixPartType_MultiBody = 16,
}
/// <summary>
/// Sequential codes 0 to 4, with eReplaceIt and eSuppressIt taking 3 and 4.
/// </summary>
public enum eParamUpdateMethod
{
    kUpdateFromCAD,
    kUpdateAllCADParameters,
    kUpdateChangedCADParameters,
    eReplaceIt,
    eSuppressIt,
}
/// <summary>
/// Codes 0 to 2. NoRelation is 0, so an unset comparison reads as unrelated.
/// </summary>
public enum ePartComparison
{
    kPartCompare_NoRelation,
    kPartCompare_Equal,
    kPartCompare_Equivalent,
}
/// <summary>
/// Ordered from loose (0) to tight (2), so a higher value is a stricter tolerance.
/// </summary>
public enum ePartComparisonTolerance
{
    kPartCompareTolerance_Loose,
    kPartCompareTolerance_Normal,
    kPartCompareTolerance_Tight,
}
/// <summary>
/// A bit mask starting at bit 3 (value 8). Faces plus vertices is 8 | 64 = 72, and 0 has no name.
/// </summary>
public enum ePartDrawFlags
{
    kPartDrawFlags_Faces = 8,
    kPartDrawFlags_InternalEdges = 16,
    kPartDrawFlags_ExternalEdges = 32,
    kPartDrawFlags_Vertices = 64,
    kPartDrawFlags_Volumes = 128,
    kPartDrawFlags_BackFaces = 256,
}
/// <summary>
/// Sequential layout keeps the field order for the native side: a 4-byte uint followed by the
/// int-backed enum, 8 bytes in all. It carries the same id and reference-type pair that
/// AddRefTopoPair takes as separate arguments.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct pmReference
{
    public uint ulID;
    public epmRefType eType;
}
/// <summary>
/// Each member carries an explicit number, and the run has gaps (20, 36 and 48 are absent, and it
/// jumps from 72 to 98). A new member therefore needs its own explicit value, and existing values
/// must not be renumbered.
/// </summary>
public enum ePartPropDispIds
{
    kPartPropDispIds_Id = 1,
    kPartPropDispIds_Name = 2,
    kPartPropDispIds_IsVisible = 3,
    kPartPropDispIds_Volume = 4,
    kPartPropDispIds_LengthUnit = 5,
    kPartPropDispIds_CADFile = 6,
    kPartPropDispIds_CADSource = 7,
    kPartPropDispIds_Transform = 8,
    kPartPropDispIds_Parameters = 9,
    kPartPropDispIds_BRep = 10,
    kPartPropDispIds_Box = 11,
    kPartPropDispIds_Copy = 12,
    kPartPropDispIds_Comp = 13,
    kPartPropDispIds_Type = 14,
    kPartPropDispIds_Marked = 15,
    kPartPropDispIds_Assembly = 16,
    kPartPropDispIds_GetReference = 17,
    kPartPropDispIds_GetTopoId = 18,
    kPartPropDispIds_VerifyReference = 19,
    kPartPropDispIds_AddAttribute = 21,
    kPartPropDispIds_AttributesByName = 22,
    kPartPropDispIds_AttributesByTopo = 23,
    kPartPropDispIds_RemAttribute = 24,
    kPartPropDispIds_AddParameter = 25,
    kPartPropDispIds_Dimension = 26,
    kPartPropDispIds_IsLightWeight = 27,
    kPartPropDispIds_TimeStamp = 28,
    kPartPropDispIds_GetReferenceId = 29,
    kPartPropDispIds_FindCopies = 30,
    kPartPropDispIds_BodyVisible = 31,
    kPartPropDispIds_MotionTransform = 32,
    kPartPropDispIds_CreateVFace = 33,
    kPartPropDispIds_CreateVEdge = 34,
    kPartPropDispIds_VCIsSuppressed = 35,
    kPartPropDispIds_GetVFaces = 37,
    kPartPropDispIds_GetVEdges = 38,
    kPartPropDispIds_CreateSkin = 39,
    kPartPropDispIds_AutoGenVirtualEdges = 43,
    kPartPropDispIds_COG = 44,
    kPartPropDispIds_LastError = 45,
    kPartPropDispIds_Inertia2 = 46,
    kPartPropDispIds_Inertia = 47,
    kPartPropDispIds_DeleteVCellsByRefs = 49,
    kPartPropDispIds_DeleteAllVCells = 53,
    kPartPropDispIds_Dependents = 55,
    kPartPropDispIds_HasDependents = 56,
    kPartPropDispIds_InstanceIDs = 57,
    kPartPropDispIds_Instances = 58,
    kPartPropDispIds_RootAssembly = 59,
    kPartPropDispIds_IsModified = 60,
    kPartPropDispIds_ExternalAttributesByName = 61,
    kPartPropDispIds_VirtualSplitEdge = 62,
    kPartPropDispIds_VirtualSplitFace = 63,
    kPartPropDispIds_UpdateVirtualSplitEdgeParams = 64,
    kPartPropDispIds_Attribute = 65,
    kPartPropDispIds_Attributes = 66,
    kPartPropDispIds_Parameters2 = 67,
    kPartPropDispIds_EntityState = 68,
    kPartPropDispIds_ParameterByName = 69,
    kPartPropDispIds_DisplayName = 70,
    kPartPropDispIds_InternalName = 71,
    kPartPropDispIds_ParameterById = 72,
    kPartPropDispIds_GetTopoIdClosestToPoint = 98,
    kPartPropDispIds_IsEdgeBeforeFace = 99,
    kPartPropDispIds_SuppressVCell = 101,
    kPartPropDispIds_UnsuppressVCell = 102,
    kPartPropDispIds_HasAncestors = 103,
    kPartPropDispIds_Ancestors = 104,
    kPartPropDispIds_SuppressVCells = 105,
    kPartPropDispIds_UnsuppressVCells = 106,
    kPartPropDispIds_Highlight = 201,
    kPartPropDispIds_HighlightTopo = 202,
    kPartPropDispIds_Draw = 203,
    kPartPropDispIds_DrawTopo = 204,
    kPartPropDispIds_Highlight2 = 205,
    kPartPropDispIds_GetAxis = 206,
    kPartPropDispIds_GetBodyRefFromTopoID = 208,
    kPartPropDispIds_GetParameterSetId = 209,
    kPartPropDispIds_AutoMergeCells = 211,
    kPartPropDispIds_ReferenceKeySize = 212,
    kPartPropDispIds_GetReferenceKey = 213,
    kPartPropDispIds_SetReferenceKey = 214,
    kPartPropDispIds_DrawTopo2 = 215,
    kPartPropDispIds_NumberBodies = 216,
    kPartPropDispIds_Purge = 217,
    kPartPropDispIds_IsBodyModified = 218,
    kPartPropDispIds_GetBodyRefsFromTopoID = 219,
    kPartPropDispIds_IsInstanced = 220,
    kPartPropDispIds_VirtualSplitFaceByPoints = 221,
    kPartPropDispIds_InsertVirtualHardPointInFace = 222,
    kPartPropDispIds_UpdateVirtualHardVertex = 223,
    kPartPropDispIds_CopyPart = 224,
    kPartPropDispIds_CopyBodies = 225,
    kPartPropDispIds_AddVirtualCellAttribute = 226,
    kPartPropDispIds_RootTransform = 227,
    kPartPropDispIds_GetRefTopoMapArrays = 228,
    kPartPropDispIds_getActiveGuestEntitiesRefIds = 229,
    kPartPropDispIds_DeleteBodies = 230,
    kPartPropDispIds_GetVirtualCellAttribute = 232,
    kPartPropDispIds_getHostRefIDColl = 233,
    kPartPropDispIds_PartValidation = 234,
    kPartPropDispIds_BodyValidation = 235,
    kPartPropDispIds_Export = 236,
    kPartPropDispIds_ExportEntities = 237,
    kPartPropDispIds_ExportBodies = 238,
    kPartPropDispIds_VirtualInsertVertexInTessellation = 239,
    kPartPropDispIds_TransformationIncludingScalingWRTPart = 240,
    kPartPropDispIds_VirtualHardEntityRemoval = 241,
    kPartPropDispIds_VirtualFaceDelete = 242,
    kPartPropDispIds_VirtualOperatorInputs = 243,
    kPartPropDispIds_RegenerateVT = 244,
    kPartPropDispIds_UpdatePartBrep = 245,
    kPartPropDispIds_getActiveGuestEntitiesRefIds2 = 246,
    kPartPropDispIds_GenerateReferenceForPrimitiveCell = 247,
    kPartPropDispIds_GetAssocEntryForPrimitive = 248,
    kPartPropDispIds_WeightClass = 249,
    kPartPropDispIds_PartTolerance = 250,
    kPartPropDispIds_syncVirtualOperatorsInPartMgr = 251,
    kPartPropDispIds_AttributesByTopoAndName = 252,
    kPartPropDispIds_MergePart = 253,
    kPartPropDispIds_AttributesByType = 254,
    kPartPropDispIds_CreateAndAddAttribute = 255,
    kPartPropDispIds_ValidRefIds = 256,
    kPartPropDispIds_CopyAndAddAttribute = 257,
    kPartPropDispIds_GetAssociativityMap = 258,
    kPartPropDispIds_CopyAndAddPart = 259,
    kPartPropDispIds_GetRefToTopoMap = 260,
    kPartPropDispIds_TryGetTopoId = 261,
    kPartPropDispIds_GetNamedSelectionContainer = 262,
    kPartPropDispIds_GetExtColorAttributeContainer = 263,
    kPartPropDispIds_GetColorAttributeContainer = 264,
    kPartPropDispIds_ReferenceKeyById = 265,
    kPartPropDispIds_GetTopoScenegraph = 266,
    kPartPropDispIds_GetBRepId = 267,
}
/// <summary>
/// Plain codes 0 to 5. Mixed is 4 in its own right, not Sheet | Wire.
/// </summary>
public enum ePartType
{
    kPartType_Empty = 0,
    kPartType_Solid = 1,
    kPartType_Sheet = 2,
    kPartType_Wire = 3,
    kPartType_Mixed = 4,
    kPartType_Lightweight = 5,
}
/// <summary>
/// Sequential codes 0 to 5, one per kind of validation.
/// </summary>
public enum ePartValidationOptions
{
    kTopologyValidation,
    kFacetValidation,
    kPartManifoldnessValidation,
    kEdgeCurveParamValidation,
    kFaceLoopValidation,
    kFacetedSurfaceParamValidation,
}
/// <summary>
/// 1 to 5 run from very coarse to very fine. Source is 6, UserDefined is 7, and the two e-prefixed
/// members take 8 and 9 implicitly.
/// </summary>
public enum ePlugInFacetQuality
{
    kPlugInFacetQuality_None,
    kPlugInFacetQuality_VeryCoarse,
    kPlugInFacetQuality_Coarse,
    kPlugInFacetQuality_Normal,
    kPlugInFacetQuality_Fine,
    kPlugInFacetQuality_VeryFine,
    kPlugInFacetQuality_Source,
    kPlugInFacetQuality_UserDefined,
    ePlugInFacetQuality_AllB,
    ePlugInFacetQuality_ForceNone,
    // The names SyreNor spells: automatic to finer are 1-5 (its GLOBAL_MESH_* comments), the source's own facets
    // kept are 6 ("ECOQUALITY6"), deviations given by the caller are 7 ("facet quality 7"); the preset's 3D grain
    // size takes the next number.
    ePlugInFacetAutomatic = kPlugInFacetQuality_VeryCoarse,
    ePlugInFacetCoarse = kPlugInFacetQuality_Coarse,
    ePlugInFacetNormal = kPlugInFacetQuality_Normal,
    ePlugInFacetFine = kPlugInFacetQuality_Fine,
    ePlugInFacetFiner = kPlugInFacetQuality_VeryFine,
    ePlugInFacetMaintainExistingFacetQuality = kPlugInFacetQuality_Source,
    ECOQUALITY6 = kPlugInFacetQuality_Source,
    ePlugInFacetImportFromFile = kPlugInFacetQuality_UserDefined,
    eCustomDeviation = kPlugInFacetQuality_UserDefined,
    /// <summary>
    /// 10 sits just past ePlugInFacetQuality_ForceNone (9), so it overlaps none of the values
    /// above.
    /// </summary>
    ePlugInFacetQualityProGrainSize3D = 10,
}
/// <summary>
/// Codes 0 to 3, with All as 0 and therefore the default.
/// </summary>
public enum ePlugInFilter
{
    kPlugInFilter_All,
    kPlugInFilter_Running,
    kPlugInFilter_Readers,
    kPlugInFilter_PlugIns,
}
/// <summary>
/// Implicit sequential codes. Counting from PartDimension at 0, DecomposeDisjointFaces reaches 25.
/// </summary>
public enum ePrefType
{
    kPrefType_PartDimension,
    kPrefType_CADAssociativity,
    kPrefType_ParameterProcessing,
    kPrefType_AttributeProcessing,
    kPrefType_DisjointVolumesAsParts,
    kPrefType_CreateLogFile,
    kPrefType_ParameterKey,
    kPrefType_ReaderSaveFile,
    kPrefType_AttributePrefixes,
    kPrefType_FileCompression,
    kPrefType_TargetApp,
    kPrefType_MaterialProperties,
    kPrefType_TempDirectory,
    kPrefType_AttachViaFile,
    kPrefType_NamedSelectionProcessing,
    kPrefType_NamedSelectionPrefixes,
    kPrefType_DoSmartUpdate,
    kPrefType_AttachFlattenedAsm,
    kPrefType_AnalysisType,
    kPrefType_SecondaryImportPref,
    kPrefType_ImportCSys,
    kPrefType_ImportWorkPoints,
    kPrefType_AdvancedGeometryProcessing,
    kPrefType_UseInstances,
    kPrefType_EnclosureSymProcessing,
    kPrefType_DecomposeDisjointFaces,
    /// <summary>
    /// The explicit 25 matches DecomposeDisjointFaces, so both names carry one value. Numbering
    /// then resumes at 26 for kPrefType_STLSDTAlgorithm.
    /// </summary>
    kPrefType_DecomposeDisjointGeometry = 25,
    kPrefType_STLSDTAlgorithm,
    kPrefType_STLCurvatureAlgorithmSharpEdgesAngle,
    kPrefType_STLCurvatureAlgorithmPlanesToleranceAngle,
    kPrefType_STLCurvatureAlgorithmIgnoreSecondaryNodes,
    kPrefType_STLAngleAlgorithmCutAngle,
    kPrefType_STLAngleAlgorithmToleranceAngle,
    kPrefType_NonTopologySpotWelds,
    kPrefType_AttachWeightClass,
    kPrefType_PlugInFacetsQuality,
    kPrefType_ComparePartsOnUpdate,
    kPrefType_PlugIn2StageAttach,
    kPrefType_ProcessNurbSurfacesUntrimmed,
    kPrefType_ComparePartsTolerance,
    kPrefType_ExplodeUnsharedComponents,
    kPrefType_ImportCSysKey,
    kPrefType_Clean,
    kPrefType_Stitch,
    kPrefType_StitchTolerance,
    kPrefType_UseCADMassProperties,
    kPrefType_GrantaMaterialProperties,
}
/// <summary>
/// Curvatures is 0 and Angles is 1.
/// </summary>
public enum eSTLSDTAlgorithm
{
    kSTLSDTAlgorithm_Curvatures,
    kSTLSDTAlgorithm_Angles,
}
/// <summary>
/// A bit mask in which Lightweight is 0 and owns no bit, so (flags &amp; kSaveFlags_Lightweight) is
/// always 0. Test for it with equality instead.
/// </summary>
public enum eSaveFlags
{
    kSaveFlags_Lightweight = 0,
    kSaveFlags_Structured = 1,
    kSaveFlags_Parameters = 2,
    kSaveFlags_Attributes = 4,
    kSaveFlags_AssociativeData = 8,
    kSaveFlags_BRep = 16,
    /// <summary>
    /// 1 + 2 + 4 + 8 + 16 = 31, every bit from Structured through BRep.
    /// </summary>
    kSaveFlags_FullData = 31,
    /// <summary>
    /// Shares bit 16 with kSaveFlags_BRep, so a mask test cannot tell the two apart.
    /// </summary>
    kSaveFlags_Mesher = 16,
}
/// <summary>
/// Codes 0 to 6, with Unknown as the default 0 and None as 1.
/// </summary>
public enum eSharedTopologyType
{
    kSharedTopologyType_Unknown,
    kSharedTopologyType_None,
    kSharedTopologyType_Automatic,
    kSharedTopologyType_Imprints,
    kSharedTopologyType_EdgeJoints,
    kSharedTopologyType_Merge,
    kSharedTopologyType_Fill,
}
/// <summary>
/// Codes 0 to 3: two single-stage modes and then the two stages of a multi-stage attach.
/// </summary>
public enum eStagedAttachMode
{
    kPlugInAttachMode_SingleStage_Heavyweight,
    kPlugInAttachMode_SingleStage_Lightweight,
    kPlugInAttachMode_MultiStage_LightweightStage,
    kPlugInAttachMode_MultiStage_HeavyweightStage,
}
/// <summary>
/// None is 0 and the default. ProgramTolerance is 1 and UserTolerance is 2.
/// </summary>
public enum eStitchPreference
{
    kStitchPreference_None,
    kStitchPreference_ProgramTolerance,
    kStitchPreference_UserTolerance,
}
/// <summary>
/// Codes 0 to 4 and then 9 and 10; 5 through 8 have no name. Unknown is -1, so the default 0 is
/// MKS.
/// </summary>
public enum eUnitType
{
    kUnitUnknown = -1,
    kUnitMKS = 0,
    kUnitCGS = 1,
    kUnitNMM = 2,
    kUnitBFT = 3,
    kUnitBIN = 4,
    kUnitUKS = 9,
    kUnitNKS = 10,
    // The names SyreNor spells: metres is MKS, millimetres NMM.
    eMeter = kUnitMKS,
    eMillimeter = kUnitNMM,
}
/// <summary>
/// Sequential codes 0 to 5, from no comparison up to full comparison.
/// </summary>
public enum eUpdateComparisonType
{
    kUpdateNoComparison,
    kUpdatePartComparison,
    kUpdateBodyComparison,
    kUpdateFaceComparison,
    kUpdateEdgeComparison,
    kUpdateFullComparison,
}
public enum epmRefType
{
    /// <summary>
    /// Every member below has an explicit value, so listing this one first does not shift the
    /// others.
    /// </summary>
    kPmRefTypeCount = 34,
    kpmRefUnknown = 0,
    /// <summary>
    /// kpmRefBody and kpmRefBRep both equal 1, so the two names cannot be told apart at run time.
    /// </summary>
    kpmRefBody = 1,
    kpmRefBRep = 1,
    kpmRefParametric = 2,
    kpmPartId = 4,
    kpmRefVertex = 8,
    kpmAsmId = 16,
    kpmRefFace = 32,
    kpmRefPlane = 64,
    kpmRefCylinder = 128,
    kpmRefCone = 256,
    kpmRefSphere = 512,
    kpmRefTorus = 1024,
    kpmRefNurb = 2048,
    kpmRefRightCyl = 4096,
    kpmRefFacetSurf = 8192,
    kpmRefEdge = 16384,
    kpmRefLine = 32768,
    kpmRefCircle = 65536,
    kpmRefEllipse = 131072,
    kpmRefCurve = 262144,
    kpmRefSpline = 524288,
    kpmRefVolume = 1048576,
    kpmRefSheet = 2097152,
    kpmRefRefPoint = 4194304,
    kpmRefRefAxis = 8388608,
    kpmRefRefPlane = 16777216,
    kpmRefRefWire = 33554432,
    kpmRefNode = 67108864,
    kpmRefElement = 134217728,
    kpmRefParameter = 268435456,
    kpmRefCoordinateSystem = 536870912,
    /// <summary>
    /// The highest single bit used, 2^30.
    /// </summary>
    kpmRefMeshConfiguration = 1073741824,
    /// <summary>
    /// Each region-mesh value is 1073741824 plus one lower bit: 1024 here, then 2048, 4096 and
    /// 8192. Those are also the bits of kpmRefTorus, kpmRefNurb, kpmRefRightCyl and
    /// kpmRefFacetSurf, so a mask test for those kinds also matches the region-mesh values. Compare
    /// these by equality.
    /// </summary>
    kpmRefVertexRegionMesh = 1073742848,
    kpmRefFaceRegionMesh = 1073743872,
    kpmRefEdgeRegionMesh = 1073745920,
    kpmRefBodyRegionMesh = 1073750016,
    /// <summary>
    /// 2147483647 is int.MaxValue, with all 31 low bits set, so any mask test against it succeeds.
    /// </summary>
    kpmRefInvalid = 2147483647,
}
