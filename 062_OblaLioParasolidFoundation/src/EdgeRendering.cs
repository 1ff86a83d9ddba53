namespace OblaLio.ParasolidFoundation 
{
	using OblaLio.Collections; 
	using OblaLio.Geometry; 
	using OblaLio.Modeler; 
	using System; 
	using System.Collections; 
	using System.Collections.Generic; 
    using System.Linq;

    public partial class EdgeRendering : IEdgeRendering, IRearrangeEdgeRendering
	{
		/// <summary>
		/// Each chain is a list of vertex indices into the face rendering's vertices. Segments join
		/// neighbouring indices within a chain.
		/// </summary>
		private IList<IList<int>> chains = new FastIndexList<IList<int>>();
        private readonly IEdge edge; 
        private readonly FaceRendering faceR; 

		public EdgeRendering(IEdge thisEdge, FaceRendering faceRendering)
		{
            edge = thisEdge;
            faceR = faceRendering;
		}

        // Interface implementations : IEdgeRendering, IRearrangeEdgeRendering
        public void AddVertexChain(IList<int> chain)
        {
            // A copy is stored because merging adds to and reorders the stored chains.
            chains.Add(ListHelper.Copy<int>(chain));
        }

        public void RearrangeVertexChains()
        {
            // A single chain or none needs no joining.
            if (chains.Count < 2) return;

			// The open pass skips closed edges. The closed pass then retries those edges with the
			// shortest chain moved last.
			RearrangeVertexChainsOpen();
			
			// Always test for closed after attempts at opening
			RearrangeVertexChainsClosed();
		}

		/// <summary>Projects all chain vertices onto the edge curve and orders them by curve parameter.</summary>
		private void RearrangeWithProjection()
		{
			IFaceRendering faceRendering = faceR;
			if (faceRendering == null) return;
			if (chains.Count < 2) return;

			List<int> sortedIndices = null;
			try
			{
				ICurve curve = edge.Curve;
				IModelerCurve modelerCurve = null;
				if (curve is SplineCurve)
					modelerCurve = (curve as SplineCurve).GetModelerCurve();

				// The cast assumes the edge is also an ITrimmedCurve; if it is not, the catch
				// keeps the chains as they are.
				Interval interval = ((ITrimmedCurve)edge).Interval;

				List<int> indices = new FastIndexList<int>();
				foreach (IList<int> chain in chains)
				{
					foreach (int node in chain)
						indices.Add(node);
				}

				List<Point3D> points = new FastIndexList<Point3D>();
				foreach (int node in indices)
					points.Add(faceRendering.Vertices[node].Position);

				IEnumerable<ICurveEvaluation> evaluations = null;
				if (modelerCurve != null)
				{
					DefaultModeler.Modeler.ProjectPoints(modelerCurve, points, out evaluations);
				}
				else
				{
					List<ICurveEvaluation> projections = new List<ICurveEvaluation>();
					foreach (Point3D point in points)
						projections.Add(((IHasCurve)curve).ProjectPoint(point));
					evaluations = projections;
				}

				List<Tuple<double, int>> parameters = new List<Tuple<double, int>>();
				if (evaluations == null)
					throw new Exception("Failed evaluation");

				int evaluationIndex = 0;
				foreach (ICurveEvaluation evaluation in evaluations)
				{
					if (evaluation == null)
						throw new Exception("Failed evaluation");

					int node = indices[evaluationIndex];
					double param = evaluation.Param;
					// On a periodic curve a projection can fall one period outside the edge
					// interval, so it is moved by a full period.
					if (((IHasCurve)curve).Parameterization.IsPeriodic && !interval.Contains(param))
					{
						double period = ((IHasCurve)curve).Parameterization.Period;
						double shifted = param + period;
						if (!interval.Contains(shifted))
							shifted = param - period;
						param = shifted;
						if (!interval.Contains(param))
							throw new Exception("Failed evaluation");
					}
					parameters.Add(new Tuple<double, int>(param, node));
					evaluationIndex++;
				}

				parameters.Sort((lhs, rhs) => lhs.Item1 != rhs.Item1 ? (lhs.Item1 < rhs.Item1 ? -1 : 1) : 0);

				// Shared end vertices are projected more than once. Only the first occurrence is
				// kept, in parameter order.
				Set<int> uniqueIndices = new Set<int>();
				foreach (Tuple<double, int> parameter in parameters)
					uniqueIndices.Add(parameter.Item2);

				sortedIndices = new List<int>();
				foreach (int node in uniqueIndices)
					sortedIndices.Add(node);

				// A closed edge repeats its first vertex at the end so the line closes.
				if (edge.Start == edge.End)
					sortedIndices.Add(sortedIndices[0]);
			}
			catch
			{
				sortedIndices = null;
			}

			if (sortedIndices != null)
			{
				chains.Clear();
				chains.Add(sortedIndices);
			}
		}

		/// <summary>Closed chains only, called last</summary>
		public void RearrangeVertexChainsClosed()
		{
			if (edge.End != edge.Start) return;
			if (faceR == null) return;

			// Move the chain with the least number of points to the end and see
			// if that would rearrange the loop.

			if (chains.Count > 1)
			{
				int chainSize = int.MaxValue;
				IList<int> endChain = null;
				int chainIndex = 0;
				int insertIndex = 0; // we really want the index of the last one, not the one we are going to have to insert it at.
				foreach (IList<int> iter in chains)
				{
					if (iter.Count < chainSize)
					{
						endChain = iter;
						chainSize = iter.Count;
						insertIndex = chainIndex;
					}
					chainIndex++;
				}

				// The shortest chain is taken out so the others join first. Re-added last, it may
				// bridge the remaining gap of the loop.
				chains.RemoveAt(insertIndex);
				chains = reconnectChains(chains, faceR);
				chains.Add(endChain);
				chains = reconnectChains(chains, faceR);
				return;
			}
		}

		/// <summary>
		/// For open chains only, prior to calling RearrangeVertexChainsClosed() for closed chains
		/// </summary>
		void RearrangeVertexChainsOpen()
		{
			if (chains.Count < 2 || edge.IsDegenerate || edge.End == edge.Start) return; // already closed.

			// Joining needs no positions when faceR is null; only index matching runs then.
			chains = reconnectChains(chains, faceR);
		}

		/// <summary>
		/// Rearrange the chains to try to make a coherent curve. 
		/// </summary>
		private static IList<IList<int>> reconnectChains(IList<IList<int>> iChains, IFaceRendering faceRendering)
		{
			ChainSorter chainSorter = new ChainSorter(iChains, faceRendering);
			chainSorter.Sort(false);
			if (faceRendering != null)
			{
				// Index matching runs first; point matching then joins chains whose ends lie close
				// but use different vertex indices.
				chainSorter.Sort(true);
			}
			return chainSorter.GetChains();
		}
	}
}
