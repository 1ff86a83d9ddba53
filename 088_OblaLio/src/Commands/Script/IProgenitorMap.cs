/*
 * Maps progenitor replay keys to evaluations: Add records a pair, Keys and GetValue read them
 * back, and GetSmart looks one up by evaluation.
 */
using System.Collections.Generic;

using OblaLio.UserInterface;

namespace OblaLio.Commands.Script
{
    public interface IProgenitorMap
    {
        ICollection<IProgenitorReplayKey> Keys { get; }

        ISmartVariable GetSmart(IEvaluation evaluation);

        void Add(IProgenitorReplayKey key, IEvaluation eval);
        /// <summary>
        /// Resolve takes another map, an ObjectId translation map and binding info, and reports the
        /// outcome as a bool.
        /// </summary>
        bool Resolve(IProgenitorMap other, IDictionary<ObjectId, ObjectId> idMap, IEvalBindingInfo bindingInfo);

        IProgenitorMapValue GetValue(IProgenitorReplayKey key);
    }
}
