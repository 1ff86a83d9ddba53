/*
 * Blends defined by nominal edges. They have a settable map from each face pair to the fillet edge
 * between them, and they look up modeler edges in a form.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	public interface INominalEdgeBlends : INominalBlends, IBaseBlends<INominalBlends>, IHasChildrenBlends<INominalBlends>, ICloneableBlends<INominalBlends>, IOffsetBlends<INominalBlends>
	{
		ICollection<INominalEdge> NominalEdges { get; }

		IDictionary<INominalFace, Dictionary<INominalFace, INominalEdge>> FilletEdgeMap { get; set; }

		bool RemoveRedundantEdges { get; }

		IEdge FindEdge(INominalForm form, INominalEdge nomEdge, IDictionary<INominalEdge, EdgeLocation> edgeLocations);

		/// <summary>
		/// The bool result says whether surviving edges were found, and the out parameter passes
		/// back a map from each new edge to the old one.
		/// </summary>
		bool FindBestSurvivingEdges(INominalForm form, out IDictionary<INominalEdge, INominalEdge> newEdgeToOldEdges);
	}
}
