/*
 * Persists only the identity and the next-block link of a parameter start block, without using the
 * shared replay base. StartDeserialize ignores the rename and mapping tables. It creates a new
 * view model, replaces any view already tracked under the same id, registers the model with that
 * model's own block, and links NextBlockId. UpdateId does nothing, so NextBlock is never remapped,
 * and FinishDeserialize only returns the model.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
	///<summary>
	///表示一个参数模式数据
	///</summary>
	[DataContract]
	public class ReplayParameterStartData : IFeatureTrackPersistenceData
	{
		[DataMember] public IFeatureTrackBlockViewMoniker NextBlock { get; set; }
		[DataMember] IFeatureTrackBlockViewMoniker _id;

		IOblaLioFeatureTrackBlockViewModel _model;
		IOblaLioFeatureTrackManager _manager;

		public ReplayParameterStartData(IOblaLioFeatureTrackBlockViewModel model)
		{
			this._id = model.ViewMoniker;
			this.NextBlock = model.NextBlockId;
		}

		public void StartDeserialize(IFeatureTrackBlockManager manager,
			Dictionary<string, string> rename,
			Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap,
			Dictionary<Guid, Guid> guidMap)
		{
			this._manager = manager as IOblaLioFeatureTrackManager;
			this._model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory
				.CreateParameterStartBlockViewModel(_manager, this._id) as IOblaLioFeatureTrackBlockViewModel;

			var tracker = _manager?.Context?.BlockTracker;
			// Without a tracker the model is still created but is neither registered nor linked to
			// its next block.
			if (tracker == null) return;
			if (tracker.TryGetView(this._id, out var v))
				tracker.RemoveBlock(v);

			// No block is persisted for this kind of data, so the model's own Block is registered.
			_manager?.Context?.BlockTracker?.AddBlock(this._model, this._model.Block);

			this._model.NextBlockId = this.NextBlock;
		}

		public void UpdateId(Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap)
		{
		}

		public IFeatureTrackUpdateable FinishDeserialize()
		{
			return _model;
		}
	}
}
