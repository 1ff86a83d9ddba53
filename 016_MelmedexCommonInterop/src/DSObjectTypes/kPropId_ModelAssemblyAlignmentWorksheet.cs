/*
 * Five property ids numbered 1 to 5; zero has no name, so a default value matches no member.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum kPropId_ModelAssemblyAlignmentWorksheet 
	{
		PROPID_SourceCopyNumber = 1,
		PROPID_AlignmentSourceCoordinateSystem = 2,
		PROPID_AlignmentTargetCoordinateSystem = 3,
		PROPID_AlignmentStatus = 4,
		PROPID_TransformOriginal = 5
	}
}
