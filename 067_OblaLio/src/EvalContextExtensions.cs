using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Extension forms of EvalContext.GetEvaluations: the evaluations in a context of the objects
    /// that monikers or ids name.
    /// </summary>
    public static class EvalContextExtensions
    {
        public static ICollection<TEvaluation> GetEvaluations<TEvaluation>(this IEvalContext context, ICollection<IMoniker<TEvaluation>> monikers) where TEvaluation : class, IEvaluation
        {
            return EvalContext.GetEvaluations(context, monikers);
        }

        public static ICollection<TEvaluation> GetEvaluations<TEvaluation>(this IEvalContext context, ICollection<ObjectId> ids) where TEvaluation : class, IEvaluation
        {
            return EvalContext.GetEvaluations<TEvaluation>(context, ids);
        }
    }
}
