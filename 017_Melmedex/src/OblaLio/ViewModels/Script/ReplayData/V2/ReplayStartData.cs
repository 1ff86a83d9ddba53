/*
 * Persists the start block. When it is rebuilt, any view already tracked under the same Id is
 * removed. If the saved block is a StartBlock, a script is generated from an open command built
 * from its model file name and ImportData. The block is then replaced by a ScriptBlock with the
 * same moniker and name, registered, and given that script. Any other block is registered
 * unchanged.
 */
using System.Runtime.Serialization;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.HistoryTracking.Managers;
using Melmedex.Tracking.Managers;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Translator;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
	///<summary>
	///指示一个起始数据
	///</summary>
	[DataContract]
	public class ReplayStartData : ReplayBaseData
	{
		IOblaLioFeatureTrackBlockViewModel _model;
		IOblaLioFeatureTrackManager _manager;

		public ReplayStartData(IOblaLioFeatureTrackBlockViewModel model) : base(model)
		{
		}

		protected override IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager)
		{
			this._manager = manager as IOblaLioFeatureTrackManager;
			this._model = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateStartBlockViewModel(_manager, Id, false) as IOblaLioFeatureTrackBlockViewModel;

			var tracker = _manager?.Context?.BlockTracker;
			// Returning null here makes StartDeserialize stop before any saved fields are
			// restored, and _manager stays set while the tracker is missing.
			if (tracker == null) return null;
			if (tracker.TryGetView(Id, out var v))
				tracker.RemoveBlock(v);

			//取出路径信息
			if (this.Block is StartBlock startblock)
			{
				// If ImportData is not an ImportFilePersistenceData, null is passed for it.
				var cmd = new FeatureTrackOpenCommandInitializer(startblock.ModelFileName, this.ImportData as ImportFilePersistenceData);
				// The command's Script is read after this call, so generation has to come first.
				Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(cmd, 0, false);

				// 将 StartBlock 替换为 ScriptBlock
				this.Block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(((IFeatureTrackObject)this.Block).Moniker as IFeatureTrackScriptMoniker, Block.__Name, _manager.Context);
				
				// Registration happens after the replacement, so the tracker pairs the model with
				// the new ScriptBlock.
				_manager?.Context?.BlockTracker?.AddBlock(_model, this.Block);

				this.Block.__TrySetScript(cmd.Script, true, true, _manager.Context);
			}
			else
			{
				_manager?.Context?.BlockTracker?.AddBlock(_model, this.Block);
			}

			return _model;
		}

		public override IFeatureTrackUpdateable FinishDeserialize()
		{
			Block.__OnDeserialized(this._manager.Context);
			this._model.OnDeserialize(State);
			return _model;
		}
	}
}
