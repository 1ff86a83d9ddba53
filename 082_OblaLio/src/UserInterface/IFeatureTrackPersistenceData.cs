/*
 * Declares persistence data restored through three calls. StartDeserialize takes the block manager
 * and maps for renames, script monikers and GUIDs. UpdateId takes a moniker map again.
 * FinishDeserialize yields the updateable block.
 */
using System;
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    public interface IFeatureTrackPersistenceData
    {
        void StartDeserialize(IFeatureTrackBlockManager manager, Dictionary<string, string> rename, Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap, Dictionary<Guid, Guid> guidMap);
        void UpdateId(Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap);
        IFeatureTrackUpdateable FinishDeserialize();
    }
}
