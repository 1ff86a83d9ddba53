using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Extension forms of Occurrence's static helpers: GetMaster (also called Master) and GetMasters,
    /// where an occurrence gives the master it stands for and any other evaluation gives itself;
    /// GetImmediateInstance; GetPathToMaster; GetEquivalentOccurrence(s) in the context of an evaluation or along a path.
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

        public static TEvaluation Master<TEvaluation>(this TEvaluation eval) where TEvaluation : class, IEvaluation
        {
            return Occurrence.GetMaster(eval);
        }

        /// <summary>
        /// The master of any evaluation, typed as asked.
        /// </summary>
        public static TEvaluation Master<TEvaluation>(this IEvaluation eval) where TEvaluation : class, IEvaluation
        {
            return (TEvaluation)Occurrence.GetMaster(eval);
        }

        /// <summary>
        /// The evaluation as an occurrence of its type; null when it is a master.
        /// </summary>
        public static IOccurrence<TEvaluation> AsOccurrence<TEvaluation>(this TEvaluation eval) where TEvaluation : class, IEvaluation
        {
            return Occurrence.AsOccurrence(eval);
        }

        public static IInstance GetImmediateInstance(this IEvaluation possibleOcc)
        {
            return Occurrence.GetImmediateInstance(possibleOcc);
        }

        public static IList<IInstance> GetPathToMaster(this IEvaluation possibleOcc)
        {
            return Occurrence.GetPathToMaster(possibleOcc);
        }

        public static TEvaluation GetEquivalentOccurrence<TEvaluation>(this IEvaluation possibleOcc, TEvaluation obj) where TEvaluation : class, IEvaluation
        {
            return Occurrence.GetEquivalentOccurrence(possibleOcc, obj);
        }

        public static TEvaluation GetEquivalentOccurrence<TEvaluation, TInstance>(this IList<TInstance> path, TEvaluation obj) where TEvaluation : class, IEvaluation where TInstance : class, IInstance
        {
            return Occurrence.GetEquivalentOccurrence(path, obj);
        }

        /// <summary>
        /// The occurrence of an evaluation along a path of instances (the path form with the evaluation first).
        /// </summary>
        public static IEvaluation GetEquivalentOccurrence(this IEvaluation obj, IList<IInstance> path)
        {
            return Occurrence.GetEquivalentOccurrence(path, obj);
        }

        public static ICollection<TEvaluation> GetEquivalentOccurrences<TEvaluation>(this IEvaluation possibleOcc, IEnumerable<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            return Occurrence.GetEquivalentOccurrences(possibleOcc, evals);
        }
    }
}
