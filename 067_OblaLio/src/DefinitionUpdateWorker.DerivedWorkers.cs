/*
 * Provides the stock definition update workers. DefaultDefinitionUpdateWorker updates every
 * non-deleted definition on each pass, and two sealed singletons built on it differ only in
 * whether PostUpdate calls PostUpdate on definitions that support it.
 * SelfOrChildrenDeterminantDefinitionUpdateWorker remembers the document update state and the
 * global update state from its last pass. It calls Update only on definitions changed since then
 * and merely marks the rest. Changes to that remembered state are recorded as undo actions at most
 * once per undo mark set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public abstract class DefaultDefinitionUpdateWorker : DefinitionUpdateWorker
	{
		public DefaultDefinitionUpdateWorker(DefinitionUpdateWorkerKey key)
			: base(key)
		{ }

		/// <summary>
		/// Defaults to always returning
		/// <c>DefinitionUpdateWorkerStatus.DeferUpdateForFirstPass</c>
		/// </summary>
		public override DefinitionUpdateWorkerStatus GetStatus(IDocument doc)
		{
			// With no remembered state, this worker asks to be deferred to the first pass every
			// time.
			return DefinitionUpdateWorkerStatus.DeferUpdateForFirstPass;
		}

		/// <summary>
		/// Defaults to always updating the <paramref name="defs"/>
		/// </summary>
		public override void Update(Document doc, ICollection<IDefinitionWithUpdate> defs)
		{
			while (true)
			{
				// A null collection means there is nothing to update, and the method returns at
				// once.
				if (defs == null)
					return;

				// Deleted definitions are skipped; each of the others goes through CallUpdate.
				foreach (IDefinitionWithUpdate def in defs)
				{
					if (!def.IsDeleted)
						CallUpdate(doc, def);
				}

				return;
			}
		}
	}

	public sealed class DefaultDefinitionUpdateWorkerWithNoPostUpdate : DefaultDefinitionUpdateWorker
	{
        private static readonly DefinitionUpdateWorkerKey staticKey;
		public static DefinitionUpdateWorkerKey StaticKey
		{
			get { return staticKey; }
		}

		/// <summary>
		/// The static constructor runs before the first instance is created, so staticKey is
		/// already set when the private constructor passes it to the base class.
		/// </summary>
		static DefaultDefinitionUpdateWorkerWithNoPostUpdate()
		{
			staticKey = DefinitionUpdateWorker.GetKey<DefaultDefinitionUpdateWorkerWithNoPostUpdate>();
		}

		private static DefaultDefinitionUpdateWorkerWithNoPostUpdate Instance
		{
			get { return Singleton<DefaultDefinitionUpdateWorkerWithNoPostUpdate>.Instance; }
		}

		public static DefaultDefinitionUpdateWorkerWithNoPostUpdate CreateWorker()
		{
			return Instance;
		}

		/// <summary>
		/// The constructor is private, so instances come from CreateWorker, which returns the
		/// shared Singleton instance.
		/// </summary>
		private DefaultDefinitionUpdateWorkerWithNoPostUpdate()
			: base(staticKey)
		{ }

		public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
		{
			// do nothing
		}
	}

	public sealed class DefaultDefinitionUpdateWorkerWithPostUpdate : DefaultDefinitionUpdateWorker
	{
		private static DefinitionUpdateWorkerKey staticKey;
		public static DefinitionUpdateWorkerKey StaticKey
		{
			get { return staticKey; }
		}

		public static DefaultDefinitionUpdateWorkerWithPostUpdate CreateWorker()
		{
			return Instance;
		}

		private static DefaultDefinitionUpdateWorkerWithPostUpdate Instance
		{
			get { return Singleton<DefaultDefinitionUpdateWorkerWithPostUpdate>.Instance; }
		}

		/// <summary>
		/// As in the other singleton, this sets staticKey before the private constructor can read
		/// it.
		/// </summary>
		static DefaultDefinitionUpdateWorkerWithPostUpdate()
		{
			staticKey = DefinitionUpdateWorker.GetKey<DefaultDefinitionUpdateWorkerWithPostUpdate>();
		}

		private DefaultDefinitionUpdateWorkerWithPostUpdate()
			: base(staticKey)
		{ }

		public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
		{
			while (true)
			{
				foreach (IDefinitionWithUpdate def in defs)
				{
					// Definitions that don't implement IDefinitionWithPostUpdate, or that are
					// deleted, are skipped.
					IDefinitionWithPostUpdate postUpdateDef = def as IDefinitionWithPostUpdate;
					if (postUpdateDef != null && !postUpdateDef.IsDeleted)
						postUpdateDef.PostUpdate();
				}
				return;
			}
		}
	}

	/// <summary>
	/// DefinitionUpdateWorker that defers updates until either this definition or its children are determined to need
	/// to be updated. The child definitions need to be determined after self-determined definitions do.
	/// </summary>
	public abstract class SelfOrChildrenDeterminantDefinitionUpdateWorker : DefinitionUpdateWorker
	{
		/// <summary>
		/// Names the global update state this worker compares against in GetStatus and stores after
		/// Update.
		/// </summary>
		protected abstract DefinitionGlobalUpdateStateKey MyDefinitionGlobalUpdateStateKey { get; }

        public int DebugPassCount { get { return 0; } }

        [Conditional("DEBUG_IDS")]
        private void IncrementDebugPassCount() { }

		/// <summary>
		/// The document update state captured at the start of the last Update. Definitions whose
		/// UpdateState is greater than this are due for CallUpdate.
		/// </summary>
		private ObjectId lastDocUpdateState = ObjectId.Empty;
		private DefinitionGlobalUpdateState myLastDefinitionGlobalUpdateState = DefinitionGlobalUpdateState.Empty;
        /// <summary>
        /// The undo mark-set counter when the last BackupState was added. Starting at -1 means the
        /// first state change records a backup unless the counter itself reads -1.
        /// </summary>
        private int currentMarkSetCounterAtLastBackup = -1;
		/// <summary>
		/// An undo action holding a snapshot of the worker's three state fields, taken in the
		/// constructor. Apply writes them back. GetRedoAction snapshots the worker's state as it is
		/// at that call, giving an action that returns the worker to that state.
		/// </summary>
		private class BackupState : IUndoAction
		{
			private readonly SelfOrChildrenDeterminantDefinitionUpdateWorker worker;
			private readonly ObjectId lastDocUpdateState;
			private readonly DefinitionGlobalUpdateState myLastDefinitionGlobalUpdateState;
			private readonly int currentMarkSetCounterAtLastBackup;

			public BackupState(SelfOrChildrenDeterminantDefinitionUpdateWorker worker)
			{
				this.worker = worker;
				this.lastDocUpdateState = worker.lastDocUpdateState;
				this.myLastDefinitionGlobalUpdateState = worker.myLastDefinitionGlobalUpdateState;
				this.currentMarkSetCounterAtLastBackup = worker.currentMarkSetCounterAtLastBackup;
			}

			public IUndoAction GetRedoAction()
			{
				return new BackupState(worker);
			}

			public void Apply()
			{
				while (true)
				{
					worker.lastDocUpdateState = lastDocUpdateState;
					worker.myLastDefinitionGlobalUpdateState = myLastDefinitionGlobalUpdateState;
					worker.currentMarkSetCounterAtLastBackup = currentMarkSetCounterAtLastBackup;
					return;
				}
			}

			public int DebugId
			{
				get { return 0; }
			}

			public override string ToString()
			{
				return base.ToString();
			}
		}

		protected SelfOrChildrenDeterminantDefinitionUpdateWorker(DefinitionUpdateWorkerKey key)
			: base(key)
		{ }

		/// <summary>
		/// At most one BackupState is added per undo mark set. Later changes in the same set reuse
		/// it, so an undo returns the worker to its state from before the first change in that set.
		/// </summary>
		private void BackupStateIfNeeded(IDocument doc)
		{
			int currentMarkSetCounter = doc.CurrentUndoMarkSetCounter;
			if (currentMarkSetCounter != this.currentMarkSetCounterAtLastBackup)
			{
				DocumentRelatedUndoableTable.Instance.AddUndoAction(new BackupState(this));
				this.currentMarkSetCounterAtLastBackup = currentMarkSetCounter;
			}
		}

		private void BackupIfNeeded(IDocument doc, ObjectId newDocUpdateState, DefinitionGlobalUpdateState myNewDefinitionGlobalUpdateState)
		{
			// A backup is considered only when at least one of the two stored states would
			// actually change.
			if (newDocUpdateState != lastDocUpdateState || myNewDefinitionGlobalUpdateState != myLastDefinitionGlobalUpdateState)
				BackupStateIfNeeded(doc);
		}

		/// <summary>
		/// Allows the worker to pretend like it has no memory.
		/// </summary>
		public void Invalidate(IDocument doc)
		{
			// Resetting both states to Empty makes the next GetStatus compare Empty with the
			// document's global state. The next Update then calls Update on any definition whose
			// UpdateState compares greater than ObjectId.Empty.
			SetState(doc, ObjectId.Empty, DefinitionGlobalUpdateState.Empty);
		}

		public override DefinitionUpdateWorkerStatus GetStatus(IDocument doc)
		{
			// If the document's global state has moved since the last pass, the worker wants the
			// first pass; otherwise it can wait one pass.
			if (this.myLastDefinitionGlobalUpdateState != doc.GetDefinitionGlobalUpdateState(MyDefinitionGlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Any))
				return DefinitionUpdateWorkerStatus.DeferUpdateForFirstPass;
			else
				return DefinitionUpdateWorkerStatus.DeferUpdateForOnePass;
		}

		public override void Update(Document doc, ICollection<IDefinitionWithUpdate> defs)
		{
			while (true)
			{
				if (defs == null)
					return;

				// The document state is read before any definition is updated, so the stored value
				// is the state this pass started from.
				ObjectId newDocUpdateState = doc.UpdateState;
				ObjectId removedStateAfterUpdate = doc.LastDefinitionRemovedUpdateState;

				foreach (IDefinitionWithUpdate def in defs)
				{
					if (def.IsDeleted)
						continue;

					// Example: with a stored state ordered as 10, a definition at 12 goes through
					// CallUpdate and one at 8 is only marked as updated.
					if (def.UpdateState > lastDocUpdateState)
						CallUpdate(doc, def);
					else
						MarkUpdated(doc, def);
				}
				// The stored state changes only after the loop, so every definition in this pass
				// is compared against the same old value.
				SetState(doc, newDocUpdateState, doc.GetDefinitionGlobalUpdateState(MyDefinitionGlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Any));
				return;
			}
		}

		public override void OnDocumentContentsAssigned(IDocument doc, IEnumerable<IDefinitionWithUpdate> defs, bool lightweight)
		{
			while (true)
			{
				base.OnDocumentContentsAssigned(doc, defs, lightweight);
				// While the undo manager is rolling, the remembered state is left as it is. A
				// lightweight assignment clears it so the next pass treats everything as changed.
				// A full one starts from the document's last definition-removed state.
				if (!UndoManagerBase.Instance.IsRolling)
				{
					if (lightweight)
						SetState(doc, ObjectId.Empty, DefinitionGlobalUpdateState.Empty);
					else
						SetState(doc, doc.LastDefinitionRemovedUpdateState, doc.GetDefinitionGlobalUpdateState(MyDefinitionGlobalUpdateStateKey, DefinitionGlobalUpdateStateIncrement.Any));
				}
				return;
			}
		}

		private void SetState(IDocument doc, ObjectId newDocUpdateState, DefinitionGlobalUpdateState myNewDefinitionGlobalUpdateState)
		{
			// The backup must come before the assignments: BackupState copies the fields when it
			// is built, so assigning first would make the snapshot hold the new values.
			this.BackupIfNeeded(doc, newDocUpdateState, myNewDefinitionGlobalUpdateState);
			this.lastDocUpdateState = newDocUpdateState;
			this.myLastDefinitionGlobalUpdateState = myNewDefinitionGlobalUpdateState;
		}

		public override string ToString()
		{
			return base.ToString();
		}
	}

	public abstract class SelfOrChildrenDeterminantDefinitionUpdateWorkerWithNoPostUpdate : ResolvableDeterminantDefinitionUpdateWorker
	{
		protected SelfOrChildrenDeterminantDefinitionUpdateWorkerWithNoPostUpdate(DefinitionUpdateWorkerKey key)
			: base(key)
		{ }

		/// <summary>
		/// PostUpdate is a no-op for workers of this kind.
		/// </summary>
		public override void PostUpdate(Document doc, IEnumerable<IDefinitionWithUpdate> defs)
		{
			// do nothing
		}
	}
}
