/*
 * Declares an IUnknown-based COM interface with two void methods, Dummy1 and Dummy2, each taking a
 * long list of by-value parameters, most of them enums from this namespace. Neither method returns
 * data or has out parameters. The using directive brings agmGeomObjects types into scope for the
 * parameter lists.
 */
using Melmedex.Common.Interop.agmGeomObjects;

namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Casting a COM object to this interface queries for this IID and throws InvalidCastException if
/// the object does not supply it.
/// </summary>
[global::System.Runtime.InteropServices.GuidAttribute("e377f9f2-54c0-4cbd-8582-02c99eeb850f")]
[global::System.Runtime.InteropServices.ComImportAttribute()]
[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IAGTYPES_DUMMY
{

    /// <summary>
    /// ComImport with InternalCall leaves the body to the runtime, which calls through the vtable
    /// slot after IUnknown's three. Parameters go across by position, and the shown enums use int
    /// as their underlying type, so each passes as a 32-bit value. Inserting, dropping or
    /// reordering any parameter shifts every later argument.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Dummy1(idlDatumPoint3dRep sIdlDatumPoint3dRep, ansMCNPMaterial eAnsMCNPMaterial, ansBodyType eAnsBodyType, ansBodyCheckType eAnsBodyCheckType, ansBodyUpdateFilter eAnsBodyUpdateFilter, ansBodyAttributeField eAnsBodyAttributeField, ansSweepAlignment eAnsSweepAlignment, ansYN eAnsYN, ansOO eAnsOO, ansRestrictType eAnsResrictedType, featureChangeType eFeatureChangeType, ansTreeviewUpdate eAnsTreeviewUpdate, ansFacetType eAnsFacetType, ansTopoType eAnsTopoType, ansSelectionType eAnsSelectionType, ansSelectionInfo sAnsSelectionInfo, ansEdgeType eAnsEdgeType, ans_constraint_type eAns_constraint_type, g_status eG_status, ansSketchType eAnsSketchType, ansSplitType eAnsSplitType, ansPObjType eAnsPObjType, ansExType eAnsExType, ansPlaneSubtype eAnsPlaneSubtype, ansXFormType eAnsXFormType, ansBodyErrorType eAnsBodyErrorType, ansFeatureErrorType eAnsFeatureErrorType, ansExDirType eAnsExDirType, ansDirType eAnsDirType, ansDispType eAnsDispType, ansTransType eAnsTransType, ansTangentType eAnsTangentType, ansChamfType eAnsChamfType, ansCallCode eAnsCallCode, valteFenType eValteFenType, ansMergeType eAnsMergeType, ansFPointType eAnsFPointType, ansFPointDefType eAnsFPointDefType, ansFFaceSplitType eAnsFFaceSplitType, ansFFaceSplitConnectLocationsType eAnsFFaceSplitConnectLocationsType, ansFSkinProfileSelType eAnsFSkinProfileSelType, ansFCurveDefType eAnsFCurveDefType, ansShellSelectType eAnsShellSelectType, ansAdjacentType eAnsAdjacentType, ansParamType eAnsParamType, ansParamRangeType eAnsParamRangeType, drawStyle eDrawStyle);

    /// <summary>
    /// Occupies the next vtable slot, so swapping it with Dummy1 sends calls to the wrong method.
    /// Its last four parameters keep the _BIDL_NAME_ names; among them BodyFilterOption ranges 0 to
    /// 2 and SelectionMethod 0 to 1. A failing HRESULT surfaces as an exception, since the return
    /// is void.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Dummy2(ansICValveProfileType eAinsICValveProfileType, ansICValveType eAnsICValveType, ansICPistonType eAnsICPistonType, ansICInletPlenumType eAnsICInletPlenumType, ansICOutletPlenumType eAnsICOutletPlenumType, ansSliceType eAnsSliceType, ansProjectionOption eAnsProjectionOption, ansInverseVolumeType eAnsInverseVolumeType, ansBodyOpType eAnsBodyOpType, ansBodyOpOrigin eAnsBodyOpOrigin, ansWireToolType eAnsWireToolType, ansWireToolDefType eAnsWireToolDefType, ansWireAlignType eAnsWireAlignType, ansDefinitionType eAnsDefinitionType, ansEnclosureShape eAnsEnclosureShape, ansCylinderAlignment eAnsCylinderAlignment, ansEnclosureModel eAnsEnclosureModel, ansSymmetryModel eAnsSymmetryModel, ansSurfaceExtExtent eAnsSurfaceExtExtent, ansSurfaceExtType eAnsSurfaceExtType, ansFaceExtType eAnsFaceExtType, ansSolidExtExtent eAnsSolidExtExtent, ansCurStateType eAnsCurStateType, VIEW_STATES eVIEW_STATES, ansFeatureState eAnsFeatureState, ansModelState eAnsModelState, ansUndoRecordTypes eAnsUndoRecordTypes, crossSectionType eCrossSectionType, csOffsetType eCsOffsetType, ansPatternType eAnsPatternType, windingRouting eWindingRouting, windingPCSType eWindingPCSType, ansPrimitiveType eAnsPrimitiveType, ansShellPrimitiveType eAnsShellPrimitiveType, ansBooleanType eAnsBooleanType, ansReleaseState eAnsReleaseState, ansLatticeType eAnsLatticeType, ansLatticeSymmetryType eAnsLatticeSymmetryType, ansAnalysisToolsType eAnsAnalysisToolsType, ansEntityType eAnsEntityType, ansSmallEntityType eAnsSmallEntityType, ansSurfaceType eAnsSurfaceType, ansSupportedCAD eAnsSupportedCAD, ansCycSymPreviewFacets eAnsCycSymPreviewFacets, ansSharedTopo eAnsSharedTopo, ansToleranceType eAnsToleranceType, ansRepairToolsType eAnsRepairToolsType, ansHitLocationType eAnsHitLocationType, ansFaultType eAnsFaultType, ansRepairToolsMethod eAnsRepairToolsMethod, ansRepairToolsErrorCodes eAnsRepairToolsErrorCodes, ansBRepType eAnsBRepType, ansGeomTag sAnsGeomTag, ansProfileMatch sAnsProfileMatch, ansBodyClashType _BIDL_NAME_0000, ansListMoveDirection _BIDL_NAME_0001, BodyFilterOption _BIDL_NAME_0002, SelectionMethod _BIDL_NAME_0003);
}
