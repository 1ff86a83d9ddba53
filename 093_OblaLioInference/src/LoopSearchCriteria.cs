/*
 * Finds edge loops whose radius compares with a seed loop's radius under a SizeComparison setting,
 * and makes one SurfaceHoleEdgeRelation per accepted loop. ExecuteFindGroup first drains
 * WalkAllOtherHoleLoops into a list. Inside that walk, LoopSearchInfo.GetSearchBodies fills
 * SeedLoop, SeedNominalBody, OtherLoopsOnSeed and Radius, so the seed data is read only after it.
 * Open bodies supply their laminar edge chains, and closed bodies supply chains from
 * SurfaceHoleEdgeRelation.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.Inference
{
	public class LoopSearchCriteria : SearchCriteria<INominalEdge>, ISearchCriteriaGroup {
		/// <summary>
		/// The same object as the base SearchInfo, kept typed so the seed loop, body, edge and
		/// radius can be reached.
		/// </summary>
		private LoopSearchInfo loopSearchInfo;
		private readonly SizeComparison sizeComparison;
		public LoopSearchCriteria(LoopSearchInfo searchInfo, SizeComparison sizeComparison = SizeComparison.SmallerOrEqual) : base(searchInfo, null, null, false) {
			loopSearchInfo = searchInfo;
			this.sizeComparison = sizeComparison;
		}

		/// <summary>
		/// Walks all hole loops (chains of edges), excluding the seed.
		/// </summary>
		private IEnumerable<Pair<IList<IEdge>, INominalBody>> WalkAllOtherHoleLoops()
		{
			bool laminar = false;
			// These values are read before GetSearchBodies below rebuilds them, so they reflect
			// the state left by an earlier call or by an assignment.
			if (loopSearchInfo.Seed != null && loopSearchInfo.OtherLoopsOnSeed != null) {
				foreach (var edges in loopSearchInfo.OtherLoopsOnSeed) {
					if (!ReferenceEquals(edges, loopSearchInfo.SeedLoop)) {
						yield return new Pair<IList<IEdge>, INominalBody>(edges, loopSearchInfo.SeedNominalBody);
					}
				}
			}
			bool bLaminarAssigned = false;
			var bodies = loopSearchInfo.GetSearchBodies().ToList();
			// When a seed body exists, its open or closed state decides the walk for every search
			// body. Otherwise each body decides for itself.
			if (loopSearchInfo.SeedNominalBody != null)
			{
				laminar = !((IBodyWithFacesInternal)((IBodyForm)(loopSearchInfo.SeedNominalBody).Form).Body).IsClosedBody;
				bLaminarAssigned = true;
			}
			foreach (var nomBody in bodies) {
				if (!bLaminarAssigned)
				{
					laminar = !((IBodyWithFacesInternal)((IBodyForm)nomBody.Form).Body).IsClosedBody;
				}
				if (laminar) {
					foreach (var chains in ((IBodyWithFacesInternal)((IBodyForm)nomBody.Form).Body).GetLaminarEdgeChains()) {
						yield return new Pair<IList<IEdge>, INominalBody>(chains, nomBody);
						}
				} else {
					if (SurfaceHoleEdgeRelation
						.TryGetAllEdgeChainsInSolidBody(nomBody, out var edgeChains)) {
						foreach (var chains in edgeChains) {
							yield return new Pair<IList<IEdge>, INominalBody>(chains, nomBody);
						}
					}
				}
			}
		}

		/// <summary>
		/// Query all loops and creates a relation for them.
		/// </summary>
		public ICollection<IInferredRelation> ExecuteFindGroup(IRelationSyncEvents relationSyncEvents = null)
		{
			ICollection<IInferredRelation> key = new List<IInferredRelation>();
			// Walking the loops reads the search bodies, which sets up the seed loop.
			var otherLoops = WalkAllOtherHoleLoops().ToList();
			// A seed loop of a single edge produces no seed relation.
			if (loopSearchInfo.SeedLoop != null && loopSearchInfo.SeedLoop.Count > 1) {
				key.Add(new SurfaceHoleEdgeRelation(loopSearchInfo.SeedNominalEdge, loopSearchInfo.SeedNominalBody.GetNominalEdges(loopSearchInfo.SeedLoop), SearchInfo, 99, loopSearchInfo.Radius));
			}
			foreach (var chainPair in otherLoops)
			{
				var edgeChain = chainPair.First;
				var nomBody = chainPair.Second;
				// Only the exact list instance held as SeedLoop is skipped; an equal chain in
				// another list still passes. Loops whose radius cannot be calculated are dropped.
				if (!ReferenceEquals(edgeChain, loopSearchInfo.SeedLoop)) {
					if (SurfaceHoleEdgeRelation.CalculateRadiusOfEdgeLoop(edgeChain, out var otherRadius))
					{
						// Example with a seed radius of 5: a loop of radius 5 within tolerance is
						// always kept. A loop of radius 3 is kept only under SmallerOrEqual, the
						// default, and a loop of radius 7 only under LargerOrEqual. Under any
						// other setting only equal loops are kept.
						bool equal = RelationSearch.EqualLengthsWithinTolerance(loopSearchInfo.Radius, otherRadius);
						bool isGreaterThanRadius = loopSearchInfo.Radius > otherRadius;
						if (equal)
						{
							// Every accepted relation carries the seed edge and the seed's radius,
							// not the loop's own radius.
							key.Add(new SurfaceHoleEdgeRelation(loopSearchInfo.SeedNominalEdge, nomBody.GetNominalEdges(edgeChain), SearchInfo, 99, loopSearchInfo.Radius));
						}
						else if (isGreaterThanRadius &&
								 sizeComparison == SizeComparison.SmallerOrEqual)
						{
							key.Add(new SurfaceHoleEdgeRelation(loopSearchInfo.SeedNominalEdge, nomBody.GetNominalEdges(edgeChain), SearchInfo, 99, loopSearchInfo.Radius));
						}
						else if (!isGreaterThanRadius &&
						         sizeComparison == SizeComparison.LargerOrEqual)
						{
							key.Add(new SurfaceHoleEdgeRelation(loopSearchInfo.SeedNominalEdge, nomBody.GetNominalEdges(edgeChain), SearchInfo, 99, loopSearchInfo.Radius));
						}
					}
				}
			}
			// The sync events are never checked, so an abort does not shorten this search.
			return key;
		}
	}
}
