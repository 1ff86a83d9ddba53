/*
 * A script parameter with option and hint text, a type, current and new values, and an Update
 * call.
 */
using System;

namespace OblaLio {
	public interface IScriptParameterObject {
		string TypeName { get; }
		string OptionText { get; set; }
		string HintText { get; set; }
		Type ParameterType { get; set; }
		object Value { get; set; }
		object NewValue { get; set; }
		bool Update();
	}
}
