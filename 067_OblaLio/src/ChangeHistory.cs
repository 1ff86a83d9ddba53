using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;

namespace OblaLio
{
	/// <summary>
	/// Multiple undo and redo similar to a back/forward stack.
	/// </summary>
	public struct ChangeHistory
	{
		ChangeState currentState;

		/// <summary>
		/// Returns the <see cref="ChangeState"/> of the current checkpoint. Set this to undo or redo to a specified checkpoint.
		/// </summary>
		public ChangeState CurrentState
		{
			get { return currentState; }
			set { currentState = value; }
		}

		/// <summary>
		/// Adds a <see cref="ChangeState"/> to the undo stack. Clears all future redo states.
		/// </summary>
		/// <param name="state"><see cref="ChangeState"/> to add.</param>
		public void RecordChange(ChangeState state)
		{
			// Recording the current state again is a no-op, so it is never chained to itself and
			// never gets a second id.
			if (ReferenceEquals(currentState, state))
				return;
			// Chain links the new state to the current one and stamps it with a fresh increasing
			// id, which dropping any redo branch past it relies on.
			if (currentState != null)
				state.Chain(currentState);
			currentState = state;
		}

		public static bool AreAdjacent(ChangeState state1, ChangeState state2)
		{
			if (state1 == null || state2 == null)
				return false;
			return ReferenceEquals(state1.PreviousState, state2) || ReferenceEquals(state2.PreviousState, state1);
		}

		public IEnumerable<ChangeState> WalkChanges(ChangeState sinceState)
		{
			return WalkChangesBetween(currentState, sinceState);
		}

		public static IEnumerable<ChangeState> WalkChangesBetween(ChangeState currentState, ChangeState sinceState)
		{
			if (ReferenceEquals(currentState, sinceState))
				yield break;

			LazyList<ChangeState> undone = new LazyList<ChangeState>();
			LazyList<ChangeState> redone = new LazyList<ChangeState>();
			ChangeState undoState = sinceState;
			ChangeState redoState = currentState;
			// Ids grow with each chained state, so the state with the larger id lies further from
			// the common ancestor and is stepped back first.
			int undoHistoryId = undoState.Id;
			int redoHistoryId = redoState.Id;
			while (!ReferenceEquals(undoState, redoState))
			{
				// walk backwards until they match
				if (undoHistoryId > redoHistoryId) {
					undone.Add(undoState);
					undoState = undoState.PreviousState;
					// Reaching a null previous state means the two states share no ancestor, and
					// the walk yields nothing.
					if (undoState == null)
						yield break;
					undoHistoryId = undoState.Id;
				} else {
					redone.Add(redoState);
					redoState = redoState.PreviousState;
					if (redoState == null)
						yield break;
					redoHistoryId = redoState.Id;
				}
			}

			// Undone states are replayed as their reverses from newest to oldest, then redone
			// states from oldest to newest. For example, going from state 5 to state 3 through
			// ancestor 2 yields reverse(5), reverse(4), then 3.
			foreach (ChangeState activeState in undone)
				yield return activeState.GetReverse();
			foreach (ChangeState activeState in Walk.InReverse(redone.List))
				yield return activeState;
		}

		[Conditional("DEBUG")]
		static void NoCommonAncestor()
		{}
	}

	/// <summary>
	/// A checkpoint in the change history.
	/// </summary>
	[DebuggerDisplay("Id = {Id}")]
	public abstract class ChangeState
	{
		/// <summary>
		/// Shared by every history and never reset, so ids only rise across all documents.
		/// </summary>
		static int nextId = 1;
		
		ChangeState previousState;
		int id;

		/// <summary>
		/// Creates a <see cref="ChangeState"/> that reverses this <see cref="ChangeState"/> without modifying it.
		/// </summary>
		/// <remarks>
		/// This method is required for redo support.  When a change
		/// is undone the reverse stamp is executed but the original
		/// steps are preserved.  The resulting <see cref="ChangeState"/>
		/// is added to the redo stack and that <see cref="ChangeState"/>'s
		/// reverse stamp will be executed to redo the changes.
		/// </remarks>
		/// <returns>The reverse <see cref="ChangeState"/> to this <see cref="ChangeState"/>. </returns>
		public abstract ChangeState GetReverse();

		internal void Chain(ChangeState previousState)
		{
			this.previousState = previousState;
			this.id = nextId++;
		}

		internal int Id
		{
			get { return id; }
		}

		internal ChangeState PreviousState
		{
			get { return previousState; }
		}
		
		public bool PreviousStateIs(ChangeState other)
		{
			return previousState == other;
		}
		
		public override string ToString()
		{
			return string.Format("{0} Id = {1}", base.ToString(), id);
		}
	}
}
