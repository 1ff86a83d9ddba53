using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Extension forms of Occurrence.GetMaster and Occurrence.GetMasters: an occurrence gives the
    /// master it stands for, any other evaluation gives itself.
    /// </summary>
    public static class OccurrenceExtensions
    {
        public static TEvaluation GetMaster<TEvaluation>(this TEvaluation eval) where TEvaluation : class, IEvaluation
        {
            return Occurrence.GetMaster(eval);
        }

        public static ICollection<TEvaluation> GetMasters<TEvaluation>(this IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            return Occurrence.GetMasters(evals);
        }
    }
}
