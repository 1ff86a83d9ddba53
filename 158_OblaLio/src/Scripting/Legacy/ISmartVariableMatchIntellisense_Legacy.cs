/*
 * Declares a legacy smart variable match with a settable full weight, a read-only weight, an item
 * and an acceptability flag.
 */
using ScriptFoundation.Source;

namespace OblaLio.Scripting.Legacy
{
	[ScriptIntellisenseIgnoreOtherMembers()]
	public interface ISmartVariableMatchIntellisense_Legacy
	{
		double FullWeight { get; set; }
		double Weight { get; }
		object Item { get; }
		bool IsAcceptable { get; }
	}
}
