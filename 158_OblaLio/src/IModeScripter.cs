/*
 * A scripter whose replay mode is nullable, so it may be unset.
 */
using OblaLio.Scripting_Legacy;

namespace OblaLio {
	public interface IModeScripter {
		ReplayMode? ScripterMode { get; }
	}
}
