/*
 * Declares the intellisense-visible part of a legacy script object: a single read-only item.
 */
using ScriptFoundation.Source;

namespace OblaLio.Scripting.Legacy
{
	[ScriptIntellisenseIgnoreOtherMembers()]
	public interface IScriptObjectIntellisense_Legacy
	{
		object Item { get; }
	}

}
