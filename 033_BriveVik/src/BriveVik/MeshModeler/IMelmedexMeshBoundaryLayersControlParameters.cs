/*
 * Declares the read-only parameters of a boundary layers control: an inflation option plus
 * nullable counts and nullable doubles for ratios, rates, heights and thicknesses.
 */
namespace BriveVik.MeshModeler
{
	public interface IMelmedexMeshBoundaryLayersControlParameters
	{
		/// <summary>
		/// This option picks how the layers are specified, for example by total thickness, by first
		/// layer thickness or by smooth transition.
		/// </summary>
		BriveVik.MeshModeler.InflationOptions InflationOptions	{get;}

		System.Nullable<double>	                     TransitionRatio 	{get;}
		System.Nullable<int>	                     MaxLayers       	{get;}
		System.Nullable<double>	                     GrowthRate	     {get;}
		System.Nullable<int>	                     NumLayers       	{get;}

		System.Nullable<double>	                     FirstLayerHeight	{get;}
		System.Nullable<double>	                     FirstAspectRatio	{get;}
		System.Nullable<double>	                     AspectRatio	    {get;}
		System.Nullable<double>	                     MaxThickness       {get;}
	}
}
