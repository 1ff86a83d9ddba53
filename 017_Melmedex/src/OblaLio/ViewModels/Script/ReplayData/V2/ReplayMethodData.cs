/*
 * Persists a method-call block and its toolbox flag. It overrides both CreateModel and
 * FinishDeserialize, so it uses its own model and manager fields. The lock flag that the group
 * base captures is not applied to the model here.
 */
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
	///<summary>
	///指示一个方法调用命令
	///</summary>
	[DataContract]
	public class ReplayMethodData : ReplayGroupData
	{
		[DataMember] bool _viewOnly;

		IOblaLioFeatureTrackBlockViewModel _model;
		IOblaLioFeatureTrackManager _manager;

		/// <summary>
		/// If the model is not an OblaLio block view model, the base receives null and keeps its
		/// defaults, while FromToolbox is still read from the original model.
		/// </summary>
		public ReplayMethodData(IFeatureTrackBlockMethodViewModel model) : base(model as IOblaLioFeatureTrackBlockViewModel)
		{
			this._viewOnly = model.FromToolbox;
		}

		protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
		{
			this._manager = manager as IOblaLioFeatureTrackManager;
			// The saved toolbox flag is passed to the factory when the method view model is
			// created.
			this._model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateMethodBlockViewModel(_manager, Id, _viewOnly) as IOblaLioFeatureTrackBlockViewModel;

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
