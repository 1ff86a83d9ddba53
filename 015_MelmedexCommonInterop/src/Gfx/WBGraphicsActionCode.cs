/*
 * Fourteen implicit action codes, from eGraphicsActionObsoleteAllAnnotations at 0 to
 * eGraphicsActionRemoveTreeElementAllLabels at 13. Values depend on position only, so adding a
 * member anywhere except the end shifts every later code seen by code that exchanges these as
 * integers.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum WBGraphicsActionCode
{
    eGraphicsActionObsoleteAllAnnotations,
    eGraphicsActionRedraw,
    eGraphicsActionZoomToSelection,
    eGraphicsActionElemFaceAdjacent,
    eGraphicsActionElemFaceLimits,
    eGraphicsActionLocalSurfaceMax,
    eGraphicsActionLocalSurfaceMin,
    eGraphicsActionLocalVolumeMax,
    eGraphicsActionLocalVolumeMin,
    eGraphicsActionRegenMesh,
    eGraphicsActionSaveFigureImages,
    eGraphicsActionUseSelectedRigidBodyForAttachedCamera,
    eGraphicsActionZoomToErrorPoint,
    eGraphicsActionRemoveTreeElementAllLabels
}
