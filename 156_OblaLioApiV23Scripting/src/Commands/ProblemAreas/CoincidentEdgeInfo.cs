/*
 * Records one coincident-edge problem. It holds the original edges, a trimmed curve, the bodies
 * and beams involved, and three maps that link a body to a curve-and-value pair, an edge to its
 * split points and a beam to its curve. MergeProblemArea adds bodies and beams from another
 * report. UpdateProblemArea swaps bodies, beams and the keys of all three maps for the entities
 * that ShareTopologyHelper.GetModifiedEntity returns. Evals is built from the edges alone, and the
 * status flags start false.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
    public class CoincidentEdgeInfo :ICoincidentEdgeProblemArea
    {
        private readonly double imprintTolerance;
        private readonly int finCount;
        private readonly ITrimmedCurve trimmedCurve;
        private readonly ICollection<OblaLio.IBeam> beams;
        private readonly ICollection<INominalBody> bodies;
        private readonly ICollection<INominalEdge> edges;
        /// <summary>
        /// UpdateProblemArea changes the keys of this map but carries every pair value over
        /// unchanged.
        /// </summary>
        private readonly Dictionary<INominalBody, Pair<ITrimmedCurve, double>> bodyToTrimmedCurve;
        private readonly Dictionary<INominalEdge, List<Point3D>> edgeToPoints;
        private readonly Dictionary<OblaLio.IBeam, ITrimmedCurve> beamToTrimmedCurve;

        /// <summary>
        /// Every collection and dictionary is stored by reference, not copied. MergeProblemArea and
        /// UpdateProblemArea therefore change the caller's own objects, and any later change the
        /// caller makes shows up here.
        /// </summary>
        internal CoincidentEdgeInfo(ICollection<INominalEdge> originalEdges, ICollection<INominalBody> bodies, ICollection<OblaLio.IBeam> beams,
            ITrimmedCurve trimmedCurve, Dictionary<INominalBody, Pair<ITrimmedCurve, double>> bodyToTrimmedCurve, 
            Dictionary<INominalEdge, List<Point3D>> edgeToPoints, Dictionary<OblaLio.IBeam, ITrimmedCurve> beamToTrimmedCurve,
            int finCount, double imprintTolerance)
        {
            this.imprintTolerance = imprintTolerance;
            this.edges = originalEdges;
            this.trimmedCurve = trimmedCurve;
            this.bodies = bodies;
            this.bodyToTrimmedCurve = bodyToTrimmedCurve;
            this.beamToTrimmedCurve = beamToTrimmedCurve;
            this.edgeToPoints = edgeToPoints;
            this.beams = beams;
            this.finCount = finCount;
            this.IsFixed = false;
            this.Selected = false;
            this.IsExcluded = false;
            this.ConnectivityPreviewByColor = false;
        }

        public bool IsExcluded { get; set; }

        public bool Selected { get; set; }


        /// <summary>
        /// Built from the edges each time it is read; the bodies and beams are not included.
        /// </summary>
        public ICollection<IEvaluation> Evals => CollectionHelper.ConvertAll<INominalEdge, IEvaluation>(edges);

        public bool IsInformational => false;

        public double Tol => imprintTolerance;

        public ITrimmedCurve TrimmedCurve => trimmedCurve;

        public Dictionary<INominalBody, Pair<ITrimmedCurve, double>> BodyToTrimmedCurve => bodyToTrimmedCurve;

        public Dictionary<INominalEdge, List<Point3D>> EdgeToSplitPoints => edgeToPoints;

        public ICollection<INominalBody> Bodies => bodies;

        public bool IsFixed { get; set; }

        public bool ConnectivityPreviewByColor { get; set; }

        /// <summary>
        /// Only the bodies and beams collections grow. A body added here gets no BodyToTrimmedCurve
        /// entry from this call, and the edges stay as they are.
        /// </summary>
        public void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<OblaLio.IBeam> otherBeams)
        {
            CollectionHelper.AddUnique(this.bodies, otherBodies);
            CollectionHelper.AddUnique(this.beams, otherBeams);
        }

        /// <summary>
        /// Remaps the bodies, then the beams, then the keys of the three maps. The edges behind
        /// Evals, the main trimmed curve and the tolerance are left as given.
        /// </summary>
        public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
        {
            // The new set is filled first because the bodies collection cannot be changed while it
            // is being enumerated. If A and B both map to A', the refilled bodies collection holds
            // only A'.
            HashSet<INominalBody> newBodies = new HashSet<INominalBody>();
            foreach (var body in this.bodies)
            {
                newBodies.Add((INominalBody)ShareTopologyHelper.GetModifiedEntity(body, idToEvalsInfo));
            }
            this.bodies.Clear();
            CollectionHelper.AddUnique(this.bodies, newBodies);

            HashSet<OblaLio.IBeam> newBeams = new HashSet<OblaLio.IBeam>();
            foreach (var beam in beams)
            {
                newBeams.Add((OblaLio.IBeam)ShareTopologyHelper.GetModifiedEntity(beam, idToEvalsInfo));
            }
            this.beams.Clear();
            CollectionHelper.AddUnique(this.beams, newBeams);

            // If two bodies map to the same modified entity, the later entry replaces the earlier
            // one.
            Dictionary<INominalBody, Pair<ITrimmedCurve, double>> newBodyToTrimmedCurve = new Dictionary<INominalBody, Pair<ITrimmedCurve, double>>();
            foreach (KeyValuePair<INominalBody, Pair<ITrimmedCurve, double>> pair in bodyToTrimmedCurve)
            {
                newBodyToTrimmedCurve[(INominalBody)ShareTopologyHelper.GetModifiedEntity(pair.Key, idToEvalsInfo)] = pair.Value;
            }
            // The map is cleared and refilled in place, so a caller holding BodyToTrimmedCurve
            // sees the new keys.
            bodyToTrimmedCurve.Clear();
            CollectionHelper.AddUnique(bodyToTrimmedCurve, newBodyToTrimmedCurve);

            // Edge keys follow the same later-wins rule. Each split-point list moves over as the
            // same list object and is not recomputed.
            Dictionary<INominalEdge, List<Point3D>> newEdgeToPoints = new Dictionary<INominalEdge, List<Point3D>>();
            foreach (KeyValuePair<INominalEdge, List<Point3D>> pair in edgeToPoints)
            {
                newEdgeToPoints[(INominalEdge)ShareTopologyHelper.GetModifiedEntity(pair.Key, idToEvalsInfo)] = pair.Value;
            }
            edgeToPoints.Clear();
            CollectionHelper.AddUnique(edgeToPoints, newEdgeToPoints);

            Dictionary<OblaLio.IBeam, ITrimmedCurve> newBeamToTrimmedCurve = new Dictionary<OblaLio.IBeam, ITrimmedCurve>();
            foreach (KeyValuePair<OblaLio.IBeam, ITrimmedCurve> pair in beamToTrimmedCurve)
            {
                newBeamToTrimmedCurve[(OblaLio.IBeam)ShareTopologyHelper.GetModifiedEntity(pair.Key, idToEvalsInfo)] = pair.Value;
            }
            // BeamToTrimmedCurve returns the beamToTrimmedCurve field, so this clears the same
            // dictionary that the next line refills.
            this.BeamToTrimmedCurve.Clear();
            CollectionHelper.AddUnique(this.beamToTrimmedCurve, newBeamToTrimmedCurve);
        }

        public Dictionary<OblaLio.IBeam, ITrimmedCurve> BeamToTrimmedCurve => beamToTrimmedCurve;

        public ICollection<OblaLio.IBeam> Beams => beams;
    }
}
