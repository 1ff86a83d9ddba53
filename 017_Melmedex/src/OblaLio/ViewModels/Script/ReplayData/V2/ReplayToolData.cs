/*
 * Persists a tool block and its toolbox flag. CreateModel passes that flag to the factory and
 * registers the tool view model with the tracker. FinishDeserialize completes the block and
 * applies the saved state, so the group lock captured by the base is not reapplied.
 */
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using Melmedex.Tracking.Managers;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
	///<summary>
	///指示一个工具命令
	///</summary>
	[DataContract]
	public class ReplayToolData : ReplayGroupData
	{
		[DataMember] bool _viewOnly;

		IOblaLioFeatureTrackBlockViewModel _model;
		IOblaLioFeatureTrackManager _manager;

		/// <summary>
		/// If the cast fails, the base keeps its defaults, but FromToolbox is still read from the
		/// original model.
		/// </summary>
		public ReplayToolData(IFeatureTrackToolBlockViewModel model) : base(model as IOblaLioFeatureTrackBlockViewModel)
		{
			this._viewOnly = model.FromToolbox;
		}

		protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
		{
			this._manager = manager as IOblaLioFeatureTrackManager;
			this._model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateToolBlockViewModel(_manager, Id, _viewOnly) as IOblaLioFeatureTrackBlockViewModel;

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
