/*
 * Persists a script block. CreateModel builds a script view model and registers it with the
 * tracker. FinishDeserialize completes the block and applies the saved state. Both fields are
 * visible to the simulation subclass, which overrides only CreateModel and relies on this
 * FinishDeserialize.
 */
using System.Runtime.Serialization;
using RalvoLio.ViewModels.Script;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
	///<summary>
	///脚本执行
	///</summary>
	[DataContract]
	public class ReplayRecordData : ReplayBaseData
	{
		/// <summary>
		/// This field is typed as the general view model interface, so it is cast with `as` for
		/// registration and return, and either cast yields null if the model lacks that interface.
		/// </summary>
		public IFeatureTrackBlockViewModel _model;
		protected IOblaLioFeatureTrackManager _manager;

		public ReplayRecordData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
		{
		}

		protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
		{
			this._manager = manager as IOblaLioFeatureTrackManager;
			this._model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateScriptBlockViewModel(_manager, Id, false) as IFeatureTrackBlockViewModel;

			_manager?.Context?.BlockTracker?.AddBlock(this._model as IFeatureTrackBlockViewBase, this.Block);

			return this._model as IFeatureTrackUpdateable;
		}

		public override IFeatureTrackUpdateable FinishDeserialize()
		{
			Block.__OnDeserialized(this._manager.Context);
			this._model.OnDeserialize(State);
			// This returns the model that the most derived CreateModel stored in the shared field.
			return _model as IFeatureTrackUpdateable;
		}
	}
}
