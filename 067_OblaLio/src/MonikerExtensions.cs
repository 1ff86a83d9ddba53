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

        /// <summary>
        /// The extension form of <see cref="Moniker.TryResolveDefinition"/>, as its callers write it
        /// (<c>moniker.TryResolveDefinition(doc, out def)</c>).
        /// </summary>
        public static ExplicitMonikerResolveStatus TryResolveDefinition(this IMoniker moniker, IDocument doc, out IDefinition def)
        {
            return Moniker.TryResolveDefinition(moniker, doc, out def);
        }

        public static ICollection<IMoniker<TEvaluation>> GetMonikers<TEvaluation>(this ICollection<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            return Evaluation.GetMonikers(evals);
        }
    }
}
