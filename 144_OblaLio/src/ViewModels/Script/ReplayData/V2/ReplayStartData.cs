using System.Runtime.Serialization;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using OblaLio.Api;
using OblaLio.Api.V21;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
    /// <summary>
    /// Restores the start block, replacing any view already tracked under the same id so only one
    /// stays registered.
    /// </summary>
    [DataContract]
    public class ReplayStartData : ReplayBaseData
    {
        /// <summary>
        /// Creates a new <see cref="ReplayStartData"/> instance base on the model given.
        /// </summary>
        /// <param name="model">The view model to base this instance on.</param>
        public ReplayStartData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
        {
        }

        FeatureTrackStartBlockViewModel _model;
        IOblaLioFeatureTrackManger _manager;

        /// <summary>
        /// Creates the deserialized view model.
        /// </summary>
        /// <param name="manager">The manager to use to execute the block.</param>
        /// <returns>The deserialized model.</returns>
        protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
        {
            // The model is built before the tracker check, so it is simply discarded when null is
            // returned below.
            _manager = manager as IOblaLioFeatureTrackManger;
            _model = new FeatureTrackStartBlockViewModel(_manager, this.Id);
            var tracker = _manager?.Context?.BlockTracker;
            if(tracker is null)
            {
                // Unlike group and record blocks, a start block without a tracker yields null
                // instead of an untracked model.
                return null;
            }
            if(tracker.TryGetView(this.Id, out var existing))
            {
                // The old view with this id is removed before the new one is added, so the id is
                // not registered twice.
                tracker.RemoveBlock(existing);
            }
            if (_manager?.Context?.BlockTracker is not null)
            {
                _manager.Context.BlockTracker.AddBlock(_model, this.Block);
            }
            return _model;
        }

        /// <summary>
        /// Finishes the deserialization.
        /// </summary>
        /// <returns>The deserialized model.</returns>
        public override IFeatureTrackUpdateable FinishDeserialize()
        {
            // Needs CreateModel to have returned a model first; after the null return, _manager's
            // Context may be null here.
            this.Block.OnDeserialize(_manager.Context);
            _model.OnDeserialize(this.State);
            return _model;
        }
    }
}
