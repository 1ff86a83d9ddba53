/*
 * Defines two small immutable value types that each wrap a single int. The key type stores an
 * index shifted up by one, so its default value means "no key". The update state type wraps a raw
 * number with equality, hashing and ordering, so states can be compared and sorted directly.
 */
using System;

namespace OblaLio
{
	/// <summary>
	/// Default-constructed keys are empty, because the stored value is zero only when no index was
	/// given.
	/// </summary>
	public struct DefinitionGlobalUpdateStateKey : IEquatable<DefinitionGlobalUpdateStateKey>
	{
		readonly int key;

		public static DefinitionGlobalUpdateStateKey Empty
		{
			get { return default(DefinitionGlobalUpdateStateKey); }
		}

		internal DefinitionGlobalUpdateStateKey(int index)
		{
			// Stores the index plus one, so index 0 becomes 1 and stays distinct from Empty's 0.
			key = index + 1;
		}

		public int Index
		{
			// Undoes the shift: a stored 3 gives index 2, and Empty gives -1.
			get { return key - 1; }
		}

		public bool IsEmpty
		{
			get { return key == 0; }
		}

		public bool Equals(DefinitionGlobalUpdateStateKey other)
		{
			return key == other.key;
		}

		public override string ToString()
		{
			// Prints the stored shifted value, not Index, so a key made from index 4 prints "5".
			return key.ToString();
		}

		public static bool operator ==(DefinitionGlobalUpdateStateKey first, DefinitionGlobalUpdateStateKey second)
		{
			return first.key == second.key;
		}

		public static bool operator !=(DefinitionGlobalUpdateStateKey first, DefinitionGlobalUpdateStateKey second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			return obj is DefinitionGlobalUpdateStateKey && Equals((DefinitionGlobalUpdateStateKey)obj);
		}

		public override int GetHashCode()
		{
			return key.GetHashCode();
		}
	}

	/// <summary>
	/// Empty is 0 and Invalid is -1, so under CompareTo Invalid sorts below Empty and below every
	/// positive state.
	/// </summary>
	public struct DefinitionGlobalUpdateState : IEquatable<DefinitionGlobalUpdateState>, IComparable<DefinitionGlobalUpdateState>
	{
		public DefinitionGlobalUpdateState(int updateState)
		{
			this.updateState = updateState;
		}

		public static DefinitionGlobalUpdateState Empty
		{
			get { return default(DefinitionGlobalUpdateState); }
		}

		public static DefinitionGlobalUpdateState Invalid
		{
			get { return new DefinitionGlobalUpdateState(-1); }
		}

		public bool IsEmpty
		{
			// Only zero counts as empty, so Invalid (-1) is not empty.
			get { return updateState == 0; }
		}

		readonly int updateState;

		public override string ToString()
		{
			return updateState.ToString();
		}

		public static bool operator ==(DefinitionGlobalUpdateState first, DefinitionGlobalUpdateState second)
		{
			return first.updateState == second.updateState;
		}

		public static bool operator !=(DefinitionGlobalUpdateState first, DefinitionGlobalUpdateState second)
		{
			return !(first == second);
		}

		public static bool operator >(DefinitionGlobalUpdateState first, DefinitionGlobalUpdateState second)
		{
			return first.CompareTo(second) > 0;
		}

		public static bool operator >=(DefinitionGlobalUpdateState first, DefinitionGlobalUpdateState second)
		{
			return first.CompareTo(second) >= 0;
		}

		public static bool operator <(DefinitionGlobalUpdateState first, DefinitionGlobalUpdateState second)
		{
			return first.CompareTo(second) < 0;
		}

		public static bool operator <=(DefinitionGlobalUpdateState first, DefinitionGlobalUpdateState second)
		{
			return first.CompareTo(second) <= 0;
		}

		public override bool Equals(object obj)
		{
			return obj is DefinitionGlobalUpdateState && Equals((DefinitionGlobalUpdateState)obj);
		}

		public override int GetHashCode()
		{
			return updateState.GetHashCode();
		}

		public int CompareTo(DefinitionGlobalUpdateState other)
		{
			// All four relational operators go through this plain int comparison.
			return updateState.CompareTo(other.updateState);
		}

		public bool Equals(DefinitionGlobalUpdateState other)
		{
			return updateState == other.updateState;
		}
	}
}
