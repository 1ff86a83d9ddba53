/*
 * Declares parsed information about a script: its text, state, scope and reflected return type,
 * the sets of all variable names and parameter names, block types, and block parameters as a list
 * or looked up by name. OnScriptChanged is the call to make when the script text changes.
 */
using System.Collections.Generic;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Scripting
{
    public interface IScriptInfo
	{
		string Script { get; }
		string State { get; }
		IScope Scope { get; }
		IReflectedInstanceType ReturnType { get; }
		ISet<string> AllVariableNames { get; }
		ISet<string> ParameterNames { get; }
		/// <summary>
		/// ParameterNames is a set with no order guarantee; this list keeps the parameter order.
		/// </summary>
		IList<string> OrderedParameterNames { get; }
		ICollection<string> BlockTypes { get; }

		bool TryGetParameter(string name, out IScriptBlockParameterBase parameter);
		void OnScriptChanged();
		IList<IScriptBlockParameterBase> Parameters { get; }
	}
}
