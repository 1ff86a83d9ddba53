/*
 * Declares 46 fracture data keys, numbered implicitly from 0 (kFractureType) to 45
 * (kInnerFractureFrontRefId).
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eFractureData
{
    kFractureType,
    kFractureShape,
    /// <summary>
    /// Each X, Y, Z triple takes consecutive values: 2 to 4 here, 5 to 7 for kFaceNormal and 8 to
    /// 10 for kDirection. Inserting a member inside a triple splits it.
    /// </summary>
    kPositionX,
    kPositionY,
    kPositionZ,
    kFaceNormalX,
    kFaceNormalY,
    kFaceNormalZ,
    kDirectionX,
    kDirectionY,
    kDirectionZ,
    kMinorRadius,
    kMajorRadius,
    kIntegrationRadius,
    kNumberOfContours,
    kNumberOfDivisions,
    kNumberOfCircularDivisions,
    kFAZRadius,
    kFAZHeight,
    kNumberOfDivisionInFAZ,
    kNumberOfDivisionOnGrid,
    kFractureFrontRefId,
    kDiscontinuityPlusPlanRefId,
    kDiscontinuityMinusPlanRefId,
    kFAZInterfaceQuadRefId,
    kFAZInterfaceTriRefId,
    kHexInterfaceQuadRefId,
    kHexInterfaceTriRefId,
    /// <summary>
    /// kBufferScaleX, kBufferScaleY and kBufferScaleZ follow the same pattern at 28, 29 and 30.
    /// </summary>
    kBufferScaleX,
    kBufferScaleY,
    kBufferScaleZ,
    kProjectCrack,
    kAlignCrack,
    kCrackId,
    kFractureMeshType,
    kCrackMeshGrowthRatio,
    kCrackSurfacePoints,
    kCrackSurfacePointsIndices,
    kCrackFrontTetMeshSize,
    kFractureOnNonTetMesh,
    kCrackPartId,
    kCrackBodyRefId,
    kInnerMinorRadius,
    kInnerMajorRadius,
    kInnerNumberOfDivisions,
    kInnerFractureFrontRefId
}
