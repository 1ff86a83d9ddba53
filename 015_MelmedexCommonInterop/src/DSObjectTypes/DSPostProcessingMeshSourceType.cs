/*
 * Post-processing mesh source: program chooses 0, mechanical 1, result file 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPostProcessingMeshSourceType : int
	{	// Members:
		kDSPostProcessingMeshSource_PROGRAM_CHOOSES = 0,
		kDSPostProcessingMeshSource_MECHANICAL = 1,
		kDSPostProcessingMeshSource_RESULT_FILE = 2
	}
}
