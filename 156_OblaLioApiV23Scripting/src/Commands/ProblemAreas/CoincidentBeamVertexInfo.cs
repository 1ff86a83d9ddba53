/*
 * Records one coincident beam-vertex problem at a fixed location, together with its imprint
 * tolerance and the evaluations that produced it. The constructor sorts those evaluations once
 * into a set of beams and a set of owning bodies. MergeProblemArea then adds bodies and beams from
 * another report. UpdateProblemArea replaces each member of both sets with the entity that
 * ShareTopologyHelper.GetModifiedEntity returns for it from the id map. The status flags start
 * false, and callers read and write them freely.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Collections;


namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
    public class CoincidentBeamVertexInfo : ICoincidentBeamVertexProblemArea
    {
        private readonly double imprintTolerance;
        private readonly ICollection<OblaLio.IBeam> beams = new HashSet<OblaLio.IBeam>();
        private readonly ICollection<INominalBody> bodies = new HashSet<INominalBody>();
        private readonly Point3D pos;
        /// <summary>
        /// Holds the caller's collection itself rather than a copy, so later changes to origEvals
        /// show through Evals.
        /// </summary>
        private readonly ICollection<IEvaluation> evals;

        internal CoincidentBeamVertexInfo(ICollection<IEvaluation> origEvals, Point3D pos, double imprintTolerance)
        {
            this.imprintTolerance = imprintTolerance;
            this.pos = pos;
            this.evals = origEvals;

            // Beams are tested first, so an evaluation that is also an edge, face or body goes
            // only into beams. Edges and faces add their parent body, and the HashSet keeps each
            // body once. Any other evaluation stays only in Evals.
            foreach (IEvaluation eval in origEvals)
            {
                if (eval is OblaLio.IBeam)
                {
                    beams.Add((OblaLio.IBeam) eval);
                }
                else if (eval is INominalEdge || eval is INominalFace)
                {
                    bodies.Add(eval.GetParent<INominalBody>());
                }
                else if (eval is INominalBody)
                {
                    bodies.Add((INominalBody)eval);
                }                
            }

            this.IsFixed = false;
            this.Selected = false;
            this.IsExcluded = false;
            this.ConnectivityPreviewByColor = false;
        }


        public bool IsExcluded { get; set; }

        public bool Selected { get; set; }


        public ICollection<IEvaluation> Evals => this.evals;

        public bool IsInformational => false;

        public double Tol => imprintTolerance;

        /// <summary>
        /// Only the body and beam sets grow; the location, the tolerance and Evals stay as they
        /// were built.
        /// </summary>
        public void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<OblaLio.IBeam> otherBeams)
        {
            CollectionHelper.AddUnique(bodies, otherBodies);
            CollectionHelper.AddUnique(beams, otherBeams);
        }

        public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
        {
            // A new set is built first because the bodies set cannot be changed while it is being
            // enumerated.
            HashSet<INominalBody> newBodies = new HashSet<INominalBody>();
            foreach (var body in this.Bodies)
            {
                newBodies.Add((INominalBody)ShareTopologyHelper.GetModifiedEntity(body, idToEvalsInfo));
            }
            // Clearing before the refill drops entries that were replaced. If bodies A and B both
            // map to A', the set ends up holding only A'.
            this.bodies.Clear();
            CollectionHelper.AddUnique(this.bodies, newBodies);

            // Beams are remapped the same way, and the same collapsing of duplicates applies.
            HashSet<OblaLio.IBeam> newBeams = new HashSet<OblaLio.IBeam>();
            foreach (var beam in Beams)
            {
                newBeams.Add((OblaLio.IBeam)ShareTopologyHelper.GetModifiedEntity(beam, idToEvalsInfo));
            }
            this.beams.Clear();
            CollectionHelper.AddUnique(this.beams, newBeams);
        }

        public Point3D Location => pos;

        public bool IsFixed { get; set; }

        public bool ConnectivityPreviewByColor { get; set; }

        public ICollection<INominalBody> Bodies => bodies;

        public ICollection<OblaLio.IBeam> Beams => beams;
    }
}
