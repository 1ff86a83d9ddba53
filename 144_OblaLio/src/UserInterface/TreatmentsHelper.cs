using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Collects the selection an edge treatment (round or chamfer) change works on: the pull tool
    /// adds the context's selected edges and faces to one set before it converts or removes the
    /// treatments.
    /// </summary>
    internal static class TreatmentsHelper
    {
        /// <summary>
        /// Adds the context's selected nominal edges to the collection.
        /// </summary>
        public static void GetSelectedEdges(IDesignContext context, ICollection<IEvaluation> edges)
        {
            foreach (IEvaluation evaluation in context.Selection)
            {
                if (evaluation is INominalEdge)
                    edges.Add(evaluation);
            }
        }

        /// <summary>
        /// Adds the context's selected nominal faces (a round's or chamfer's faces) to the collection.
        /// </summary>
        public static void GetSelectedFaces(IDesignContext context, ICollection<IEvaluation> faces)
        {
            foreach (IEvaluation evaluation in context.Selection)
            {
                if (evaluation is INominalFace)
                    faces.Add(evaluation);
            }
        }
    }
}
