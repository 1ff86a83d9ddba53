/*
 * Keeps definitions keyed by ObjectId and reacts to every change made through its own indexer,
 * Add, Remove and Clear. Each stored definition is marked current, and those that carry an update
 * worker key are also grouped into per-key linked lists. Every change is recorded in
 * ChangedDefinitions. A worker entry is created from the first definition linked at a key index.
 * Removing definitions later takes them out of the list but keeps the entry.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
	/// <summary>
	/// This class provides easy access to definition update work.
	/// </summary>
	class DefDictionary : Dictionary<ObjectId, IDefinition>
	{
		public DefDictionary(int capacity)
			: base(capacity, ObjectIdComparer.Instance)
		{}

		public DefDictionary()
			: base(ObjectIdComparer.Instance)
		{}

		/// <summary>
		/// Values copied in here bypass Link, so they are not marked current or grouped until
		/// LinkAll is called.
		/// </summary>
		public DefDictionary(IDictionary<ObjectId, IDefinition> dictionary)
			: base(dictionary)
		{}

		/// <summary>
		/// Fails for an index outside the list and for a filler slot, whose worker is null.
		/// </summary>
		public bool TryGetDefinitionUpdateWorker(DefinitionUpdateWorkerKey key, out DefinitionUpdateWorker worker)
		{
			int index = key.Index;
			if (index < 0 || index >= updateWorkers.Count)
				return TryGetHelper.Failed(out worker);
			worker = updateWorkers[index].UpdateWorker;
			return worker != null;
		}

		public bool TryGetDefinitions(DefinitionUpdateWorkerKey key, out LinkedListHeader<IDefinitionWithUpdate> defs)
		{
			int index = key.Index;
			if (index < 0 || index >= updateWorkers.Count)
				return TryGetHelper.Failed(out defs);
			defs = updateWorkers[index].Definitions;
			return defs != null;
		}

		/// <summary>
		/// Gets all definitions that require update.
		/// </summary>
		internal List<Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>>> DefinitionsWithUpdate
		{
			// Builds a new list on each call, in key-index order, skipping slots that never
			// received a definition.
			get
			{
				var list = new List<Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>>>(updateWorkers.Count);
				foreach (UpdateWorkerEntry entry in updateWorkers)
					if (!entry.IsEmpty)
						list.Add(new Pair<DefinitionUpdateWorker, LinkedListHeader<IDefinitionWithUpdate>>(entry.UpdateWorker, entry.Definitions));
				return list;
			}
		}

		/// <summary>
		/// Indexed by DefinitionUpdateWorkerKey.Index. Gaps below the highest linked index hold
		/// default entries.
		/// </summary>
		readonly List<UpdateWorkerEntry> updateWorkers = new List<UpdateWorkerEntry>();
		private struct UpdateWorkerEntry
		{
			public readonly DefinitionUpdateWorker UpdateWorker;
			public readonly LinkedListHeader<IDefinitionWithUpdate> Definitions;

			public UpdateWorkerEntry(DefinitionUpdateWorker updateWorker, LinkedListHeader<IDefinitionWithUpdate> definitions)
			{
				UpdateWorker = updateWorker;
				Definitions = definitions;
			}

			/// <summary>
			/// default(UpdateWorkerEntry) has null Definitions, so filler slots count as empty.
			/// </summary>
			public bool IsEmpty { get { return Definitions == null; } }
		}

		readonly ChangedDefinitions changedDefinitions = new ChangedDefinitions();

		/// <summary>
		/// The entry stays in place even when its list becomes empty, so DefinitionsWithUpdate
		/// still returns it with its worker.
		/// </summary>
		internal void Unlink(IDefinition def)
		{
			def.IsCurrent = false;
			IDefinitionWithUpdate defWithUpdate = def as IDefinitionWithUpdate;
			if (defWithUpdate != null)
			{
				int index = defWithUpdate.UpdateWorkerKey.Index;
				// An index at or past Count was never linked, so there is nothing to remove.
				if (index < updateWorkers.Count)
				{
					UpdateWorkerEntry entry = updateWorkers[index];
					if (!entry.IsEmpty)
						entry.Definitions.Remove(defWithUpdate);
				}
			}
		}

		void Link(IDefinition def)
		{
			def.IsCurrent = true;
			IDefinitionWithUpdate defWithUpdate = def as IDefinitionWithUpdate;
			if (defWithUpdate != null)
			{
				int index = defWithUpdate.UpdateWorkerKey.Index;
				// Grows the list so that index is valid. For example, with Count 2 and index 5,
				// four default entries are inserted at position 2, and Count becomes 6.
				if (updateWorkers.Count <= index)
					updateWorkers.InsertMultiple(default(UpdateWorkerEntry), updateWorkers.Count, index + 1 - updateWorkers.Count);
				UpdateWorkerEntry entry = updateWorkers[index];
				if (entry.IsEmpty)
				{
					// Later definitions with the same key index share this worker.
					DefinitionUpdateWorker worker = defWithUpdate.CreateDefinitionUpdateWorker();
					LinkedListHeader<IDefinitionWithUpdate> defs = new LinkedListHeader<IDefinitionWithUpdate>();
					entry = new UpdateWorkerEntry(worker, defs);
					updateWorkers[index] = entry;
				}
				entry.Definitions.Add(defWithUpdate);
			}
		}

		public new IDefinition this[ObjectId key]
		{
			get { return base[key]; }
			// The old value is unlinked first, so it leaves its update list and is marked not
			// current before it is replaced. Setting the same object again unlinks it and then
			// links it back.
			set
			{
				IDefinition oldValue;
				if (TryGetValue(key, out oldValue))
					Unlink(oldValue);
				base[key] = value;
				Link(value);
				changedDefinitions.Add(value, key);
			}
		}

		public bool TryGetValue(ObjectId key, out IDefinition def)
		{
			if (base.TryGetValue(key, out def))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Unlike the base Add, an existing key is ignored rather than throwing.
		/// </summary>
		public new void Add(ObjectId key, IDefinition value)
		{
			if (!ContainsKey(key))
			{
				this[key] = value;
				changedDefinitions.Add(value, key);
			}
		}

		public new bool Remove(ObjectId key)
		{
			IDefinition def;
			if (TryGetValue(key, out def))
			{
				Unlink(def);
				base.Remove(key);
				// The removal is recorded with null in place of the key.
				changedDefinitions.Add(def, null);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Links values that were stored without the indexer, such as those from the copying
		/// constructor.
		/// </summary>
		internal void LinkAll()
		{
			foreach (IDefinition def in Values)
				Link(def);
		}

		internal void UnlinkAll()
		{
			foreach (IDefinition def in Values)
				Unlink(def);
		}

		/// <summary>
		/// Unlinks before clearing the base, because Values is empty afterwards. It also discards
		/// the recorded changes.
		/// </summary>
		public new void Clear()
		{
			UnlinkAll();
			base.Clear();
			changedDefinitions.Clear();
		}

		public ChangedDefinitions ChangedDefinitions
		{
			get { return changedDefinitions; }
		}
	}
}
