/*
 * Persists a parameter block. CreateModel builds a parameter view model through the factory and
 * registers it with the tracker against the saved Block. FinishDeserialize completes that block
 * with the manager's context and applies the saved state.
 */
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
	///<summary>
	///表示一个参数运行命令
	///</summary>
	[DataContract]
	public class ReplayParameterData : ReplayVariableData
	{
		IOblaLioFeatureTrackBlockViewModel _model;
		IOblaLioFeatureTrackManager _manager;
		
		/// <summary>
		/// Nothing beyond what the base class captures is saved here.
		/// </summary>
		public ReplayParameterData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
		{

		}

		protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
		{
			this._manager = manager as IOblaLioFeatureTrackManager;
			this._model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateParameterBlockViewModel(_manager, Id) as IOblaLioFeatureTrackBlockViewModel;

			// If the manager or its context or tracker is missing, the model is created but not
			// registered.
			_manager?.Context?.BlockTracker?.AddBlock(this._model, this.Block);

			return this._model;
		}
		
		public override IFeatureTrackUpdateable FinishDeserialize()
		{
			Block.__OnDeserialized(this._manager.Context);
			this._model.OnDeserialize(State);
			return _model;
		}
	}
}
