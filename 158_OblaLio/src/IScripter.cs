/*
 * Scripter settings: name and script text with an overwrite flag, image and image key, undo id,
 * history merging and named parameter overrides. It also has a deserialize hook and a read-only
 * IgnoreReplay.
 */
using System.Collections.Generic;
using Drawing = System.Drawing;
using Security = System.Security;
using InterpreterContracts.Results;

namespace OblaLio {
    public interface IScripter {
		object ImageKey { get; set; }
        bool OverwriteName { get; set; }
		string Name { get; set; }
		string Script { get; set; }
		int UndoId { get; set; }
		System.Drawing.Image Image { get; set; }
		bool MergeHistoryTracking { get; set; }
		Dictionary<string, string> ParameterOverrides { get; set; }
		void OnDeserialize( bool copy );
		bool IgnoreReplay { get; }
	}
}
