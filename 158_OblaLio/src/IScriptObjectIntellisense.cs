/*
 * A script-facing view exposing one underlying object as Item.
 */
namespace OblaLio {
	public interface IScriptObjectIntellisense {
		object Item { get; }
	}
}
