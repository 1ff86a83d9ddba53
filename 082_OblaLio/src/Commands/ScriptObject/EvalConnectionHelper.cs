using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Makes the connection objects the script writers record for a loop or chain selection.
    /// </summary>
    public static class EvalConnectionHelper
    {
        /// <summary>
        /// A connection of the given evaluations, picked at mainPoint (may be null); null when
        /// there are none.
        /// </summary>
        public static IEvalConnection Create(IEnumerable<IEvaluation> evaluations, ISelectionPoint mainPoint)
        {
            var evals = evaluations?.ToList();
            if (evals == null || evals.Count == 0)
                return null;
            return new EvalConnection(evals, mainPoint);
        }
    }
}
