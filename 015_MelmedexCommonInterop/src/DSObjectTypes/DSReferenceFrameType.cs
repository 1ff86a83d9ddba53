/*
 * Reference frame kinds 0 to 5, unknown as 0; the two SALE members take 4 and 5.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSReferenceFrameType : int
	{	// Members:
		kReferenceFrameTypeUnknown = 0,
		kReferenceFrameTypeLagrangian = 1,
		kReferenceFrameTypeEulerianVirtual = 2,
		kReferenceFrameTypeParticle = 3,
		kReferenceFrameTypeSALEDomain = 4,
		kReferenceFrameTypeSALEFill = 5
	}
}
