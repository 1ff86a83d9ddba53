/*
 * Two mutable structs remember the last update state seen for an evaluation and call its Update
 * only when that state changes; the second also watches the document manager's rename state. The
 * context's update state is stored on every call, whether or not Update runs.
 */
namespace OblaLio
{
	public struct CachedDataStateInDefAndEval
	{
		/// <summary>
		/// Being a struct, a call on a copy updates only the copy, so the remembered state lasts
		/// only when the struct is held in a mutable location.
		/// </summary>
		public void CheckUpdate(IEvaluation obj)
		{
			EvalContextUpdateState newContextState;
			IUpdateState newUpdateState = obj.Context.GetUpdateState(obj, updateState, contextUpdateState, out newContextState);
			if (ReferenceEquals(updateState, newUpdateState))
				contextUpdateState = newContextState;
			else
			{
				obj.Update();
				updateState = newUpdateState;
				contextUpdateState = newContextState;
			}
		}

		IUpdateState updateState;
		EvalContextUpdateState contextUpdateState;
	}

	public struct CachedDataStateInDefAndEvalAndDocManager
	{
		public void CheckUpdate(IEvaluation obj)
		{
			EvalContextUpdateState newContextState;
			IUpdateState newUpdateState = obj.Context.GetUpdateState(obj, updateState, contextUpdateState, out newContextState);
			DocManagerUpdateState newDocManagerState = DocManager.Instance.RenameUpdateState;
			if (ReferenceEquals(updateState, newUpdateState) && newDocManagerState == docManagerState)
				contextUpdateState = newContextState;
			else
			{
				obj.Update();
				updateState = newUpdateState;
				contextUpdateState = newContextState;
				docManagerState = newDocManagerState;
			}
		}

		IUpdateState updateState;
		DocManagerUpdateState docManagerState;
		EvalContextUpdateState contextUpdateState;
	}
}
