using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Represents an IBounded version of an evaluation while snapping.
    /// <remarks>This is used for constraints where we need a bounding region for the evaluation.</remarks>
    /// </summary>
    public class SnapCandidate : IEquatable<SnapCandidate>
    {
        /// <summary>
        /// The evaluation we are snapping too.
        /// </summary>
        private readonly IEvaluation eval;

        /// <summary>
        /// Our bounded candidate.
        /// </summary>
        private readonly IBounded obj;

        /// <summary>
        /// Adjacenecy of candidate.
        /// </summary>
        private readonly Adjacency adjacency;

        /// <summary>
        /// Type of candidate.
        /// </summary>
        private Type candidateType;

        /// <summary>
        /// Construct with or without the modeler.
        /// </summary>
        /// <param name="eval">Evaluation being cached.</param>
        /// <param name="useModeler">Are we using the modeler or nominal version?</param>
        /// <param name="copy">Are we copying the edge, or just using it? (for last tessellation values)</param>
        public SnapCandidate(IEvaluation eval, bool useModeler, bool copy)
        {
            this.eval = eval;
            // Deleted evaluations and requests without the modeler use the evaluation itself,
            // which is null when it is not IBounded.
            if (eval.IsDeleted || (!useModeler))
            {
                obj = eval as IBounded;
            }
            else if (eval is INominalFace)
            {
                // The casts assume every nominal face is a design face and every nominal edge is a
                // design edge; otherwise they throw.
                obj = new SnapFaceCandidate(((IDesignFace)eval).ModelerFace);
            }
            else if (eval is INominalEdge)
            {
                obj = new SnapEdgeCandidate(((IDesignEdge)eval).ModelerEdge, copy);
            }
            else
            {
                obj = eval as IBounded;
            }
        }

        /// <summary>
        /// Construct from nominal, use the modeler. 
        /// </summary>
        /// <param name="eval">Evaluation being cached.</param>
        public SnapCandidate(IEvaluation eval) : this(eval, true, true)
        {}

        /// <summary>
        /// Constructs with candidate and adjacency but uses modeler and copy.
        /// </summary>
        /// <param name="eval">Evaluation being cached.</param>
        /// <param name="candidateType">Type of candidate.</param>
        /// <param name="adjacency">Adjacenecy of the candidate.</param>
        public SnapCandidate(IEvaluation eval, Type candidateType, Adjacency adjacency) : this(eval, candidateType, adjacency, true, true)
        { }

        /// <summary>
        /// Constructs with candidate and adjacency.
        /// </summary>
        /// <param name="eval">Evaluation being cached.</param>
        /// <param name="candidateType">Type of candidate.</param>
        /// <param name="adjacency">Adjacenecy of the candidate.</param>
        /// <param name="useModeler">Are we using the modeler or nominal version?</param>
        /// <param name="copy">Are we copying the edge, or just using it? (for last tessellation values)</param>
        public SnapCandidate(IEvaluation eval, Type candidateType, Adjacency adjacency, bool useModeler, bool copy)
            : this(eval, useModeler, copy)
        {
            // Runs after the base constructor, so a type given here overrides nothing computed
            // there.
            this.candidateType = candidateType;
            this.adjacency = adjacency;
        }

        /// <summary>
        /// Builds our evaluation from constructor. 
        /// </summary>
        public IEvaluation Eval
        {
            get { return this.eval; }
        }

        /// <summary>
        /// Returns all alive survivors of this snap candidate.
        /// </summary>
        /// <typeparam name="TEvaluation"></typeparam>
        /// <returns></returns>
        public IEnumerable<TEvaluation> WalkEvalOrSurvivors<TEvaluation>() where TEvaluation : class, IEvaluation
        {
            return EvaluationHelper.WalkSelfOrSurvivors(eval).Filter<TEvaluation>();
        }

        /// <summary>
        /// Getter for the bounded object.
        /// </summary>
        public IBounded Bounded
        {
            get { return this.obj; }
        }

        /// <summary>
        /// Getter for the adjacenecy of our candidate.
        /// </summary>
        public Adjacency CandidateAdjacency
        {
            get { return this.adjacency; }
        }

        /// <summary>
        /// Getter for the type of candidate.
        /// </summary>
        public Type CandidateType
        {
            get { return this.candidateType; }
        }

        /// <summary>
        /// Helper method to check if a candidate is being filleted.
        /// </summary>
        /// <returns>Whether this cnadidate is filleted.</returns>
        public bool IsFillet()
        {
            // The fillet check runs once and is cached in candidateType, which changes Equals and
            // GetHashCode afterwards.
            if (candidateType == Type.Unknown && eval is INominalFace && !eval.IsDeleted)
            {
                candidateType = Fillet3DHelper.IsFilletFace((INominalFace)eval) ? Type.FilletFace : Type.NonFilletFace;
            }
            return candidateType == Type.FilletFace;
        }

        /// <summary>
        /// Find an eval to apply the snap candidates with.
        /// </summary>
        /// <param name="candidates">All snap candidates to be applied.</param>
        /// <param name="eval">Eval to remove snap from.</param>
        /// <returns>The snap candidates to remove our snapping with.</returns>
        public static SnapCandidate FindEval(List<SnapCandidate> candidates, IEvaluation eval)
        {
            return candidates.Find(snapCandidate => snapCandidate.eval == eval);
        }

        /// <summary>
        /// Checks whether the evaluation has moved away from the cached bounded object.
        /// </summary>
        /// <returns>Whether this candidate has moved.</returns>
        public bool IsMoved()
        {
            // Anything that cannot be compared reports not moved, so the check errs toward keeping
            // the cached object.
            if (eval == null || obj == null)
            {
                return false;
            }
            if (eval.IsDeleted)
            {
                return false;
            }
            if (!(eval is IBounded))
            {
                return false;
            }
            if (obj is ITopology && (obj as ITopology).IsDeleted)
            {
                return false;
            }
            var evalBox = (eval as IBounded).GetBoundingBox(Matrix.Identity);
            var objBox = obj.GetBoundingBox(Matrix.Identity);
            // It counts as moved only when the cached box centre falls outside the current box;
            // empty boxes never count as moved.
            if (!evalBox.IsEmpty && !objBox.IsEmpty && !evalBox.Contains(objBox.Center))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Transforms this to the global modeler space.
        /// </summary>
        /// <param name="context">Used for transforming this snap instance into the global modeler space.</param>
        /// <returns>Transformed copy.</returns>
        public SnapCandidate ConvertToContext(IInteractionContext context)
        {
            if (eval.IsDeleted)
            {
                return null;
            }
            // A null result means the evaluation does not exist in that context, and the caller
            // gets null instead of a candidate.
            var iEval = context.ConvertToContext<IEvaluation>(eval);
            if (iEval == null)
            {
                return null;
            }
            // The new candidate is rebuilt with the modeler and copying on, whatever options built
            // this one.
            return new SnapCandidate(iEval, CandidateType, CandidateAdjacency);
        }

        /// <summary>
        /// Transform this to the window.
        /// </summary>
        /// <param name="context">Used for transforming this snap candidate relative to the window for graphic renderring purposes.</param>
        /// <returns>Transformed copy.</returns>
        public SnapCandidate ConvertToWindow(IInteractionContext context)
        {
            if (eval.IsDeleted)
            {
                return null;
            }
            var iEval = context.ConvertToWindow<IEvaluation>(eval);
            if (iEval == null)
            {
                return null;
            }
            return new SnapCandidate(iEval, CandidateType, CandidateAdjacency);
        }

        /// <summary>
        /// Checks our equality.
        /// </summary>
        /// <param name="snapCandidate">Candidate to check against.</param>
        /// <returns>If all the evals, bounded object, adjacency and candiate are the same.</returns>
        public bool Equals(SnapCandidate snapCandidate)
        {
            if (snapCandidate == null) { return false; }
            if (!Equals(this.eval, snapCandidate.eval)) { return false; }
            if (!Equals(this.obj, snapCandidate.obj)) { return false; }
            if (!Equals(this.adjacency, snapCandidate.adjacency)) { return false; }
            if (!Equals(this.candidateType, snapCandidate.candidateType)) { return false; }

            return true;
        }

        /// <summary>
        /// Checks equality based on object.
        /// </summary>
        /// <param name="_obj"></param>
        /// <returns></returns>
        public override bool Equals(object _obj)
        {
            if (this == _obj) { return true; }
            return this.Equals(_obj as SnapCandidate);
        }

        /// <summary>
        /// Gets the hash code of this snap candidate.
        /// </summary>
        /// <returns>Returns the hash code.</returns>
        public override int GetHashCode()
        {
            var result = this.eval != null ? this.eval.GetHashCode() : 0;
            // Combined with factor 29 in field order, so the same values in another order give a
            // different hash.
            result = 29 * result + (this.obj != null ? this.obj.GetHashCode() : 0);
            result = 29 * result + this.adjacency.GetHashCode();
            result = 29 * result + this.candidateType.GetHashCode();
            return result;
        }

        /// <summary>
        /// Adjacency enum.
        /// </summary>
        public enum Adjacency
        {
            Unknown,
            Adjacent,
            NonAdjacent,
            // The move tool's spelling of a candidate whose adjacency is not asked: Unknown.
            Any = Unknown,
            // The cross section tool's candidate: the cutting geometry itself, an adjacency of its own.
            Primary
        }

        /// <summary>
        /// Type enum.
        /// </summary>
        public enum Type
        {
            Unknown,
            FilletFace,
            NonFilletFace,
            Edge,
            // The move tool's candidate at a face's end point: a type of its own.
            Endpoint,
            // The cross section tool's candidate: the cutting geometry itself, a type of its own.
            Primary
        }
    }
}
