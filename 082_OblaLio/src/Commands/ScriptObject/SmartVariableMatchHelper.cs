using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Reads the evaluations a smart variable match stands for (the script editor and the flyouts
    /// show and highlight them).
    /// </summary>
    public static class SmartVariableMatchHelper
    {
        /// <summary>
        /// The matched object when it is an evaluation, the evaluations among it when it is a
        /// collection, else none.
        /// </summary>
        public static ICollection<IEvaluation> GetEvaluations(this ISmartVariableMatch match)
        {
            var obj = match?.Object;
            if (obj is IEvaluation eval)
                return new List<IEvaluation> { eval };
            if (obj is System.Collections.IEnumerable items)
                return items.OfType<IEvaluation>().ToList();
            return new List<IEvaluation>();
        }
    }
}
