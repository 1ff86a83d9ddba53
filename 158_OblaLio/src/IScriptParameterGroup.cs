/*
 * A named, settable list of script parameter objects.
 */
using InterpreterContracts.Results;
using System.Collections.Generic;

namespace OblaLio {
	public interface IScriptParameterGroup {
		string Name { get; set; }
		IList<IScriptParameterObject> Items { get; set; }
	}
}
