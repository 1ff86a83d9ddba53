/*
 * A script parameter holding a settable list of string options.
 */
using System.Collections.Generic;

namespace OblaLio {
	public interface IScriptComboBoxParameterObject : IScriptParameterObject {
		IList<string> Options { get; set; }
	}
}
