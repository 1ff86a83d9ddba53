/*
 * Wraps a single long counter as a value type that orders, tests for equality and hashes purely by
 * that number; Empty and the default value both hold zero.
 */
namespace OblaLio
{
	using System;


	public struct TreeSelectionUpdateState : IComparable<TreeSelectionUpdateState>, IEquatable<TreeSelectionUpdateState>
	{
		long updateState;

		/// <summary>
		/// Internal, so only code in this assembly can pick the stored value; other code gets only
		/// Empty or the default.
		/// </summary>
		internal TreeSelectionUpdateState(long updateState)
		{
			this.updateState = updateState;
		}

		public static TreeSelectionUpdateState Empty
		{
			get { return new TreeSelectionUpdateState(); }
		}

		/// <summary>
		/// Compares the stored number with a raw long by the same rule as CompareTo: a stored 5
		/// against 7 gives -1.
		/// </summary>
		public int DebugCompareTo(long value)
		{
			if (updateState > value)
				return 1;
			if (updateState < value)
				return -1;
			return 0;
		}

		public int CompareTo(TreeSelectionUpdateState other)
		{
			if (updateState > other.updateState)
				return 1;
			if (updateState < other.updateState)
				return -1;
			return 0;
		}

		public bool Equals(TreeSelectionUpdateState other)
		{
			return updateState == other.updateState;
		}

		public override string ToString()
		{
			// Prints as "OblaLio.TreeSelectionUpdateState, updateState=7".
			return base.ToString() + ", updateState=" + updateState.ToString();
		}

		public static bool operator ==(TreeSelectionUpdateState first, TreeSelectionUpdateState second)
		{
			return first.updateState == second.updateState;
		}

		public static bool operator !=(TreeSelectionUpdateState first, TreeSelectionUpdateState second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			// Boxed values of any other type, and null, give false.
			if (obj is TreeSelectionUpdateState)
				return this.Equals((TreeSelectionUpdateState)obj);
			return false;
		}

		public override int GetHashCode()
		{
			return updateState.GetHashCode();
		}
	}
}
