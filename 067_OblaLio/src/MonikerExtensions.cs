using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// IsResolvable and IsDirectlyResolvable without a definition: the target is looked up by id
    /// in the document only. GetMonikers: the extension form of <see cref="Evaluation.GetMonikers"/>,
    /// as its callers write it (<c>faces.GetMonikers()</c>).
    /// </summary>
    public static class MonikerExtensions
    {
        public static bool IsResolvable(this IMoniker moniker, IDocument doc)
        {
            return moniker.IsResolvable(doc, null);
        }

        public static bool IsDirectlyResolvable(this IMoniker moniker, IDocument doc)
        {
            return moniker.IsDirectlyResolvable(doc, null);
        }

        public static ICollection<IMoniker<TEvaluation>> GetMonikers<TEvaluation>(this ICollection<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            return Evaluation.GetMonikers(evals);
        }
    }
}
