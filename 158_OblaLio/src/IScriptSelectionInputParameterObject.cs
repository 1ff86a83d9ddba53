using System;
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio {
	/// <summary>
	/// A selection input of a script's options dialog: the objects picked for it, what may be
	/// picked, and how many picks it needs.
	/// </summary>
	public interface IScriptSelectionInputParameterObject : IScriptParameterObject {
		string Name { get; }
		ICollection<IEvaluation> Evals { get; set; }
		SelectionType SelectionType { get; set; }
		SelectionValidationAttribute ValidationAttribute { get; }
		Func<object, bool> ValidationMethod { get; }
		bool IsSelectionRequired { get; }
		/// <summary>
		/// 0 means no exact count is asked for.
		/// </summary>
		int RequiredSelectionCount { get; }
	}
}
