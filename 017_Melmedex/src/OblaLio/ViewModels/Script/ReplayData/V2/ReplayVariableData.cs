/*
 * Builds and then finishes the live view model for a V2 variable item, in two calls. CreateModel
 * makes the view model through the session factory and registers it with the manager's block
 * tracker. FinishDeserialize passes the manager's context to the block and applies the undo state.
 * It depends on the fields CreateModel sets, so it must come second.
 */
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.UserInterface;
using Melmedex.Tracking.Managers;
using OblaLio.Scripting;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
    [DataContract]
    public class ReplayVariableData : ReplayBaseData
    {
        private IOblaLioFeatureTrackBlockViewModel _model;
        private IOblaLioFeatureTrackManager _manager;

        public ReplayVariableData(IOblaLioFeatureTrackBlockViewModel model)
            : base(model)
        {
        }

        protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
        {
            // A manager of another type gives null here. Registration below is then skipped, and
            // FinishDeserialize will throw on _manager.Context.
            _manager = manager as IOblaLioFeatureTrackManager;
            _model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateVariableBlockViewModel(_manager, this.Id) as IOblaLioFeatureTrackBlockViewModel;
            // If the manager, its context or its tracker is null, the block is not registered and
            // no error is raised.
            _manager?.Context?.BlockTracker?.AddBlock(_model, this.Block);
            return _model;
        }

        public override IFeatureTrackUpdateable FinishDeserialize()
        {
            Block.__OnDeserialized(_manager.Context);
            _model.OnDeserialize(State);
            return _model;
        }
    }
}
