/*
 * Captures the global update states of `PartComponentBaseDef` and `PartDef` together in one
 * comparable value. `Current` reads both static states at the moment it is called. Comparing a
 * saved value with a fresh `Current` tells whether either state has changed since. `Empty` is the
 * default struct, and `IsEmpty` holds only when both stored states report `IsEmpty`. Equality
 * compares both fields with `DefinitionGlobalUpdateState`'s `==`, and both the operators and the
 * object override route through `Equals(ComponentOrPartCreatedOrDeletedUpdateState)`.
 */
using System;

namespace OblaLio
{
	public struct ComponentOrPartCreatedOrDeletedUpdateState : IEquatable<ComponentOrPartCreatedOrDeletedUpdateState>
	{
		public static ComponentOrPartCreatedOrDeletedUpdateState Current
		{
			get
			{
				// Both statics are read afresh on each access, so two reads of Current differ
				// whenever either state changed in between.
				return new ComponentOrPartCreatedOrDeletedUpdateState(PartComponentBaseDef.CreationOrDeletionOrSourceChangeUpdateState, PartDef.CreationOrDeletionOrVisibilityChangeUpdateState);
			}
		}

		public static ComponentOrPartCreatedOrDeletedUpdateState Empty
		{
			get
			{
				return default(ComponentOrPartCreatedOrDeletedUpdateState);
			}
		}

		public bool IsEmpty
		{
			get
			{
				return this.componentCreationOrDeletionOrSourceChangeUpdateState.IsEmpty && this.partCreationOrDeletionOrVisibilityChangeUpdateState.IsEmpty;
			}
		}

		/// <summary>
		/// Private, so outside code gets values only through Current, Empty or default.
		/// </summary>
		private ComponentOrPartCreatedOrDeletedUpdateState(DefinitionGlobalUpdateState componentCreationOrDeletionOrSourceChangeUpdateState, DefinitionGlobalUpdateState partCreationOrDeletionOrVisibilityChangeUpdateState)
		{
			this.componentCreationOrDeletionOrSourceChangeUpdateState = componentCreationOrDeletionOrSourceChangeUpdateState;
			this.partCreationOrDeletionOrVisibilityChangeUpdateState = partCreationOrDeletionOrVisibilityChangeUpdateState;
		}

		public bool Equals(ComponentOrPartCreatedOrDeletedUpdateState other)
		{
			return this.componentCreationOrDeletionOrSourceChangeUpdateState == other.componentCreationOrDeletionOrSourceChangeUpdateState && this.partCreationOrDeletionOrVisibilityChangeUpdateState == other.partCreationOrDeletionOrVisibilityChangeUpdateState;
		}

		public override bool Equals(object obj)
		{
			return obj is ComponentOrPartCreatedOrDeletedUpdateState && this.Equals((ComponentOrPartCreatedOrDeletedUpdateState)obj);
		}

		public override int GetHashCode()
		{
			// Equal values give equal hashes because Equals compares the same two fields; XOR also
			// means swapping the component and part states gives the same hash.
			return this.componentCreationOrDeletionOrSourceChangeUpdateState.GetHashCode() ^ this.partCreationOrDeletionOrVisibilityChangeUpdateState.GetHashCode();
		}

		public override string ToString()
		{
			// Checked first so an empty value prints as Empty rather than as two formatted empty
			// states.
			if (this.IsEmpty)
			{
				return "Empty";
			}
			return string.Format("component state={0}, part state={1}", this.componentCreationOrDeletionOrSourceChangeUpdateState.ToString(), this.partCreationOrDeletionOrVisibilityChangeUpdateState.ToString());
		}

		public static bool operator ==(ComponentOrPartCreatedOrDeletedUpdateState first, ComponentOrPartCreatedOrDeletedUpdateState second)
		{
			return first.Equals(second);
		}

		public static bool operator !=(ComponentOrPartCreatedOrDeletedUpdateState first, ComponentOrPartCreatedOrDeletedUpdateState second)
		{
			return !first.Equals(second);
		}

		private readonly DefinitionGlobalUpdateState componentCreationOrDeletionOrSourceChangeUpdateState;

		private readonly DefinitionGlobalUpdateState partCreationOrDeletionOrVisibilityChangeUpdateState;
	}
}
