/*
 * Declares an edge control's parameters on top of the inherited element size: a size mode, a
 * nullable division count, a behavior, and a bias given by type, option, factor and growth rate.
 */
namespace BriveVik.MeshModeler
{
	public interface IMelmedexMeshEdgeControlParameters : IMelmedexMeshControl
	{
		BriveVik.MeshModeler.AnalysisEdgeControlSizeMode SizeMode		 {get;}

		System.Nullable<int> EdgeDivision		 {get;}
		BriveVik.MeshModeler.AnalysisSizeControlBehavior Behavior		 {get;}

		BriveVik.MeshModeler.AnalysisMeshControlBiasType BiasType		 {get;}
		BriveVik.MeshModeler.BiasOptions                 BiasOption	     {get;}
		System.Nullable<double>                                 BiasFactor		 {get;}
		System.Nullable<double>                                 BiasGrowthRate	 {get;}
	}
}
