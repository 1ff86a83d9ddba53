/*
 * Rebuilds a sketch block view model from saved group data in two steps. CreateModel builds the
 * model and tracks it when the manager provides a tracker. FinishDeserialize then restores the
 * block against the manager's context and applies the saved State to the model.
 */
using System.Runtime.Serialization;

using Oblalio.Scripting;

using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
    [DataContract]
    public class ReplaySketchData : ReplayGroupData
    {
        private FeatureTrackSketchBlockViewModel _model;
        private IOblaLioFeatureTrackManger _manager;

        public ReplaySketchData(IOblaLioFeatureTrackBlockViewModel model)
            : base(model)
        {
        }

        protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
        {
            // Any manager that is not IOblaLioFeatureTrackManger gives a null _manager and an
            // untracked model.
            _manager = manager as IOblaLioFeatureTrackManger;
            _model = new FeatureTrackSketchBlockViewModel(_manager, Id);
            _manager?.Context?.BlockTracker?.AddBlock(_model, Block);
            return _model;
        }

        /// <summary>
        /// Needs CreateModel to have run first with an OblaLio manager, since _manager and _model
        /// are used without null checks.
        /// </summary>
        public override IFeatureTrackUpdateable FinishDeserialize()
        {
            Block.OnDeserialize(_manager.Context);
            _model.OnDeserialize(State);
            return _model;
        }
    }
}
