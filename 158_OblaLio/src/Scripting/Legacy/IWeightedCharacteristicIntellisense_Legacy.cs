/*
 * Declares a named, described legacy characteristic with a settable state and a double weight.
 */
using ScriptFoundation.Source;

namespace OblaLio.Scripting.Legacy
{
	[ScriptIntellisenseIgnoreOtherMembers()]
	public interface IWeightedCharacteristicIntellisense_Legacy
	{
		string Description { get; }
		string Name { get; }
		CharacteristicState_Legacy State { get; set; }
		double Weight { get; set; }
	}

}
