/*
 * Defines the integer enumerations and sequentially laid-out structs used with the graphics
 * interop interfaces. Most enums number their members implicitly from zero, so member order is
 * part of the native contract, while those with explicit powers of two are combined with bitwise
 * OR. Several flag-style enums also hold composite values whose bits overlap, and the _Count
 * members give the size of index ranges.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxUtility
{
	public enum WBCellEventTypeGfx
	{
		enumAfterEditGfx,
		enumBeforeEditGfx,
		enumValidateGfx,
		enumConversionGfx
	}

	public enum WBeditorTypeGfx
	{
		eDoubleEditorGfx,
		eStepEditorGfx,
		eTransientEditorGfx
	}

	public enum WBCompositeDisplayEventTypeGfx
	{
		enumGridSelectionChanged,
		enumGridFixedSelectionChanged,
		enumChartSelectionChanged,
		enumDiagramSelectionChanged,
		enumGridDataChanged,
		enumCursorChanged,
		enumCellAfterEdit,
		enumCellBeforeEdit,
		enumCellValidate,
		enumChartStepEvent,
		enumGridCellCheck,
		enumChartCursorChanged,
		enumUIInteractionCursorMove
	}

	public enum WBCompositeNodeColumnDisplay
	{
		eCompositeNodeColumnShowAll,
		eCompositeNodeColumnOnlyFirst,
		eCompositeNodeColumnExcludeFirst,
		eCompositeNodeColumnPickEveryFourth,
		eCompositeNodeColumnPickEveryFourthExcludingFirst,
		eCompositeNodeColumnOnlyThird,
		eCompositeNodeColumnPickEveryFourthExcludingFirstThree,
		eCompositeNodeColumnExcludeFirstThree,
		eCompositeNodeColumnComplexExcludeFirst,
		eCompositeNodeColumnOnlySecond
	}

	/// <summary>
	/// Range is implicitly 1 and All and Array are assigned 1 as well, so all three names share one
	/// value; a switch cannot list them as separate cases, and formatting the value yields just one
	/// of the names.
	/// </summary>
	public enum WBCompositeDisplayMenuCommandScope
	{
		eCompositeDisplayPoint,
		eCompositeDisplayRange,
		eCompositeDisplayAll = 1,
		eCompositeDisplayArray = 1
	}

	public enum WBCompositeDisplayMenuCommand
	{
		eCompositeDisplayAdd,
		eCompositeDisplayDelete
	}

	public enum WBCompositeDisplayDefaultCommandsGfx
	{
		eCompositeDisplayDeleteGfx,
		eCompositeDisplaySelectAllGfx,
		eCompositeDisplayZoomFitGfx,
		eCompositeDisplayZoomRangeGfx
	}

	/// <summary>
	/// 0x16 is decimal 22, the bits 16, 4 and 2, so a test such as (value &amp;
	/// enumGfxPickingFilterFace) != 0 is also true for enumGfxPickingFilterBodyTransparency.
	/// </summary>
	public enum WBGfxPickingFilter
	{
		enumGfxPickingFilterBody = 1,
		enumGfxPickingFilterFace = 2,
		enumGfxPickingFilterEdge = 4,
		enumGfxPickingFilterVertex = 8,
		enumGfxPickingFilterBodyTransparency = 0x16
	}

	/// <summary>
	/// Modifiers combine by OR, for example Shift plus Ctrl gives 3.
	/// </summary>
	public enum WBGfxModifierKeys
	{
		eWBGfxKeyShift = 1,
		eWBGfxKeyCtrl = 2,
		eWBGfxKeyAlt = 4
	}

	/// <summary>
	/// The thirty-four keys run implicitly from 0 to 33, so inserting a member shifts every later
	/// key passed to get_Preference.
	/// </summary>
	public enum WBGfxPreferencesType
	{
		enumGfxSolidBackgroundStyle,
		enumGfxSolidBackgroundColor,
		enumGfxMouseLeftBtnAction,
		enumGfxMouseMiddleBtnAction,
		enumGfxMouseRightBtnAction,
		enumGfxMouseShiftLeftBtnAction,
		enumGfxMouseShiftMiddleBtnAction,
		enumGfxMouseShiftRightBtnAction,
		enumGfxMouseControlLeftBtnAction,
		enumGfxMouseControlMiddleBtnAction,
		enumGfxMouseControlRightBtnAction,
		enumGfxMouseControlWheelAction,
		enumGfxDynamic_Viewing,
		enumGfxSpaceBall,
		enumGfxExtend_Selection_Angle_Limit,
		enumGfxSig_Digits,
		enumGfxShowMinAnnotation,
		enumGfxShowMaxAnnotation,
		enumGfxContourOption,
		enumGfxEdgeOption,
		enumGfxParts_With_Contact_Transparency,
		enumGfxParts_Without_Contact_Transparency,
		enumGfxAnalysisType,
		enumGfxMouseControlShiftLeftBtnAction,
		enumGfxMouse_Rotation_Mode,
		enumGfxShow_Coupled_Physics,
		enumGfxFlexibleProbesEnabled,
		enumGfxUseAcceleratedAnimationPref,
		enumGfxShowNodeIdInSnapProbeLabel,
		enumGfxForceWhiteLightForResults,
		enumGfxObscuredLabelStyle,
		enumGfxUseSingleClickRotation,
		enumGfxLevelOfDetail,
		enumGfxEnableSectionPlanesForMeshicking
	}

	/// <summary>
	/// Implicit values 0 to 29; adding a member anywhere but the end renumbers the ones after it.
	/// </summary>
	public enum WBGfxSetInfoFlags
	{
		eTriadSetView,
		ePreferencesChanged,
		eLegendColorModeChanged,
		eMeshVisiblityChanged,
		eMaxAnnotationsChanged,
		eSlicePlaneCreated,
		eFEAnnotationColorChanged,
		eRotationStyleChanged,
		eMaxLabelsInLegendChanged,
		eShellExpansionEdgeAngle,
		eLineBodyThickness,
		eMeshFailedColorChanged,
		eMeshObsoleteColorChanged,
		eElemFaceFloodSelect,
		eNumLocalMinMaxProbesChanged,
		eProbeLineColor,
		eGeomHighlightColor,
		eGfxPerformanceOptions,
		eGfxLevelOfDetail,
		eMeshTranslucency,
		eSpotWeldBodyTranslucency,
		eFreeTypeFontName,
		eFreeTypeFontSize,
		eFreeTypeFontStyle,
		eProbeFontColor,
		eMaximumFaceAngle,
		eShowNodeIdInSnapProbeLabel,
		eAntiAliasing,
		eObscuredLabelStyle,
		eUseSectionPlanesWhenMeshPicking
	}

	/// <summary>
	/// Implicit values 0, 1 and 2; ProgramControlled is 0 and so is what a default-initialized
	/// value reads as.
	/// </summary>
	public enum UseAcceleratedAnimationPref
	{
		eUseAcceleratedAnimationPref_ProgramControlled,
		eUseAcceleratedAnimationPref_AlwaysUseStandard,
		eUseAcceleratedAnimationPref_AlwaysUseAccelerated
	}

	public enum ObscuredLabelStylePref
	{
		eObscuredLabelStylePref_ShowAsSolid,
		eObscuredLabelStylePref_ShowAsTranslucent,
		eObscuredLabelStylePref_ShowAsHidden
	}

	/// <summary>
	/// Single-bit options that combine by OR, for example eHideSteps with eVerticalBars gives 10.
	/// </summary>
	public enum WBGfxChartOptions
	{
		eShowPointsHeader = 1,
		eHideSteps = 2,
		eDiscreteNumbersOnXAxis = 4,
		eVerticalBars = 8,
		eHideRightBorderData = 0x10,
		eThickFirstCurve = 0x20
	}

	public enum WBGfxDragAction
	{
		enumGfxDragActionRotate,
		enumGfxDragActionPan,
		enumGfxDragActionZoom,
		enumGfxDragActionBoxZoom,
		enumGfxDragActionNone,
		enumGfxDragActionUndefined
	}

	/// <summary>
	/// Pan, Zoom, Rotate and ZoomWindow are single bits, but the cut-plane values are not: 0x500000
	/// is 0x400000 plus 0x100000, 0x600000 equals enumGfxCutPlane OR enumGfxDragCutPlane, and
	/// 0x700000 contains all three, so these modes are told apart by comparing with == rather than
	/// by testing one bit.
	/// </summary>
	public enum WBGfxDragMode
	{
		enumGfxDragNone = 0,
		enumGfxPan = 1,
		enumGfxZoom = 2,
		enumGfxRotate = 4,
		enumGfxZoomWindow = 8,
		enumGfxCutPlane = 0x200000,
		enumGfxDragCutPlane = 0x400000,
		enumGfxDragIsoSurface = 0x500000,
		enumGfxRunCutPlane = 0x600000,
		enumGfxDragRunCutPlane = 0x700000,
		enumGfxGizmo = 0x800000
	}

	public enum WBGfxDraw2dType
	{
		enumGfxUnknownDraw,
		enumGfxRotateDraw,
		enumGfxRulerDraw,
		enumGfxLegendDraw,
		enumGfxNoLegendDraw,
		enumGfxMultiPickDraw
	}

	public enum WBGfxGizmoMode
	{
		eFullInteractive,
		eInformational,
		eWaitingForInput,
		eCoordinateSystem,
		eCoordinateSystemHot
	}

	public enum WBGfxGridOptions
	{
		eAllowValSmallerThanMinim = 1,
		eAllowDuplicates = 2,
		eBlockEditLastRow = 4,
		eCheckMode4thColumn = 8,
		eShowNotApplicable = 0x10,
		eColumnRO2 = 0x20,
		eInterpFirstRowAsInitialTemperature = 0x40,
		eInterpFirstDepVarFirstRowAsZero = 0x80,
		eInterpSecondDepVarFirstRowAsZero = 0x100,
		eInterpThirdDepVarFirstRowAsZero = 0x200,
		eInterpForthDepVarFirstRowAsZero = 0x400,
		eInterpFifthDepVarFirstRowAsZero = 0x800,
		eInterpSixthDepVarFirstRowAsZero = 0x1000
	}

	/// <summary>
	/// Thin is 0 and Thick is 5, with no named value in between.
	/// </summary>
	public enum WBGfxLineBodyThickness
	{
		eWBGfxLineBodyThickness_Thin,
		eWBGfxLineBodyThickness_Thick = 5
	}

	/// <summary>
	/// Off, On and Next are 0, 1 and 2, and the modes from 4 to 0x40 are single bits, but the later
	/// ones overlap: 0x70 is 0x40, 0x20 and 0x10 together, and 0x90 through 0x96 all carry the 0x80
	/// and 0x10 bits, so a mode is identified by its whole value.
	/// </summary>
	public enum WBGfxPickMode
	{
		enumGfxPickModeOff,
		enumGfxPickModeOn,
		enumGfxPickModeNext,
		enumGfxPickModeVector = 4,
		enumGfxPickModeAxis = 8,
		enumGfxPickModeProbe = 0x10,
		enumGfxPickModeLabel = 0x20,
		enumGfxPickModeFEARayMode = 0x40,
		enumGfxPickModeBoxMode = 0x70,
		enumGfxPickModeFEABoxMode = 0x80,
		enumGfxPickModeFEABoxVolumeMode = 0x90,
		enumGfxPickModeFEACircleMode = 0x91,
		enumGfxPickModeFEAPolygonMode = 0x92,
		enumGfxPickModeFEALassoMode = 0x93,
		enumGfxPickModeFEAPointProbe = 0x94,
		enumGfxPickModeFEAUniformGrid = 0x95,
		enumGfxPickModeFEALassoExteriorMode = 0x96
	}

	public enum WBGfxPredefinedView
	{
		enumGfxFront,
		enumGfxBack,
		enumGfxRight,
		enumGfxLeft,
		enumGfxTop,
		enumGfxBottom,
		enumGfxIso,
		enumGfxFit,
		enumGfxLookAt
	}

	public enum WBGfxRotateViewMode
	{
		eRotateFreely,
		eRotatePitch,
		eRotateYaw,
		eRotateRoll
	}

	/// <summary>
	/// eNoSelection is -1, so eX starts at 0 and eCenter is 12; a default-initialized
	/// WBGfxSelection is therefore eX, not eNoSelection.
	/// </summary>
	public enum WBGfxSelection
	{
		eNoSelection = -1,
		eX,
		eY,
		eZ,
		eRotXY,
		eRotYZ,
		eRotXZ,
		ePlaneXY,
		ePlaneXZ,
		ePlaneYZ,
		eXNEG,
		eYNEG,
		eZNEG,
		eCenter
	}

	/// <summary>
	/// General settings run 0 to 7, and the gizmo locks restart at 0x1000 (4096) and count up to
	/// 4104, so the two groups never share a value.
	/// </summary>
	public enum WBGfxSettingsType
	{
		enumGfxUnknownSettings,
		enumGfxRotationalCenter,
		enumGfxAnimating,
		enumGfxRulerUnitSystem,
		enumGfxLegendUnitSystem,
		enumGfxLegendEvents,
		enumGfxWindowEvents,
		enumGfxAnnoMoveEvents,
		enumGfxGizmoLockXYPLANE = 0x1000,
		enumGfxGizmoLockYZPLANE,
		enumGfxGizmoLockZXPLANE,
		enumGfxGizmoLockXVECTOR,
		enumGfxGizmoLockYVECTOR,
		enumGfxGizmoLockZVECTOR,
		enumGfxGizmoLockXYARC,
		enumGfxGizmoLockYZARC,
		enumGfxGizmoLockZXARC
	}

	/// <summary>
	/// Values 0 to 4 form a plain sequence in which 3 shares bits with 1 and 2, so compare them
	/// with ==; only Generic (8) and RunCutPlane (16) sit on bits of their own.
	/// </summary>
	public enum WBGfxToolType
	{
		enumGfxUnknownTool,
		enumGfxSliceTool,
		enumGfxIsoSurfaceTool,
		enumGfxFEASelectionTool,
		enumGfxProbeTool,
		enumGfxGenericTool = 8,
		enumGfxRunCutPlaneTool = 0x10
	}

	/// <summary>
	/// Seventy-nine positional values from 0 to 78 (eMove_Index); inserting a member renumbers
	/// every later index.
	/// </summary>
	public enum WBGfxCursorModeIndex
	{
		eDefault_Index,
		ePan_Index,
		eZoom_Index,
		eRotate_Index,
		eBoxZoom_Index,
		eYaw_Index,
		ePitch_Index,
		eRoll_Index,
		ePart_Index,
		eSurface_Index,
		eCylinder_Index,
		eEdge_Index,
		eXPlus_Index,
		eYPlus_Index,
		eZPlus_Index,
		eXMinus_Index,
		eYMinus_Index,
		eZMinus_Index,
		eIso_Index,
		eVertex_Index,
		eCutplane_Index,
		eDragPlane_Index,
		eLabel_Index,
		eDirection_Index,
		eIDC_X_Index,
		eIDC_Y_Index,
		eIDC_Z_Index,
		eBody_Index,
		e2DLine_Index,
		e2DPoint_Index,
		eCrsCros_Index,
		eCurZPSmall_Index,
		eCursBig_Index,
		eCursor1_Index,
		eCursorD_Index,
		eCursorR_Index,
		eCursorS_Index,
		eCursorU_Index,
		eDragging_Index,
		eHand_Index,
		eHyperlink_Index,
		eLinebody_Index,
		eLineEdge_Index,
		eNoDragging_Index,
		eOther_Index,
		ePtRotate_Index,
		eSelectNext_Index,
		eSelectRotationPt_Index,
		eSheetBody_Index,
		eSketchCoin_Index,
		eSketchHoriz_Index,
		eSketching_Index,
		eSketchTang_Index,
		eSketchVert_Index,
		eSpot_Index,
		eWaitCursor_Index,
		ePtRotateSelect_Index,
		ePanSelect_Index,
		ePitchSelect_Index,
		eRollSelect_Index,
		eRotateSelect_Index,
		eYawSelect_Index,
		eZoomSelect_Index,
		eBoxSelect_Index,
		eXAxis_Index,
		eYAxis_Index,
		eZAxis_Index,
		eOrigin_Index,
		eSizeAll_Index,
		eSizeNS_Index,
		eSizeWE_Index,
		eNode_Index,
		eElement_Index,
		eElementFace_Index,
		eHorizontal_Index,
		eRight_Diagonal_Index,
		eVertical_Index,
		eLeft_Diagonal_Index,
		eMove_Index
	}

	/// <summary>
	/// Structs in C# default to sequential layout, so fields are marshaled in declaration order;
	/// these four ints take 16 bytes.
	/// </summary>
	public struct WBCDLineAttInfo_
	{
		public int WBCDL_LineWidth;

		public int WBCDL_Line2DStyle;

		public int WBCDL_PointStyle;

		public int WBCDL_PointSize;
	}

	/// <summary>
	/// Six ints in declared order, 24 bytes in all.
	/// </summary>
	public struct WBCDChartGridOptions_
	{
		public int ChartScale;

		public int ChartGridlines;

		public int ChartOptions;

		public int GridOptions;

		public int HideColumnIndex;

		public int HideRowIndex;
	}

	/// <summary>
	/// Holding an object marshaled as IUnknown makes this struct non-blittable, so the marshaler
	/// builds a native copy and converts the reference to an interface pointer on each crossing.
	/// </summary>
	public struct WBCDDataChangeInfo_
	{
		public int WBCDDCI_type;

		public int WBCDDCI_row;

		public int WBCDDCI_column;

		public double WBCDDCI_indepValue;

		public double WBCDDCI_oldValue;

		public double WBCDDCI_newValue;

		[MarshalAs(UnmanagedType.IUnknown)]
		public object WBCDDCI_pRes;
	}

	/// <summary>
	/// The string field is converted to and from a BSTR when the struct crosses to native code.
	/// </summary>
	public struct WBCDNodeDataStringStep_
	{
		public double dblTime;

		[MarshalAs(UnmanagedType.BStr)]
		public string bstStringStep;
	}

	/// <summary>
	/// With the default packing of 8, the short at offset 4 is followed by two padding bytes so the
	/// double starts at 8, and the final int at 16 is padded to a total size of 24 bytes.
	/// </summary>
	public struct WBCDMarkersInfo_
	{
		public int WBCDM_Style;

		public short WBCDM_Fixed;

		public double WBCDM_Value;

		public int WBCDM_StyleMisc;
	}

	public enum WBCDAttNode
	{
		eWBCDAttNone,
		eWBCDAttModal
	}

	/// <summary>
	/// Thirty-seven implicit values from 0 to 36, so only appending keeps the earlier numbers
	/// unchanged.
	/// </summary>
	public enum WBCDDataTypeInfo_
	{
		eWBCDDTNone,
		eWBCDDTMode,
		eWBCDDTResult,
		eWBCDDTProbe,
		eWBCDDTAnalysis,
		eWBCDDTLoad,
		eWBCDDTLoadAccel,
		eWBCDDTLoadRotation,
		eWBCDDTLoadJCond,
		eWBCDDTLoadOther,
		eWBCDDTEnv,
		eWBCDDTEnvChildren,
		eWBCDDTOther,
		eWBCDDTLoadBolt,
		eWBCDDTAnalysisTimelineOnly,
		eWBCDDTTestEnv,
		eWBCDDTEmptyData,
		eWBCDDTChartData,
		eWBCDDTPSDLoad,
		eWBCDDTPSDProbe,
		eWBCDDTRSLoad,
		eWBCDDTThickness,
		eWBCDDTGeneralLoad,
		eWBCDDTSkipTime,
		eWBCDDTModeCampbell,
		eWBCDDTExternalLoad,
		eWBCDDTNonlinearStiffness,
		eWBCDDTAnswerSet,
		eWBCDDTNonlinearAdaptivity,
		eWBCDDTBearing,
		eWBCDDTResponsePSDTool,
		eWBCDDTTopoConstraint,
		eWBCDDTFatigueTool,
		eWBCDDTElementControls,
		eWBCDDTImportedLoad,
		eWBCDDTImportedPlies,
		eWBCDDTImportedFlexibleConnection
	}

	/// <summary>
	/// eWBCDDCINone is 0 and the rest are single bits, so for example Add with Paste gives 9 and
	/// None means no flag is set.
	/// </summary>
	public enum WBCDDataChangeInfoType
	{
		eWBCDDCINone,
		eWBCDDCIAdd = 1,
		eWBCDDCIChangeExist = 2,
		eWBCDDCIChangeNew = 4,
		eWBCDDCIPaste = 8
	}

	/// <summary>
	/// eWBCDI_Count is 1, the number of entries before it.
	/// </summary>
	public enum WBCDInfoIndex
	{
		eWBCDI_ClearStepSelection,
		eWBCDI_Count
	}

	/// <summary>
	/// eWBCDNIDbl_Count is 8, one per preceding index.
	/// </summary>
	public enum WBCDNodeInfoDoubleIndex
	{
		eWBCDNID_Polar_Viewport_XMin,
		eWBCDNID_Polar_Viewport_XMax,
		eWBCDNID_Polar_Viewport_YMin,
		eWBCDNID_Polar_Viewport_YMax,
		eWBCDNID_Polar_RangeMin,
		eWBCDNID_Polar_RangeMax,
		eWBCDNID_Polar_LabelsInRadians,
		eWBCDNID_ConstantLoad_InitialTemperature,
		eWBCDNIDbl_Count
	}

	/// <summary>
	/// Members run 0 to 13, value 14 has no name, and the rest restart at 15, so eWBCDNI_Count is
	/// 37 and a range sized by it includes the unnamed slot 14.
	/// </summary>
	public enum WBCDNodeInfoIndex
	{
		eWBCDNI_Unit,
		eWBCDNI_DisplayTime,
		eWBCDNI_EmptyDataAnimated,
		eWBCDNI_PerColumnEdit,
		eWBCDNI_ColumnVisibility,
		eWBCDNI_IsVaryingLoad,
		eWBCDNI_IsDisplacement,
		eWBCDNI_IsGeneralChart,
		eWBCDNI_CurvesAppearance,
		eWBCDNI_CyclicType,
		eWBCDNI_CyclicModes,
		eWBCDNI_Animating,
		eWBCDNI_IsOnPath,
		eWBCDNI_SourceLastMenu,
		eWBCDNI_UnitTimeIndependent = 15,
		eWBCDNI_MeshIdentifier,
		eWBCDNI_TopoOptResult,
		eWBCDNI_IsStepDependentLoad,
		eWBCDNI_StepDependentLoadInitialValue,
		eWBCDNI_StepSubstepData,
		eWBCDNI_NeedPolarChart,
		eWBCDNI_SamplingPoints,
		eWBCDNI_NeedWaterfallChart,
		eWBCDNID_WaterfallRows,
		eWBCDNID_WaterfallCols,
		eWBCDNI_WaterfallLegend,
		eWBCDNI_DisplayStepsTextInTimeline,
		eWBCDNI_AMResult,
		eWBCDNI_InverseSteps,
		eWBCDNI_InverseSubsteps,
		eWBCDNI_HasNonCyclicLoading,
		eWBCDNI_IsLoadTablNonCyclicIndep,
		eWBCDNI_IsLoadComplexDefined,
		eWBCDNI_IsMultistage,
		eWBCDNI_OnlyDblMaxSkipCurveDraw,
		eWBCDNI_AllCracksSelectionMode,
		eWBCDNI_Count
	}

	/// <summary>
	/// Two ints in declared order, 8 bytes.
	/// </summary>
	public struct WBCDTreeElemID
	{
		public int WBCDTE_Id;

		public int WBCDTE_Comp;
	}

	public enum WBCDUpdateSpecificType
	{
		eUSNone,
		eUSUpdCompPropStepControls,
		eUSUpdCompSetAnimationFrames
	}

	/// <summary>
	/// Implicit values 0 to 3, with 0 meaning eWBLoadBy_NoComplex and therefore also the default
	/// value.
	/// </summary>
	public enum WBLoadComplexDefineBy
	{
		eWBLoadBy_NoComplex,
		eWBLoadBy_ComplexComponents,
		eWBLoadBy_ComplexGeometry,
		eWBLoadBy_ComplexNormalTo
	}
}
