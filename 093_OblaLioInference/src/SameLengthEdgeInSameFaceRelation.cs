using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Inference
{
    /// <summary>
    /// Defines an inference relationship on edges that are the same length and in the same face as each other
    /// </summary>
    public class SameLengthEdgeInSameFaceRelation : EdgeInferredRelation
    {
        /// <summary>
        /// The face captured when the relation was built; it may later stop being alive, which
        /// getSameFace handles.
        /// </summary>
        private readonly INominalFace nomFace;
        /// <summary>
        /// Held so each Scripter request can pass the same search to a new scripter.
        /// </summary>
        private SearchInfo _info;
        /// <summary>
        /// Get a scripter based on this inference
        /// </summary>
        public override IPowerSelectionScripter Scripter => new SameFaceEdgeRelationScripter(_info, nomFace);

        /// <summary>
        /// Initializes a new instance of the <see cref="SameLengthEdgeInSameFaceRelation" /> class.
        /// </summary>
        /// <param name="seedNomEdge">The seed nominal edge</param>
        /// <param name="face">The nominal face the edge should match</param>
        /// <param name="friendNomEdges">The nominal edges in the same face with the same length</param>
        /// <param name="searchCriteria">The search criteria associated with the seed edge</param>
        /// <param name="info">The search associated with the seed edge</param>
        /// <param name="priority">The priority</param>
        public SameLengthEdgeInSameFaceRelation(INominalEdge seedNomEdge, INominalFace face, ICollection<INominalEdge> friendNomEdges, SearchCriteria<INominalEdge> searchCriteria, SearchInfo info, int priority) : base(RelationType.SameLengthEdgesInSameFace, seedNomEdge, friendNomEdges, searchCriteria, info, priority)
        {
            nomFace = face;
            _info = info;
        }

        /// <summary>
        /// Returns the nominal face.
        /// </summary>
        public INominalFace getSameFace()
        {
            // When the stored face has died, the face is recovered from its survivors instead of
            // being dropped, so the relation keeps working after model edits that split or replace
            // the face.
            if (!NominalHelper.IsAlive((IEvaluation)nomFace))
            {
                // Our base face has died, see if there is a surviving face that contains our seed.
                foreach (var item in Walk.Filter<INominalFace>(((IEvaluation)nomFace).Survivors))
                {
                    // Only a survivor that still owns the seed edge is accepted; the first such
                    // face found wins.
                    if (item.Edges.Contains((INominalEdge)this.Seed))
                    {
                        return item;
                    }
                }
                // Null means no surviving face still holds the seed edge, and callers must handle
                // that case.
                return null;
            }
            return nomFace;
        }
    }
}
