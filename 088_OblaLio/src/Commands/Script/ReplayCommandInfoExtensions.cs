using System.Collections.Generic;

using OblaLio.UserInterface;

namespace OblaLio.Commands.Script
{
    /// <summary>
    /// The short form of <see cref="IReplayCommandInfo.Update"/> that the V23 scripter block calls:
    /// the key, the created, deleted and modified items (in that order) and whether the run is a
    /// user-defined nested call. It records no progenitors.
    /// </summary>
    public static class ReplayCommandInfoExtensions
    {
        public static bool Update(this IReplayCommandInfo info, string key, ICollection<IEvaluation> created, ICollection<IEvaluation> deleted,
                                  ICollection<IEvaluation> modified, bool fromUserDefined)
        {
            return info.Update(key, created, modified, deleted, fromUserDefined, new Dictionary<IProgenitorReplayKey, IEvaluation>());
        }
    }
}
