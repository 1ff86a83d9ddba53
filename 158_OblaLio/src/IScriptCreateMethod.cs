/*
 * A cloneable script creation method with a selection tool mode, a value, a message, script text,
 * an enable check and several status flags.
 */
namespace OblaLio {
	using System;
	using OblaLio.Scripting;
	using OblaLio.Scripting_Legacy;
    using ScriptFoundation.Source;
	public interface IScriptCreateMethod :
			ICloneable<IScriptCreateMethod>,
			ICloneable {
        ReplaySelectionToolMode Mode { get; set; }

        object Value { get; }

		bool DoEnable();

		bool IsControlSelection { get; }

		bool IsPrimary { get; }

		string Message { get; }

		string Script { get; }

		bool IsValid { get; }
	}
}
