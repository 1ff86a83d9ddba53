/*
 * Keys for fracture data, numbered implicitly 0 to 39 in declaration order; each vector takes
 * three consecutive keys.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eFractureData
    {
        kFractureType,
        kFractureShape,
        /// <summary>
        /// Position uses 2 to 4, face normal 5 to 7 and direction 8 to 10, each in X, Y, Z order.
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
        /// Buffer scale X, Y and Z take 28 to 30.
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
        /// <summary>
        /// Last key, with value 39; a member added after it would get 40.
        /// </summary>
        kFractureOnNonTetMesh
    }
}
