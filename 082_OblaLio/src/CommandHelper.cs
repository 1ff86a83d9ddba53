using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    /// <summary>
    /// Small lookups that the modeling commands and their tools share.
    /// </summary>
    public static class CommandHelper
    {
        /// <summary>
        /// The first nominal face of the selection, in selection order; null when it holds none.
        /// </summary>
        public static INominalFace GetFirstNominalFace(ICollection<IEvaluation> selection)
        {
            if (selection == null)
            {
                return null;
            }
            foreach (INominalFace face in Walk.Filter<INominalFace>(selection))
            {
                return face;
            }
            return null;
        }

        /// <summary>
        /// The first fillet face beside the edge. False, with a null face, when neither of the
        /// edge's faces is a fillet.
        /// </summary>
        public static bool GetAdjacentFilletFace(INominalEdge edge, out INominalFace face)
        {
            face = null;
            if (edge == null || edge.IsDeleted)
            {
                return false;
            }
            foreach (INominalFace adjacentFace in edge.Faces)
            {
                if (Fillet3DHelper.IsFilletFace(adjacentFace))
                {
                    face = adjacentFace;
                    return true;
                }
            }
            return false;
        }
    }
}
