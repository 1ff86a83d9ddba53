/*
 * Callback targets numbered 0 to 11 with unknown as 0; the Get commands targets take 3 to 6 and
 * the OnAfter targets are spread over 2, 7, 8, 9 and 11.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSPythonCodeTargetCallback : int
	{	// Members:
		kTargetUNKNOWN = 0,
		kTargetOnBeforeSolve = 1,
		kTargetOnAfterSolve = 2,
		kTargetGetBodyCommands = 3,
		kTargetGetSolveCommands = 4,
		kTargetGetContactCommands = 5,
		kTargetGetPostCommands = 6,
		kTargetOnAfterPost = 7,
		kTargetOnAfterObjectChanged = 8,
		kTargetOnAfterMeshGenerated = 9,
		kTargetOnInitialize = 10,
		kTargetOnAfterGeometryChanged = 11
	}
}
