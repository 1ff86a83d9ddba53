/*
 * Captures the persisted state of a feature-track block view model so that it can be written with
 * a data contract and rebuilt later. The constructor copies the fields of the live model. The
 * serialization hooks carry ImportData as a byte array, because that property is not a data member
 * itself. Rebuilding runs in a fixed order. StartDeserialize renames the block, remaps Id, asks
 * the subclass's CreateModel for a fresh view model and restores the saved fields onto it.
 * UpdateId then remaps the parent, child and sibling links on that model, and FinishDeserialize,
 * supplied by each subclass, completes the block and returns the model. UpdateId reads the model
 * that StartDeserialize stores, so it cannot run first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using RalvoLio.ViewModels.Script;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.HistoryTracking.Managers;
using Melmedex.Tracking.Managers;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Translator;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script.ReplayData.V2
{
	///<summary>
	///抽象回放数据基类
	///</summary>
	[DataContract]
	public abstract class ReplayBaseData : IFeatureTrackPersistenceData
	{
		/// <summary>
		/// These four links are saved as they were and are only translated through idMap when
		/// UpdateId copies them onto the rebuilt model.
		/// </summary>
		[DataMember] public IFeatureTrackBlockViewMoniker Parent { get; set; }
		[DataMember] public ICollection<IFeatureTrackBlockViewMoniker> Children { get; set; }
		[DataMember] public IFeatureTrackBlockViewMoniker PreviousBlock { get; set; }
		[DataMember] public IFeatureTrackBlockViewMoniker NextBlock { get; set; }

		[DataMember] public string BlockName { get; set; }
		[DataMember] private string ImageKey { get; set; }
		[DataMember] public UndoState State { get; set; }
		[DataMember] public string BaseTitle { get; set; }
		[DataMember] public string Hint { get; set; }
		[DataMember] public IFeatureTrackBlockViewMoniker Id { get; set; }
		[DataMember] public int Index { get; set; }
		[DataMember] public bool HasError { get; set; }
		[DataMember] public bool Expanded { get; set; }
		/// <summary>
		/// This is not a data member: OnSerializing writes it into the _importData bytes, and
		/// OnDeserialized rebuilds it from them.
		/// </summary>
		public IParameterTracker ImportData { get; set; }
		[DataMember] public IBlockBase Block { get; protected set; }
		
		protected ReplayBaseData(IOblaLioFeatureTrackBlockViewModel model)
		{
			// A null model leaves every property at its default value.
			if (model == null)
			{
				return;
			}
			this.Parent = model.ParentId;
			this.Children = model.ChildrenIds;
			this.PreviousBlock = model.PreviousBlockId;
			this.NextBlock = model.NextBlockId;
			this.ImageKey = model.ImageKey.ToString();
			this.BlockName = model.Title;
			this.State = model.State;
			this.Hint = model.Hint;
			// Index carries the model's JournalId and is written back to JournalId on rebuild.
			this.Index = model.JournalId;
			this.HasError = model.HasError;
			this.Expanded = model.Expanded;
			this.Id = model.ViewMoniker;
			// BlockName and BaseTitle both start as the model's Title.
			this.BaseTitle = model.Title;
			this.ImportData = model.ImportData;
			this.Block = model.Block;
		}

		//载入
		[DataMember] private byte[] _importData;

		/// <summary>
		/// StartDeserialize sets this and UpdateId reads it. It stays null if CreateModel returns
		/// something that is not an OblaLio block view model.
		/// </summary>
		private IOblaLioFeatureTrackBlockViewModel _model;

		///<summary>
		///抽象创建model
		///</summary>
		protected abstract IFeatureTrackUpdateable CreateModel(IFeatureTrackBlockManager manager);

		///<summary>
		///完成反序列化并返回model
		///</summary>
		public abstract IFeatureTrackUpdateable FinishDeserialize();
		
		protected IOblaLioFeatureTrackBlockViewModel Model { get; private set; }

		[OnDeserialized]
		internal void OnDeserialized(StreamingContext context)
		{
			// With no saved bytes, ImportData is left unset.
			if (this._importData == null)
			{
				return;
			}
			using (MemoryStream stream = new MemoryStream(this._importData))
			{
				using (BinaryReader reader = new BinaryReader(stream))
				{
					this.ImportData = new ImportFilePersistenceData("");
					((ICommandBinaryData)(object)this.ImportData).LoadFromStream(reader);
					

					// Takes the text after the last "GetMaps(" up to the next ')'. If the script
					// has no "GetMaps(", the whole script up to its first ')' is taken instead.
					// For GetMaps("abc") the piece is "abc" with its quotes, the next two steps
					// drop its first and last character, and the persistence id becomes abc.
					string text = Block?.__Script?.Split(new[] { "GetMaps(" }, StringSplitOptions.None)?
						.LastOrDefault()?.Split(')')?.FirstOrDefault();
					if (!string.IsNullOrEmpty(text))
						text = text.Substring(1);
					if (!string.IsNullOrEmpty(text))
						((ICommandBinaryData)(object)this.ImportData).FilePersistenceId = text.Substring(0, text.Length - 1);
					// The loaded data is registered with the binary data manager whether or not an
					// id was found.
					ScriptCommandBinaryDataManager.Instance.AddToMap(this.ImportData, true);
				}
			}
		}

		[OnSerializing]
		internal void OnSerializing(StreamingContext context)
		{
			if (this.ImportData == null)
			{
				// Clears bytes left from an earlier save, so a null ImportData is written as null.
				this._importData = null;
				return;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(stream))
				{
					((ICommandBinaryData)(object)this.ImportData).SaveToStream(writer);
					// The writer is flushed before ToArray so that no buffered output is missing
					// from the copied bytes.
					writer.Flush();
					stream.Flush();
					this._importData = stream.ToArray();
				}
			}
		}

		///<summary>
		///根据rename执行去更名操作并获取model对象
		///</summary>
		///<param name="manager">管理器</param>
		///<param name="rename">更名数据</param>
		///<param name="idMap">moniker映射</param>
		///<param name="guidMap">guid映射</param>
		public void StartDeserialize(IFeatureTrackBlockManager manager,
			Dictionary<string, string> rename,
			Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap,
			Dictionary<Guid, Guid> guidMap)
		{
			// 先调用 Block 的反序列化逻辑（去更名）
			Block.__OnDeserializing(
				(manager as IOblaLioFeatureTrackManager)?.Context,
				rename,
				idMap,
				guidMap
			);

			// Id is replaced only when idMap has an entry for its script moniker; otherwise it is
			// kept.
			if (idMap.TryGetValue(this.Id.GetScriptMoniker(), out var scriptMoniker))
				this.Id = scriptMoniker.GetBlockMoniker();

			// 再用模型工厂创建主模型
			if (!(CreateModel(manager) is IOblaLioFeatureTrackBlockViewModel model)) return;

			// 从当前数据恢复模型状态
			model.ImageKey = ImageKey;
			model.Title = BlockName;
			model.State = State;
			model.Hint = Hint;
			model.JournalId = Index;
			model.HasError = HasError;
			model.Expanded = Expanded;
			// Title is set twice, and the later BaseTitle value is the one left on the model.
			model.Title = BaseTitle;

			// 设置加载状态让视图隐藏
			model.Loaded = false;

			// 并替换原本引用
			_model = model;
		}

		///<summary>
		///转化moniker
		///</summary>
		public void UpdateId(Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap)
		{
			// A null Children collection stays null rather than becoming an empty list.
			_model.ParentId             = GetMoniker(idMap, Parent);
			_model.ChildrenIds          = Children?.Select(c => GetMoniker(idMap, c)).ToList();

			_model.PreviousBlockId      = GetMoniker(idMap, PreviousBlock);
			_model.NextBlockId          = GetMoniker(idMap, NextBlock);
		}

		/// <summary>
		/// Returns null for null, the mapped block moniker when idMap knows the script moniker, and
		/// the original moniker otherwise.
		/// </summary>
		private IFeatureTrackBlockViewMoniker GetMoniker(Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap, IFeatureTrackBlockViewMoniker old)
		{
			if (old == null) return null;
			var monikor = old.GetScriptMoniker();
			return idMap.TryGetValue(monikor, out var newMoniker) ? newMoniker.GetBlockMoniker() : old;
		}
	}
}
