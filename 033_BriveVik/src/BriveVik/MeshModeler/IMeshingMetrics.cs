/*
 * Declares metric queries that return the maximum, minimum, average and standard deviation through
 * out parameters, for one topology reference or for a collection of them.
 */
namespace BriveVik.MeshModeler
{
	using OblaLio.ElroNia.ComponentReferences;
	using System.Collections.Generic;

	public interface IMeshingMetrics
	{
		void GetMeshMetrics(IMelmedexTopologyReference topologyReference,  out double maxMetric, out double minMetric, out double avgMetric, out double stdDeviation);
		void GetMeshMetrics(ICollection<IMelmedexTopologyReference> topologyReferences, out double maxMetric, out double minMetric, out double avgMetric, out double stdDeviation);
	}
}
