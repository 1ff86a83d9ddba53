using System.Runtime.Serialization;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using OblaLio.Api;
using OblaLio.Api.V21;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
    /// <summary>
    /// Restores a recorded block in two passes: CreateModel registers the view model, and
    /// FinishDeserialize applies the stored block and state.
    /// </summary>
    [DataContract]
    public class ReplayRecordData : ReplayBaseData
    {
        /// <summary>
        /// Creates a new <see cref="ReplayRecordData"/> instance base on the model given.
        /// </summary>
        /// <param name="model">The view model to base this instance on.</param>
        public ReplayRecordData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
        {
        }

        FeatureTrackRecordedBlockViewModel _model;
        IOblaLioFeatureTrackManger _manager;

        /// <summary>
        /// Creates the deserialized view model.
        /// </summary>
        /// <param name="manager">The manager to use to execute the block.</param>
        /// <returns>The deserialized model.</returns>
        protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
        {
            // A manager of another type casts to null; creation still goes ahead, but
            // FinishDeserialize later dereferences _manager.
            _manager = manager as IOblaLioFeatureTrackManger;
            _model = new FeatureTrackRecordedBlockViewModel(_manager, this.Id, false);
            if (_manager?.Context?.BlockTracker is not null)
            {
                // Without a tracker the block is left unregistered, yet the model is still
                // returned.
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
            // CreateModel must have run before this, since it is the only place that sets _manager
            // and _model.
            this.Block.OnDeserialize(_manager.Context);
            _model.OnDeserialize(this.State);
            return _model;
        }
    }
}
