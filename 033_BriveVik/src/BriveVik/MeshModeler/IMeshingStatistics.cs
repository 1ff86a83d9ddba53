/*
 * Declares mesh statistics queries: whether a topology has region mesh data, a statistics info
 * object for a collection, element and node totals, nodes per edge, and node and element
 * distributions by kind.
 */
namespace BriveVik.MeshModeler
{
	using OblaLio.ElroNia.ComponentReferences;
	using System.Collections.Generic;

	public interface IMeshingStatistics
	{
		bool               HasRegionMeshData        (IMelmedexTopologyReference topologyReference);
		IMeshStatisticsInfo GetMeshStatisticsInfo   (ICollection<IMelmedexTopologyReference> topologyReferences);

		/// <summary>
		/// The two overloads return the same element and node totals through out parameters, one
		/// for a single topology and one for a collection.
		/// </summary>
		void               GetMeshStatistics(IMelmedexTopologyReference topologyReference,  out int totalNumElements, out int totalNumNodes);
		void               GetMeshStatistics(ICollection<IMelmedexTopologyReference> topologyReferences, out int totalNumElements, out int totalNumNodes);

		int GetNumNodesPerEdge(IMelmedexTopologyReference topoReference);

		/// <summary>
		/// Gives mid, corner and shared node counts and element counts by shape; unlike
		/// IMeshStatisticsInfo, it has no boundary or match nodes and reports a single numPolyElems
		/// count.
		/// </summary>
		void GetNodeAndElementDistributions(
	ICollection<IMelmedexTopologyReference> topologyReferences,
	out int    numMidNodes,
	out int    numCornerNodes,
	out int    numSharedNodes,
	out int    numLineElems,
	out int    numBeamElems,
	out int    numTriElems,
	out int    numQuadElems,
	out int    numWedgeElems,
	out int    numPyramidElems,
	out int    numTetElems,
	out int    numHexElems,
	out int    numPolyElems);

		/// <summary>
		/// This overload returns the same outputs as the one above, for a single topology
		/// reference.
		/// </summary>
		void GetNodeAndElementDistributions(
	IMelmedexTopologyReference topologyReference,
	out int    numMidNodes,
	out int    numCornerNodes,
	out int    numSharedNodes,
	out int    numLineElems,
	out int    numBeamElems,
	out int    numTriElems,
	out int    numQuadElems,
	out int    numWedgeElems,
	out int    numPyramidElems,
	out int    numTetElems,
	out int    numHexElems,
	out int    numPolyElems);
	}
}
