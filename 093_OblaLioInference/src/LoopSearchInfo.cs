using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.Inference
{
	public class LoopSearchInfo : SearchInfo {

		public LoopSearchInfo(SearchInfo baseInfo) : base(baseInfo) {
			// just initializing properties on a passed SearchInfo
			OtherLoopsOnSeed = null;
			SeedLoop = null;
		}
		/// <summary>
		/// Radius of the hole (the edge lying on the Seed surface) to use for the search.
		/// </summary>
		public double Radius { get; set; } // public so can be set when scripting through Inferenced method.

		/// <summary>
		/// Besides building the body set, works out the seed loop, its radius and the other loops
		/// on the seed body. Radius is set only when a seed loop's radius is found.
		/// </summary>
		public override ICollection<INominalBody> GetSearchBodies()
		{
			var baseResult = base.GetSearchBodies();
			OtherLoopsOnSeed = new List<IList<IEdge>>();
			if (_seed !=  null) {
				// Any deleted seed leaves the loop state empty; the base call has already pruned
				// deleted seeds.
				if (_seed.All(seed => !seed.IsDeleted)) {
					if (_seed.Count != 1)
					{
						throw new ArgumentException("Seed value must be a single edge");
					}
					SeedNominalEdge = _seed.First() as INominalEdge;
					if (SeedNominalEdge == null)
					{
						throw new ArgumentException("Seed value must be a single edge");
					}
					var radiusOfSelection = 0.0;
					SeedNominalBody = SeedNominalEdge.Parent;
					var bodyInternal = ((IBodyForm)SeedNominalBody.Form).Body;
					var edgeInternal = ((IDesignEdge)SeedNominalEdge).ModelerEdge;
					if (!((IBodyWithFacesInternal)bodyInternal).IsClosedBody)
					{
						OtherLoopsOnSeed = ((IBodyWithFacesInternal)bodyInternal).GetLaminarEdgeChains();
						if (OtherLoopsOnSeed == null)
						{
							return baseResult;
						}

						foreach (var loop in OtherLoopsOnSeed)
						{
							if (loop.Contains(edgeInternal))
							{
								// On an open body, a chain touching an outer loop is the sheet
								// border and not a hole, so it cannot be the seed loop.
								bool containsOuterLoop = false;
								foreach (IEdge edge in loop)
								{
									foreach (ILoop edgeLoop in edge.Loops)
									{
										if (edgeLoop.IsOuter)
										{
											containsOuterLoop = true;
											break;
										}
									}
									if (containsOuterLoop)
										break;
								}
								if (!containsOuterLoop && SurfaceHoleEdgeRelation.CalculateRadiusOfEdgeLoop(loop, out radiusOfSelection))
								{
									SeedLoop = loop;
									break;
								}
							}
						}
					}
					else
					{
						if (!SurfaceHoleEdgeRelation.TryGetEdgeChainsInSolidBody(SeedNominalEdge, out var edgeChainsInBody))
						{
							return baseResult;
						}
						// On a solid body the first chain found for the edge becomes the seed
						// loop, and every chain from that search becomes the other loops.
						SeedLoop = edgeChainsInBody.GetFirstMember();
						if (!SurfaceHoleEdgeRelation.CalculateRadiusOfEdgeLoop(SeedLoop, out radiusOfSelection))
						{
							return baseResult;
						}
						OtherLoopsOnSeed = edgeChainsInBody;
					}
					// Still 0.0 if no open-body chain qualified; then the radius comparisons in
					// LoopSearchCriteria run against zero.
					Radius = radiusOfSelection;
				}
			}
			return baseResult;
		}

		/// <summary>
		/// Edges of the selected seed, may be all or one of the OtherLoopsOnSeed
		/// </summary>
		public IList<IEdge> SeedLoop { get; private set; }

		/// <summary>
		/// INominal of the selected seed 
		/// </summary>
		public INominalBody SeedNominalBody { get; private set; }

		/// <summary>
		/// INominal of the selected seed 
		/// </summary>
		public INominalEdge SeedNominalEdge { get; private set; }

		/// <summary>
		/// All Edges on the seed surface
		/// </summary>
		public ICollection<IList<IEdge>> OtherLoopsOnSeed { get; set; }
	}
}
