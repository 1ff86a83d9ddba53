/*
 * Declares recording and restoring of moniker-keyed state, saving and loading an initial state,
 * resetting the project, and enabling, opening and closing feature tracking.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IHistoryTrackContextProxy
    {
        void RecordState(IScriptGeneratorManager generator, bool simChanged, Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>> locations);

        /// <summary>
        /// RestoreState takes the same dictionary shape that RecordState accepts.
        /// </summary>
        void RestoreState(Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>> locations, bool dispose);

        void SaveInitial(string path);

        void LoadInitial(string fileName, object commandData);

        void ResetProject();

        object CommandData { get; } 

        void EnableFeatureTracking();
        void OpenFeatureTracking();

        void CloseFeatureTracking();
    }
}
