/*
 * Declares the V1 variable item, a data contract with no members beyond those of
 * ReplayExecutableData. Its legacy Block and common fields are read from the stream. Its
 * OnDeserialize defers wholly to the base, which applies the stored undo state to the model.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Scripting;
using OblaLio.ViewModels.Script.ReplayData;
using OblaLio.Api.V18;
using OblaLio.ViewModels.Script;
using RalvoLio.ViewModels.Script;
using Melmedex.HistoryTracking.ViewModels;

namespace OblaLio.Replay.V1
{
    [DataContract]
    class ReplayVariableData : ReplayExecutableData
    {

        public ReplayVariableData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
        }

        public override void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map)
        {
            base.OnDeserialize(map);
        }

        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager,
            ref int? blockId)
        {
            return null;
        }

    }
}
