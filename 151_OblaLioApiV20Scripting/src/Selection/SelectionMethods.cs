using System;
using System.Collections.Generic;

namespace OblaLio.Api.V20.Scripting.Selection
{
    /// <summary>
    /// Reads the program objects of a script selection (as V18's is written).
    /// </summary>
    public static class SelectionMethods
    {
        /// <summary>Gets the evaluations for all the items in the selection.</summary>
        public static ICollection<IEvaluation> GetEvaluations(this ISelection selection)
        {
            if (!selection.IsValid())
            {
                throw new InvalidOperationException("Using an invalid or deleted Selection");
            }

            var evaluations = new List<IEvaluation>();
            foreach (IDocObject item in selection.Items)
            {
                evaluations.Add(DocObject.Unwrap("docObjects", (DocObject)item));
            }
            return evaluations;
        }
    }
}
