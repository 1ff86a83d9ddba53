using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V18.Scripting.Selection
{
    /// <summary>Methods to process Selection.</summary>
    public static class SelectionMethods
    {
        /// <summary>Gets the evaluations for all the items in the selection.</summary>
        public static ICollection<OblaLio.IEvaluation> GetEvaluations(this ISelection selection)
        {
            if (!selection.IsValid())
            {
                throw new InvalidOperationException("Using an invalid or deleted Selection");
            }

            return DocObjectGeneral.Unwrap("docObjects", selection.Items);
        }

        /// <summary>Gets the evaluations for the items in the selection that are not deleted.</summary>
        public static ICollection<OblaLio.IEvaluation> TryGetEvaluations(this ISelection selection)
        {
            return DocObjectGeneral.Unwrap("docObjects", selection.Items.Where(i => !i.IsDeleted).ToList());
        }
    }
}
