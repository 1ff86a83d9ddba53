/*
 * Builds one surface-edge-loops relation for each laminar edge chain of each search body. Bodies
 * whose GetLaminarEdgeChains returns null contribute nothing. Every relation shares this
 * criteria's SearchInfo.
 */
using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio.Inference
{
	public class SurfaceLoopSearchCriteria : SearchCriteria<INominalEdge>, ISearchCriteriaGroup
	{
		public SurfaceLoopSearchCriteria(SearchInfo searchInfo) :base(searchInfo, null, null, false)
		{
		}

		/// <summary>
		/// The sync events are ignored, so an abort does not stop the walk.
		/// </summary>
		public ICollection<IInferredRelation> ExecuteFindGroup(IRelationSyncEvents relationSyncEvents = null)
		{
			ICollection<IInferredRelation> collection = new List<IInferredRelation>();
			foreach (INominalBody nominalBody in SearchInfo.GetSearchBodies())
			{
				ICollection<IList<IEdge>> laminarEdgeChains = ((IBodyWithFacesInternal)((IBodyForm)nominalBody.Form).Body).GetLaminarEdgeChains();
				if (laminarEdgeChains != null)
				{
					foreach (IList<IEdge> list in laminarEdgeChains)
					{
						// NominalHelper turns the modeler edges of each chain into nominal edges
						// of the same body.
						IInferredRelation inferredRelation = new EdgeInferredRelation(EdgeInferredRelation.RelationType.SurfaceEdgeLoops, null,
							NominalHelper.GetNominalEdges(nominalBody, list), SearchInfo, 99);
						collection.Add(inferredRelation);
					}
				}
			}
			return collection;
		}
	}
}
