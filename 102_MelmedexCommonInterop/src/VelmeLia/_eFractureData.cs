/*
 * Fracture and crack settings indexed by position from 0, so each value is its declaration order.
 * For example, kPositionX is 2 and kCrackFrontTetMeshSize is 38.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eFractureData
	{
		kFractureType = 0,        
		kFractureShape,     
		/// <summary>
		/// Position, face normal, direction and buffer scale each come as consecutive X, Y, Z
		/// triples, so Z is X plus 2.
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
		kCrackFrontTetMeshSize,
	} 
}
