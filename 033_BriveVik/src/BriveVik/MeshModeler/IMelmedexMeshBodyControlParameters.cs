/*
 * Declares body control parameters: the inherited element size plus a size control behavior.
 */
namespace BriveVik.MeshModeler
{
	public interface IMelmedexMeshBodyControlParameters : IMelmedexMeshControl
	{
		AnalysisSizeControlBehavior Behavior { get; }
	}
}
