using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Scripting.Legacy
{
	/// <summary>
	/// Finds the internal smart variables that legacy script objects rest on, so that they can be
	/// written beside the objects (ScriptObjectHelper.LoadReferencedObjects_Legacy) and loaded back
	/// through IScriptObjectManager_Legacy.LoadInternalSmartVariables.
	/// </summary>
	public static class InternalSmartVariableResolveManager_Legacy
	{
		/// <summary>
		/// Every internal smart variable the given objects reach transitively: those of each smart
		/// variable, of its internal objects, and those the internal variables rest on in turn. Each
		/// is given once (by Id), in the order it is first reached.
		/// </summary>
		public static ICollection<IInternalSmartVariable_Legacy> GetAllInternalSmartVariables(IEnumerable<IScriptObject_Legacy> objs, IScriptEnvironment environment)
		{
			var retVal = new List<IInternalSmartVariable_Legacy>();
			var ids = new HashSet<string>();
			var seen = new HashSet<IScriptObject_Legacy>();
			var pending = new Queue<IScriptObject_Legacy>(objs.Where(o => o != null));
			while (pending.Any())
			{
				IScriptObject_Legacy check = pending.Dequeue();
				if (!seen.Add(check))
					continue;
				if (check is ISmartVariable_Legacy smartVariable && smartVariable.InternalSmartVariables != null)
				{
					foreach (IInternalSmartVariable_Legacy internalVariable in smartVariable.InternalSmartVariables)
					{
						if (internalVariable == null || !ids.Add(internalVariable.Id))
							continue;
						retVal.Add(internalVariable);
						if (internalVariable is IScriptObject_Legacy internalObject)
							pending.Enqueue(internalObject);
					}
				}
				if (check.InternalObjects != null)
				{
					foreach (IInternalScriptObject_Legacy internalObject in check.InternalObjects)
					{
						if (internalObject != null)
							pending.Enqueue(internalObject);
					}
				}
			}
			return retVal;
		}
	}
}
