/*
 * Stores three update states, for creation, deletion and any modification, in a slot for each
 * DefinitionGlobalUpdateStateKey index. Set grows the list on demand and merges the new value into
 * the slot, depending on the increment flag. TryGet reads one of the three states back. Clone and
 * CopyFrom copy the slot entries into another list.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
	sealed class DefinitionGlobalUpdateStateList
	{
		readonly List<DefinitionGlobalUpdateStates> definitionGlobalUpdateStates = new List<DefinitionGlobalUpdateStates>();

		public DefinitionGlobalUpdateStateList()
		{ }

		/// <summary>
		/// Used only by Clone.
		/// </summary>
		DefinitionGlobalUpdateStateList(DefinitionGlobalUpdateStateList other)
		{
			definitionGlobalUpdateStates.AddRange(other.definitionGlobalUpdateStates);
		}

		public void SetDefinitionGlobalUpdateState(DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flags, DefinitionGlobalUpdateState value)
		{
			int index = key.Index;
			// Pads with empty slots so that index is valid. For example, Count 1 and index 3
			// insert three empty slots, giving Count 4.
			if (definitionGlobalUpdateStates.Count <= index)
				definitionGlobalUpdateStates.InsertMultiple(DefinitionGlobalUpdateStates.Empty, definitionGlobalUpdateStates.Count, index + 1 - definitionGlobalUpdateStates.Count);
			switch (flags)
			{
				// Updates Modified. If the slot has no Created state yet, Created is set to the
				// same value, so the slot stops being empty.
				case DefinitionGlobalUpdateStateIncrement.Any:
					definitionGlobalUpdateStates[index] = DefinitionGlobalUpdateStates.BumpModified(definitionGlobalUpdateStates[index], value);
					break;
				// Sets Created and Modified to the value and keeps Deleted.
				case DefinitionGlobalUpdateStateIncrement.Creation:
					definitionGlobalUpdateStates[index] = DefinitionGlobalUpdateStates.BumpCreated(definitionGlobalUpdateStates[index], value);
					break;
				// Sets Deleted and Modified. On an empty slot, Created is also set, so all three
				// hold the value.
				case DefinitionGlobalUpdateStateIncrement.Deletion:
					definitionGlobalUpdateStates[index] = DefinitionGlobalUpdateStates.BumpDeleted(definitionGlobalUpdateStates[index], value);
					break;
				// Any other flag value overwrites all three states with the value.
				default:
					definitionGlobalUpdateStates[index] = new DefinitionGlobalUpdateStates(value, value, value);
					break;
			}
		}

		public bool TryGetDefinitionGlobalUpdateState(DefinitionGlobalUpdateStateKey key, DefinitionGlobalUpdateStateIncrement flag, out DefinitionGlobalUpdateState state)
		{
			// An empty key fails before its Index is used.
			if (key.IsEmpty)
				return TryGetHelper.Failed(out state);
			int index = key.Index;
			if (definitionGlobalUpdateStates.Count <= index)
				return TryGetHelper.Failed(out state);
			switch (flag)
			{
				case DefinitionGlobalUpdateStateIncrement.Creation:
					state = definitionGlobalUpdateStates[index].Created;
					break;
				case DefinitionGlobalUpdateStateIncrement.Deletion:
					state = definitionGlobalUpdateStates[index].Deleted;
					break;
				// Any and any other flag read the Modified state.
				default:
					state = definitionGlobalUpdateStates[index].Modified;
					break;
			}
			// Also fails for a filler slot or a state that was never set.
			return !state.IsEmpty;
		}

		public void CopyFrom(DefinitionGlobalUpdateStateList other)
		{
			// A null source leaves this list empty.
			definitionGlobalUpdateStates.Clear();
			if (other != null)
				definitionGlobalUpdateStates.AddRange(other.definitionGlobalUpdateStates);
		}

		public DefinitionGlobalUpdateStateList Clone()
		{
			return new DefinitionGlobalUpdateStateList(this);
		}

		public int Count { get { return definitionGlobalUpdateStates.Count; } }

		private struct DefinitionGlobalUpdateStates
		{
			public readonly DefinitionGlobalUpdateState Created;
			public readonly DefinitionGlobalUpdateState Deleted;
			public readonly DefinitionGlobalUpdateState Modified;

			public static DefinitionGlobalUpdateStates Empty { get { return new DefinitionGlobalUpdateStates(); } }

			public DefinitionGlobalUpdateStates(DefinitionGlobalUpdateState created, DefinitionGlobalUpdateState deleted, DefinitionGlobalUpdateState modified)
			{
				Created = created;
				Deleted = deleted;
				Modified = modified;
			}

			public static DefinitionGlobalUpdateStates BumpCreated(DefinitionGlobalUpdateStates old, DefinitionGlobalUpdateState created)
			{
				return new DefinitionGlobalUpdateStates(created, old.Deleted, created);
			}

			public static DefinitionGlobalUpdateStates BumpDeleted(DefinitionGlobalUpdateStates old, DefinitionGlobalUpdateState deleted)
			{
				return old.IsEmpty
					? new DefinitionGlobalUpdateStates(deleted, deleted, deleted)
					: new DefinitionGlobalUpdateStates(old.Created, deleted, deleted)
					;
			}

			public static DefinitionGlobalUpdateStates BumpModified(DefinitionGlobalUpdateStates old, DefinitionGlobalUpdateState modified)
			{
				return old.IsEmpty
					? new DefinitionGlobalUpdateStates(modified, old.Deleted, modified)
					: new DefinitionGlobalUpdateStates(old.Created, old.Deleted, modified)
					;
			}

			/// <summary>
			/// Emptiness is judged by Created alone. Every merge sets Created on an empty slot, so
			/// a slot is empty only until its first Set with a non-empty value.
			/// </summary>
			private bool IsEmpty { get { return Created.IsEmpty; } }
		}
	}
}
