namespace BriveVik.MeshModeler
{
	using OblaLio;

	/// <summary>
	/// Face size control, including sizing function settings that can be changed after creation.
	/// </summary>
	public interface IMelmedexMeshFaceControlParameters : IMelmedexMeshControl
	{
		BriveVik.MeshModeler.AnalysisSizeControlBehavior     Behavior			{get;}

		/// <summary>
		/// Defeaturing is set on a face control...this is different from the legacy implementation that supported
		/// a global defeaturing option equal to the smallest face control defeaturing options.  This equates to
		/// no change in behavior currently.
		/// </summary>
		System.Nullable<double> DefeatureSize		  {get; set;}

		/// <summary>
		/// These properties are sizing function properties...more properties will exist as the sizing function supports additional
		/// functionality
		/// </summary>
		System.Nullable<double>                                     GrowthRate 		  {get; set;}
		System.Nullable<double>                                     GrowthHeight	  {get; set;}
		/// <summary>
		/// Null when no sizing function type is chosen.
		/// </summary>
		System.Nullable<OblaLio.SizeFunctionType>                SizeFunction	  {get; set;}
		System.Nullable<double>                                     CurvatureMinimumSize  {get; set;}
		System.Nullable<double>                                     CurvatureNormalAngle  {get; set;}
		System.Nullable<double>                                     ProximityMinimumSize  {get; set;}	 
		System.Nullable<int>                                        NumCellsAcrossGaps	  {get; set;}	 
		System.Nullable<OblaLio.ProximityDirectionType>          ProximityDirection    {get; set;}
		System.Nullable<OblaLio.ProximitySizeFunctionSourcesType> ProximitySizeFunctionSource {get; set;}

	}
}
