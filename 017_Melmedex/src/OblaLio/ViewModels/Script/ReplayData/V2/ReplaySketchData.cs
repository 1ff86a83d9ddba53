/*
 * Persists a sketch block. CreateModel builds a sketch view model and registers it with the
 * tracker. Because FinishDeserialize is overridden, only the block completion and the saved state
 * are applied, and the group lock flag is not.
 */
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
	///<summary>
	///指示一个草图
	///</summary>
	[DataContract]
	public class ReplaySketchData : ReplayGroupData
	{
		IOblaLioFeatureTrackBlockViewModel _model;
		IOblaLioFeatureTrackManager _manager;

		public ReplaySketchData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
		{
		}

		protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
		{
			this._manager = manager as IOblaLioFeatureTrackManager;
			this._model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateSketchBlockViewModel(_manager, Id) as IOblaLioFeatureTrackBlockViewModel;

			// With no manager, context or tracker, the model is returned without being registered.
			_manager?.Context?.BlockTracker?.AddBlock(this._model, this.Block);

			return this._model;
		}

		public override IFeatureTrackUpdateable FinishDeserialize()
		{
			Block.__OnDeserialized(this._manager.Context);
			this._model.OnDeserialize(State);
			return this._model;
		}
	}
}
