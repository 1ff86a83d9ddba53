/*
 * Load step saving: none 0, last 1, all 2, specify 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRestartSaveAtLoadStep : int
	{	// Members:
		kSaveLoadStepNone = 0,
		kSaveLoadStepLast = 1,
		kSaveLoadStepAll = 2,
		kSaveLoadStepSpecify = 3
	}
}
