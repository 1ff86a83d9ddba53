using System.Runtime.Serialization;

using Oblalio.Scripting;

using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
    /// <summary>
    /// Saved form of a parameter step; the view model is rebuilt on load and registered with the
    /// block tracker.
    /// </summary>
    [DataContract]
    public class ReplayParameterData : ReplayVariableData
    {
        private FeatureTrackParameterBlockViewModel _model;
        private IOblaLioFeatureTrackManger _manager;

        public ReplayParameterData(IOblaLioFeatureTrackBlockViewModel model)
            : base(model)
        {
        }

        protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
        {
            // Any manager that is not IOblaLioFeatureTrackManger leaves _manager null; the
            // model is still created but not tracked.
            _manager = manager as IOblaLioFeatureTrackManger;
            _model = new FeatureTrackParameterBlockViewModel(_manager, Id);
            _manager?.Context?.BlockTracker?.AddBlock(_model, Block);
            return _model;
        }

        /// <summary>
        /// Requires CreateModel to have run first with a OblaLio manager, because _manager and
        /// _model are used without null checks.
        /// </summary>
        public override IFeatureTrackUpdateable FinishDeserialize()
        {
            Block.OnDeserialize(_manager.Context);
            _model.OnDeserialize(State);
            return _model;
        }
    }
}
