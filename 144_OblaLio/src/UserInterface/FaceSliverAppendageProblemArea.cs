using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A small face that carries on from its neighbour across a soft edge (a sliver appendage),
    /// shown as its face; the soft edge goes with it.
    /// </summary>
    public class FaceSliverAppendageProblemArea : FaceProblemArea
    {
        public FaceSliverAppendageProblemArea(UIObject parent, ICollection<INominalFace> nomFaces, INominalEdge softEdge, IControlProblemAreaSelection selectionController)
            : base(parent, nomFaces, selectionController)
        {
            SoftEdge = softEdge;
        }

        /// <summary>The edge across which the face carries on from its neighbour.</summary>
        public INominalEdge SoftEdge { get; private set; }

        public override IProblemArea Clone()
        {
            return new FaceSliverAppendageProblemArea(null, TypedEvals, SoftEdge, SelectionController);
        }
    }
}
