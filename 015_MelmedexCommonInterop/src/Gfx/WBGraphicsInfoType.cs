/*
 * Integer codes whose values come from position plus two explicit anchors. Members from
 * enumWBLicenseType at 0 through enumWBPeaksProbeVisibility at 40 are implicit, so inserting one
 * there would shift everything up to the first anchor.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum WBGraphicsInfoType
{
    enumWBLicenseType = 0,
    enumWBMotionMode,
    enumWBProbeAnimation,
    enumWBReportGenerationMode,
    enumWBErodedNodeVisibility,
    enumWBErodedNodesPossible,
    enumWBAnnotationLabelVisibility,
    enumWBExpansionAnimation,
    enumWBVertexContourMode,
    enumWBScaleChanged,
    enumWBNodeNumberAnnotationBegin,
    enumWBNodeNumberAnnotationEnd,
    enumWBNodeNumberAnnotationStep,
    enumWBExplodeViewFactor,
    enumWBExplodeViewCsysId,
    enumWBFastExplode,
    enumWBFastMoveNode,
    enumWBExplodeReset,
    enumWBElementNumberAnnotationBegin,
    enumWBElementNumberAnnotationEnd,
    enumWBElementNumberAnnotationStep,
    enumWBAnalysisPlyOrientation,
    enumWBIsDoingImageToFile,
    enumWBShowCloseVertices,
    enumWBShowCappingSlices,
    enumWBShowCappingBodyColor,
    enumWBPrtViewNeedsFontChange,
    enumWB3DExportFormat,
    enumWBIsImgResEnhanced,
    enumWBElemOrientScalingFactor,
    enumWBElemOrientUniformGrid,
    enumWBElemOrientUniformGridFactor,
    enumWBElemOrientTriadDisplayStyle,
    enumWBElemOrientPrincipalDisplay,
    enumWBResultPlotStyle,
    enumWBElemOrientDefinedBy,
    enumWBEdgeDirectionVisibility,
    enumWBRangeAtFrame,
    enumWBImportedLoad,
    enumImportedLoadRescaleByMagnitude,
    enumWBPeaksProbeVisibility,
    /// <summary>
    /// Set to 41, the same value it would get implicitly, which pins it even if earlier members
    /// change.
    /// </summary>
    enumWBDebugAMVisuals = 41,
    /// <summary>
    /// Jumps to 48, leaving 42 to 47 unused; later members count on from here, so
    /// enumWBKeyFrameResult is 50 and enumWBForceDatabaseSave is 65.
    /// </summary>
    enumWBInteractiveAMHangAngle = 48,
    enumWBInteractiveAMZSupport,
    enumWBKeyFrameResult,
    enumWBKeyFrameResultCheckBox,
    enumWBInteractiveAnimateAttachedCamera,
    enumWBTimelineVisibilityChanged,
    enumWBTabularDataVisibilityChanged,
    enumWBPostPreferencesChanged,
    enumWBAttachedCameraPartId,
    enumWBSketchEditorPixelTolerance,
    enumWBSketchEditorActive,
    enumWBExtendedDrawDuringReportGeneration,
    enumWBPrintPreviewMode,
    enumWBSnappingProbeLabelsEnabled,
    enumWBVector3DConstantSize,
    enumWBVectorsVariationLoadEnableOptions,
    enumWBBoundingMeshEdges,
    enumWBForceDatabaseSave
}
