/*
 * Exposes a read-only scripter name.
 */
namespace OblaLio {
	public interface IScripterHasName {
		string Name { get; }
	}
}
