using System.Collections.Generic;
using OblaLio.Scripting.Legacy;

namespace OblaLio.Commands.ScriptObject.Legacy
{
    /// <summary>
    /// An older-format smart variable whose matches are sets of evaluations (the flyouts describe
    /// what it is bound to or best matches).
    /// </summary>
    public interface IEvalSmartVariable_Legacy : ISmartVariable_Legacy
    {
        /// <summary>
        /// The bound match, else the best match found among the candidates (all objects when
        /// null); null when nothing matches.
        /// </summary>
        IEvalSmartVariableMatch_Legacy BoundOrBestMatch(ICollection<IEvaluation> candidates);
    }
}
