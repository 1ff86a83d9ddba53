using System.Runtime.CompilerServices;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Wraps the program's evaluations for V14 callers, as V16's is written: an occurrence in a
    /// DocObjectGeneral, any other evaluation in a master DocObject, reusing the wrapper made for
    /// the same subject.
    /// </summary>
    internal static class DocObjectHelper
    {
        private static readonly ConditionalWeakTable<IEvaluation, IDocObject> wrappers = new ConditionalWeakTable<IEvaluation, IDocObject>();

        internal static IDocObject CreateWrapper(IEvaluation subject)
        {
            if (subject == null)
                return null;
            lock (wrappers)
            {
                return wrappers.GetValue(subject, Create);
            }
        }

        private static IDocObject Create(IEvaluation subject)
        {
            if (subject is IOccurrence)
                return new DocObjectGeneral(subject);
            return new DocObject(subject);
        }
    }
}
