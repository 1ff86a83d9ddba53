using System.Runtime.Serialization;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using OblaLio.Api;
using OblaLio.Api.V21;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
    /// <summary>
    /// Restores a group block: CreateModel builds the view model and registers it, then
    /// FinishDeserialize applies the saved block and undo state.
    /// </summary>
    [DataContract]
    public class ReplayGroupData : ReplayBaseData
    {
        /// <summary>
        /// Creates a new <see cref="ReplayGroupData"/> instance base on the view model given.
        /// </summary>
        /// <param name="model">The view model to base this instance on.</param>
        public ReplayGroupData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
        {
        }

        FeatureTrackGroupBlockViewModel _model = null;
        IOblaLioFeatureTrackManger _manager;

        /// <summary>
        /// Creates the deserialized view model.
        /// </summary>
        /// <param name="manager">The manager to use to execute the block.</param>
        /// <returns>The deserialized model.</returns>
        protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
        {
            // The cast yields null for a manager that is not an IOblaLioFeatureTrackManger; the
            // model is still built, but FinishDeserialize then dereferences a null manager.
            _manager = manager as IOblaLioFeatureTrackManger;
            _model = new FeatureTrackGroupBlockViewModel(_manager, this.Id, false);
            if (_manager?.Context?.BlockTracker is not null)
            {
                // Registration is skipped when no tracker is reachable, so the model is returned
                // untracked.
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
            // Relies on CreateModel having run first, because _manager and _model are only set
            // there.
            this.Block.OnDeserialize(_manager.Context);
            // The block is restored against the context before the view model takes its saved undo
            // state.
            _model.OnDeserialize(this.State);
            return _model;
        }
    }
}
