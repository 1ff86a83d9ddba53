namespace Melmedex.Common.Interop.VelmeLia;

public enum _eFractureData
{
    kFractureType,
    kFractureShape,
    /// <summary>
    /// kPositionX, kPositionY and kPositionZ take 2, 3 and 4; the normal and direction triples
    /// follow at 5 to 7 and 8 to 10.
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
    /// <summary>
    /// Takes 38, the highest value in this enum.
    /// </summary>
    kCrackFrontTetMeshSize
}
