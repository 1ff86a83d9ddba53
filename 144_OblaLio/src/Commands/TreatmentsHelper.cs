using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gathers what an edge-treatment (round, chamfer) command acts on from a design context's
    /// selection: the selected edges, and the selected faces (the treatment faces themselves).
    /// </summary>
    public static class TreatmentsHelper
    {
        /// <summary>
        /// Adds the selected edges that are not in the collection yet.
        /// </summary>
        public static void GetSelectedEdges(IDesignContext context, ICollection<IEvaluation> result)
        {
            foreach (IEvaluation eval in context.Selection)
            {
                if (eval is INominalEdge && !eval.IsDeleted && !result.Contains(eval))
                    result.Add(eval);
            }
        }

        /// <summary>
        /// Adds the selected faces that are not in the collection yet.
        /// </summary>
        public static void GetSelectedFaces(IDesignContext context, ICollection<IEvaluation> result)
        {
            foreach (IEvaluation eval in context.Selection)
            {
                if (eval is INominalFace && !eval.IsDeleted && !result.Contains(eval))
                    result.Add(eval);
            }
        }
    }
}
