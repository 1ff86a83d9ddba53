/*
 * Two refinement algorithms: general remeshing as 0, mesh splitting as 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNonlinearAdaptivityControlsRefinementAlgorithmType : int
	{
		kDSNonlinearAdaptivityControls_GeneralRemeshing = 0,
		kDSNonlinearAdaptivityControls_MeshSplitting = 1
	}
}
