/*
 * Declares the V1 start item, which carries a start block's start state and three file names
 * through serialization. The constructor copies the start state out of the model. OnDeserialize
 * copies it back after the base has applied the undo state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Scripting;
using RalvoLio.ViewModels.Script;

namespace OblaLio.Replay.V1
{
    [DataContract(Name = "ReplayStartData")]
    class ReplayStartData : ReplayItemData
    {
        /// <summary>
        /// Declared as an interface, so the serializer must be able to resolve the concrete state
        /// type.
        /// </summary>
        [DataMember]
        public IReplayState StartState { get; set; }
        [DataMember]
        public string InitialFileName { get; set; }
        [DataMember]
        public string ModelFileName { get; set; }
        [DataMember]
        public string BlockFileName { get; set; }

        public ReplayStartData(IFeatureTrackBlockViewModel model)
            : base(model)
        {
            // A model that is not a start block leaves StartState null, and null is what then gets
            // saved.
            var start = model as IStartBlockViewModel;
            StartState = start != null ? start.StartState : null;
        }

        public override void OnDeserialize(Dictionary<Guid, IFeatureTrackBlockData> map)
        {
            base.OnDeserialize(map);

            // When Model is not a start block, the stored StartState is ignored.
            var start = Model as IStartBlockViewModel;
            if (start == null)
                return;

            start.StartState = StartState;
        }

        public override IFeatureTrackBlockViewModel CreateModel(IFeatureTrackManager manager,
            ref int? blockId)
        {
            return null;
        }
    }
}
