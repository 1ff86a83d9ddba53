/*
 * Persists a group block along with its locked flag. CreateModel builds a group view model through
 * the factory and registers it with the block tracker. FinishDeserialize then completes the block,
 * applies the saved state and reapplies the lock.
 */
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
	///<summary>
	///指示一个分组命令
	///</summary>
	[DataContract]
	public class ReplayGroupData : ReplayBaseData
	{
		[DataMember] bool _isLocked;

		/// <summary>
		/// These fields are private to this class, so subclasses that override both methods keep
		/// their own copies.
		/// </summary>
		IOblaLioGroupBlockViewModel _model;
		IOblaLioFeatureTrackManager _manager;

		public ReplayGroupData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
		{
			// A model that is not a group view model, or a null model, is saved as unlocked.
			this._isLocked = (model as IOblaLioGroupBlockViewModel)?.IsLocked ?? false;
		}

		protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
		{
			this._manager = manager as IOblaLioFeatureTrackManager;
			this._model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateGroupBlockViewModel(_manager, Id) as IOblaLioGroupBlockViewModel;

			_manager?.Context?.BlockTracker?.AddBlock(this._model, this.Block);

			return this._model;
		}

		public override IFeatureTrackUpdateable FinishDeserialize()
		{
			Block.__OnDeserialized(this._manager.Context);
			this._model.OnDeserialize(State);
			// The lock is applied after OnDeserialize has restored the state.
			_model.IsLocked = _isLocked;
			return _model;
		}
	}
}
