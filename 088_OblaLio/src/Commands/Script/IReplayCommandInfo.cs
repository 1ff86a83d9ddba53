/*
 * Tracks created, modified and deleted evaluations for a command under string keys. Update records
 * changes for a key, with progenitors given as a dictionary from replay keys to evaluations.
 * GetMap returns an evaluation-to-evaluation dictionary and also takes an ObjectId auxiliary map.
 */
using System.Collections.Generic;

using OblaLio.UserInterface;

namespace OblaLio.Commands.Script
{
    public interface IReplayCommandInfo : ICommandTracker, IPersistedScriptObject
    {
        ICollection<IEvaluation> Created { get; }
        ICollection<IEvaluation> Modified { get; }
        ICollection<IEvaluation> Deleted { get; }

        void Activate(string key);

        /// <summary>
        /// handelModifed defaults to false, so callers that leave it out pass false.
        /// </summary>
        bool Update(string key, ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted, bool fromUserDefined,
                    IDictionary<IProgenitorReplayKey, IEvaluation> progenitors, bool handelModifed = false);
        IDictionary<IEvaluation, IEvaluation> GetMap(string key, ICollection<IEvaluation> created, ICollection<IEvaluation> modified, ICollection<IEvaluation> deleted,
                                                     IDictionary<IProgenitorReplayKey, IEvaluation> progenitors,
                                                     IDictionary<ObjectId, ObjectId> auxiliaryMap);
        void PreCopy();
    }
}
