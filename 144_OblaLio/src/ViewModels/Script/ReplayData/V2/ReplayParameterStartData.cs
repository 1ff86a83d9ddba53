/*
 * Persists a parameter start block as its view moniker and the moniker of its next block.
 * StartDeserialize rebuilds the view model. If the manager has a block tracker, it replaces any
 * view already tracked under the same id and then restores the next block id. FinishDeserialize
 * only returns the model built in StartDeserialize.
 */
using System.Runtime.Serialization;

using Oblalio.Scripting;

using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
    [DataContract]
    public class ReplayParameterStartData : IFeatureTrackPersistenceData
    {
        [DataMember]
        private IFeatureTrackBlockViewMoniker _id;

        private FeatureTrackParameterStartBlockViewModel _model;
        private IOblaLioFeatureTrackManger _manager;

        public ReplayParameterStartData(FeatureTrackParameterStartBlockViewModel model)
        {
            _id = model.ViewMoniker;
            NextBlock = model.NextBlockId;
        }

        [DataMember]
        public IFeatureTrackBlockViewMoniker NextBlock { get; set; }

        public void StartDeserialize(IFeatureTrackBlockManager manager)
        {
            // A manager that is not IOblaLioFeatureTrackManger gives a null _manager, and the
            // model is still built.
            _manager = manager as IOblaLioFeatureTrackManger;
            _model = new FeatureTrackParameterStartBlockViewModel(_manager, _id);

            var tracker = _manager?.Context?.BlockTracker;
            // With no tracker, the model is neither tracked nor given its next block id.
            if (tracker == null)
            {
                return;
            }

            // A view already tracked under this id is removed first, so the new model takes its
            // place in the tracker.
            if (tracker.TryGetView(_id, out var view))
            {
                tracker.RemoveBlock(view);
            }

            _manager?.Context?.BlockTracker?.AddBlock(_model, _model.Block);
            _model.NextBlockId = NextBlock;
        }

        public IFeatureTrackUpdateable FinishDeserialize()
        {
            return _model;
        }
    }
}
