/*
 * Declares a match control's transformation option and its nullable default tolerance.
 */
namespace BriveVik.MeshModeler
{
	public interface IMelmedexMeshMatchControlParameters
	{
		BriveVik.MeshModeler.MatchTransformationOptions Transformation	 {get;}
		System.Nullable<double>                                DefaultTolerance	 {get;}
	}
}
