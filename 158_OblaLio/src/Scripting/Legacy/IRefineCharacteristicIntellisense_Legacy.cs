/*
 * Declares a weighted legacy refine characteristic that rates an object value as a double match
 * percentage.
 */
using OblaLio.Scripting;
using ScriptFoundation.Source;

namespace OblaLio.Scripting.Legacy
{
	[ScriptIntellisenseIgnoreOtherMembers()]
	public interface IRefineCharacteristicIntellisense_Legacy : IWeightedCharacteristicIntellisense_Legacy
	{
		double MatchPercentage(object value);
	}
}
