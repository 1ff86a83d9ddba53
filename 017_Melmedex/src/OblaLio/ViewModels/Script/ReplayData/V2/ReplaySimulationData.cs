/*
 * Persists a simulator script block by replacing only the factory call. It inherits
 * FinishDeserialize from the record data, which reads the _model and _manager values that this
 * CreateModel assigns.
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
	///表示一个模拟器脚本命令
	///</summary>
	[DataContract]
	public class ReplaySimulationData : ReplayRecordData
	{
		public ReplaySimulationData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
		{
		}

		protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
		{
			this._manager = manager as IOblaLioFeatureTrackManager;
			// This writes the inherited public field, so the inherited FinishDeserialize acts on
			// the simulation view model.
			this._model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateSimulationBlockViewModel(_manager, Id) as IFeatureTrackBlockViewModel;

			_manager?.Context?.BlockTracker?.AddBlock(this._model as IFeatureTrackBlockViewBase, this.Block);

			return this._model as IFeatureTrackUpdateable;
		}
	}
}
