/*
 * Declares a contract that exposes two collections of topology references, the inflation targets
 * and the inflation boundaries, each read through a getter and extended through its matching Add
 * method.
 */
namespace BriveVik.MeshModeler
{
	using OblaLio.ElroNia.ComponentReferences;
	using System.Collections.Generic;

	public interface IBoundaryLayersControlCollection
	{
		ICollection<IMelmedexTopologyReference> InflationTargets
		{   
			get;
		}

		ICollection<IMelmedexTopologyReference> InflationBoundaries
		{   
			get;
		}

		void AddInflationTargets  (ICollection<IMelmedexTopologyReference> modifiedTargets);
		void AddInflationBoundaries(ICollection<IMelmedexTopologyReference> modifiedBoundaries);
	}
}
