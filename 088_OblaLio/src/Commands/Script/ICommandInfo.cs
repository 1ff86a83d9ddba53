using System.Collections.Generic;

namespace OblaLio.Commands.Script
{
    public interface ICommandInfo : ICommandInfoIntellisense, IScriptObject, IPersistedScriptObject, ICommandTracker
    {
        /// <summary>
        /// Appends the given evaluations to the created set; the bool result reports whether the
        /// add was accepted.
        /// </summary>
        bool AddToCreated(ICollection<IEvaluation> evals);

        /// <summary>
        /// Filters the created set to evaluations of type TEval; the class constraint lets items
        /// that are not TEval be skipped.
        /// </summary>
        ICollection<TEval> GetCreated<TEval>() where TEval : class, IEvaluation;
        ICollection<TEval> GetModified<TEval>() where TEval : class, IEvaluation;

        ICollection<IEvaluation> Created { get; }
        ICollection<IEvaluation> Modified { get; }
        ICollection<IEvaluation> Deleted { get; }

        /// <summary>
        /// Integer state counter for the command's tracked update.
        /// </summary>
        int UpdateState { get; }

        /// <summary>
        /// Summary tag for the command
        /// </summary>
        object Tag { get; set; }

        /// <summary>
        /// Updates the command with objects that it is tracking.
        /// </summary>
        /// <param name="created">Added items</param>
        /// <param name="modified">Modified items</param>
        /// <param name="deleted">Deleted items</param>
        /// <param name="progenitors">Progenitor Mappings</param>
        void Update(ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted,
                    Dictionary<IEvaluation, HashSet<IEvaluation>> progenitors = null);
    }
}
