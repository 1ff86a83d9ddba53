/*
 * Describes an equal-or-smaller-radius surface-hole edge relation that carries a radius. Its
 * static helpers work on closed solid bodies, collecting inner face loops as edge lists and
 * estimating a loop's radius. TryGetEdgeChainsInSolidBody puts the seed edge's inner loop first
 * and then adds every other inner loop that shares no edge with the loops already taken.
 * TryGetAllEdgeChainsInSolidBody collects all such loops without a seed.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Inference
{
    public class SurfaceHoleEdgeRelation : EdgeInferredRelation
    {
        private double radius;

        public SurfaceHoleEdgeRelation(INominalEdge seedNomEdge, ICollection<INominalEdge> nomEdges, SearchInfo info, int priority, double radius) :
            base(EdgeInferredRelation.RelationType.EqualOrSmallerRadiusSurfaceHole, seedNomEdge, nomEdges, info, priority)
        {
            this.radius = radius;
        }

        public INominalEdge SeedEdge
        {
            get { return Seed as INominalEdge; }
        }

        public double Radius
        {
            get { return radius; }
        }

        public override string Name
        {
            get { return string.Format(Properties.Resources.EqualOrSmallerRadiusSurfaceHoleSingleItem); }
        }

        public static bool CalculateRadiusOfEdgeLoop(ICollection<IEdge> loopEdges, out double radius)
        {
            // A loop made of one circular edge uses the exact circle radius. Any other loop,
            // including a single non-circular edge, is estimated as half the Diameter of the union
            // of its edge bounding boxes.
            if (loopEdges.Count == 1)
            {
                ICircle c = loopEdges.First().Curve as ICircle;
                if (c != null)
                {
                    radius = c.Radius;
                    return true;
                }
            }

            radius = 0;
            Box box = Box.Empty;
            foreach (IEdge edge in loopEdges)
                box += edge.GetBoundingBox(Matrix.Identity);
            // Also reached for an empty edge collection; the method then returns false with radius
            // left at 0.
            if (box.IsEmpty)
                return false;
            radius = box.Diameter / 2;

            return true;
        }

        public static bool TryGetEdgeChainsInSolidBody(INominalEdge seedNomEdge, out ICollection<IList<IEdge>> edgeLoops)
        {
            // Works on the master body, and rejects bodies that are not closed.
            var nomBody = seedNomEdge.Parent.GetMaster();
            ISolidBody body = ((IBodyForm)nomBody.Form).Body;
            if (!body.IsClosedBody)
                return TryGetHelper.Failed(out edgeLoops);

            var designEdge = (IDesignEdge)seedNomEdge.GetMaster();
            IEdge selectedModelerEdge = designEdge.ModelerEdge;
            Set<IEdge> ignoreEdges = new Set<IEdge>();
            IList<IEdge> selectedCircleEdgeLoops = null;
            // Takes the first inner loop among the seed edge's loops. If the edge lies only on
            // outer loops, the search fails.
            foreach (ILoop loop in selectedModelerEdge.Loops)
            {
                if (!loop.IsOuter)
                {
                    selectedCircleEdgeLoops = new List<IEdge>(loop.Edges);
                    break;
                }
            }

            if (selectedCircleEdgeLoops == null)
                return TryGetHelper.Failed(out edgeLoops);

            // Populate the ignore list with the edges of the selected loop
            ignoreEdges.AddRange(selectedCircleEdgeLoops);

            // Add the selected loop as the first entry in the list
            edgeLoops = new List<IList<IEdge>>();
            edgeLoops.Add(selectedCircleEdgeLoops);

            // Because the seed loop's edges are passed as already seen, GetAllEdgeChains does not
            // add that loop a second time.
            GetAllEdgeChains(body, ignoreEdges, edgeLoops);
            return true;
        }

        public static bool TryGetAllEdgeChainsInSolidBody(INominalBody nomBody, out ICollection<IList<IEdge>> edgeLoops)
        {
            nomBody = nomBody.GetMaster();
            ISolidBody body = ((IBodyForm)nomBody.Form).Body;
            if (!body.IsClosedBody)
                return TryGetHelper.Failed(out edgeLoops);

            edgeLoops = new List<IList<IEdge>>();
            GetAllEdgeChains(body, EmptyCollection<IEdge>.Default, edgeLoops);

            // False when the body has no inner loops, even though the body is closed.
            return edgeLoops.Count > 0;
        }

        private static void GetAllEdgeChains(ISolidBody body, ICollection<IEdge> ignoreEdges,
            ICollection<IList<IEdge>> edgeLoops)
        {
            // The set starts with the ignored edges and grows with each accepted loop. A loop is
            // added only if none of its edges has been seen before, so the same hole loop
            // appearing on two faces is added once, for whichever face comes first in body.Faces.
            Set<IEdge> cumulativeOuterEdgeLoops = new Set<IEdge>(ignoreEdges);
            foreach (IFace face in body.Faces)
            {
                foreach (ILoop loop in face.Loops)
                {
                    if (!loop.IsOuter)
                    {
                        if (!cumulativeOuterEdgeLoops.ContainsAny(loop.Edges))
                        {
                            cumulativeOuterEdgeLoops.AddRange(loop.Edges);

                            // Add the edges of the inner edge loop to the result list
                            edgeLoops.Add(new List<IEdge>(loop.Edges));
                        }
                    }
                }
            }
        }
    }
}
