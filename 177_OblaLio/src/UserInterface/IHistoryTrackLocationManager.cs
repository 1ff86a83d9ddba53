/*
 * Works with one dictionary shape from monikers to evaluation moniker collections: RecordState
 * takes one in, CurrentState exposes one, and RestoreState returns one.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IHistoryTrackLocationManager
    {
        Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>> CurrentState { get; }

        void RecordState(Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>> locations);

        Dictionary<IMoniker, ICollection<IMoniker<IEvaluation>>> RestoreState();
    }
}
