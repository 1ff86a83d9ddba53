using System;

namespace OblaLio
{
	/// <summary>
	/// Implemented by IEvaluation/Eval objects which do a have a Def->Eval->Update->Topo lineage.
	/// Any objects which do not support topology delegation are not an IUpdateState, so
	/// trying to dereference the MomentOfRegeneration is an invalid call.
	/// This is what originally was called IMomentOfRegeneration.  Renamed to clarify it
	/// it isn't associated with timing at all, but is rather a list of ObjectIds which
	/// uniquely identify evaluation state.
	/// </summary>
	public interface IUpdateState
	{
		/// <summary>
		/// Identifier of the subject's own evaluation state.
		/// </summary>
		ObjectId SubjectState { get; }
		/// <summary>
		/// Adds another object's states, so equality then also depends on them.
		/// </summary>
		void AddState( IUpdateState state );
		/// <summary>
		/// Takes the state list of another object.
		/// </summary>
		void CopyStates( IUpdateState other );
		/// <summary>
		/// A deep test compares the nested states as well, not only the subject state.
		/// </summary>
		bool Equals( IUpdateState state, System.Boolean deepTest );
		/// <summary>
		/// Compares evaluation state, not object identity.
		/// </summary>
		bool Equals( IUpdateState state );
	}
}
